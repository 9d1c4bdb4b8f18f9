/*
 * Moves ground pieces in and out of the OriginController pool: GroundDis deactivates this object
 * and returns it to the pool list for its originType, while GroundCreate spawns a randomly chosen
 * ground type at a fixed point, reusing a pooled piece when one is waiting.
 */
using UnityEngine;

public class GroundDisapper : MonoBehaviour {

    //type of this "Ground", set on each prefab
    public OriginType originType;

    /// <summary>
    /// originType must match the prefab this object came from, because the pool hands it back out
    /// only for that type; deactivating before adding keeps every pooled object inactive until
    /// newOrigin reactivates it.
    /// </summary>
    void GroundDis()
    {
        //hiden "Ground"
        gameObject.SetActive(false);
        //let OriginController reuse it
        OriginController.instance.AddHiden(originType, gameObject);
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so randomNum is 0..13 and each of
    /// the fourteen cases is equally likely.
    /// </summary>
    void GroundCreate()
    {
        //random "Ground" Prefeb number
        int randomNum = Random.Range(0, 14);
        //let OriginController create "Ground" game object
        switch (randomNum)
        {
            case 0:
                // Every case spawns at (18, -2.5, -2) and only the type differs, e.g. randomNum 5
                // gives ground_6.
                OriginController.instance.newOrigin(OriginType.ground_1, new Vector3(18, -2.5f, -2));
                break;
            case 1:
                OriginController.instance.newOrigin(OriginType.ground_2, new Vector3(18, -2.5f, -2));
                break;
            case 2:
                OriginController.instance.newOrigin(OriginType.ground_3, new Vector3(18, -2.5f, -2));
                break;
            case 3:
                OriginController.instance.newOrigin(OriginType.ground_4, new Vector3(18, -2.5f, -2));
                break;
            case 4:
                OriginController.instance.newOrigin(OriginType.ground_5, new Vector3(18, -2.5f, -2));
                break;
            case 5:
                OriginController.instance.newOrigin(OriginType.ground_6, new Vector3(18, -2.5f, -2));
                break;
            case 6:
                OriginController.instance.newOrigin(OriginType.ground_7, new Vector3(18, -2.5f, -2));
                break;
            case 7:
                OriginController.instance.newOrigin(OriginType.ground_8, new Vector3(18, -2.5f, -2));
                break;
            case 8:
                OriginController.instance.newOrigin(OriginType.ground_9, new Vector3(18, -2.5f, -2));
                break;
            case 9:
                OriginController.instance.newOrigin(OriginType.ground_10, new Vector3(18, -2.5f, -2));
                break;
            case 10:
                OriginController.instance.newOrigin(OriginType.ground_11, new Vector3(18, -2.5f, -2));
                break;
            case 11:
                OriginController.instance.newOrigin(OriginType.ground_12, new Vector3(18, -2.5f, -2));
                break;
            case 12:
                OriginController.instance.newOrigin(OriginType.ground_13, new Vector3(18, -2.5f, -2));
                break;
            case 13:
                OriginController.instance.newOrigin(OriginType.ground_14, new Vector3(18, -2.5f, -2));
                break;
        }
    }
}
