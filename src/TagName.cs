//to create the tag "Name" in script 
public class Tag {
    public const string player = "Player";
    public const string ground = "Ground";
    public const string deadGround = "DeadGround";
    public const string unit = "Unit";
    public const string decade = "Decade";
    public const string hundreds = "Hundreds";
    public const string kilo = "Kilo";
    public const string myriabit = "Myriabit";
    public const string lac = "Lac";
    public const string milion = "Milion";
}

/// <summary>
/// Each entry needs mapping in the switches of OriginController and GroundDisapper. Ground
/// prefabs store their originType by number, so entries keep their order.
/// </summary>
public enum OriginType
{
    ground_1,
    ground_2,
    ground_3,
    ground_4,
    ground_5,
    ground_6,
    ground_7,
    ground_8,
    ground_9,
    ground_10,
    ground_11,
    ground_12,
    ground_13,
    ground_14,
    circle
}
