/*
 * Pools reusable ground and circle objects per OriginType. newOrigin hands out the oldest inactive
 * object of the requested type, reactivated and moved to the given position, or instantiates that
 * type's prefab when none is waiting. AddHiden puts deactivated objects back. The single instance
 * set in Awake is the shared entry point used by GroundDisapper.
 */
using UnityEngine;
using System.Collections;

public class OriginController : MonoBehaviour {
    /// <summary>
    /// Assigned in Awake; with more than one OriginController in a scene, whichever wakes last is
    /// the one used.
    /// </summary>
    public static OriginController instance;

    //"Prefab"s to use
    public GameObject circlePrefab;
    /// <summary>
    /// Templates copied when the matching pool is empty; getPrefab pairs each OriginType with one
    /// of these.
    /// </summary>
    public GameObject ground_1_Prefab;
    public GameObject ground_2_Prefab;
    public GameObject ground_3_Prefab;
    public GameObject ground_4_Prefab;
    public GameObject ground_5_Prefab;
    public GameObject ground_6_Prefab;
    public GameObject ground_7_Prefab;
    public GameObject ground_8_Prefab;
    public GameObject ground_9_Prefab;
    public GameObject ground_10_Prefab;
    public GameObject ground_11_Prefab;
    public GameObject ground_12_Prefab;
    public GameObject ground_13_Prefab;
    public GameObject ground_14_Prefab;

    //store hiden "Prefab"
    public ArrayList circle = new ArrayList();
    /// <summary>
    /// Each list holds inactive objects of one type; AddHiden appends and getNewOrigin removes from
    /// the front, so the oldest returned object is reused first.
    /// </summary>
    public ArrayList ground_1 = new ArrayList();
    public ArrayList ground_2 = new ArrayList();
    public ArrayList ground_3 = new ArrayList();
    public ArrayList ground_4 = new ArrayList();
    public ArrayList ground_5 = new ArrayList();
    public ArrayList ground_6 = new ArrayList();
    public ArrayList ground_7 = new ArrayList();
    public ArrayList ground_8 = new ArrayList();
    public ArrayList ground_9 = new ArrayList();
    public ArrayList ground_10 = new ArrayList();
    public ArrayList ground_11 = new ArrayList();
    public ArrayList ground_12 = new ArrayList();
    public ArrayList ground_13 = new ArrayList();
    public ArrayList ground_14 = new ArrayList();

    //return different "Origin" ArrayList
    ArrayList List(OriginType type)
    {
        // Maps a type to its pool list; the default null is reached only for values outside the
        // enum, and AddHiden or newOrigin would then throw when using it.
        switch (type)
        {
            case OriginType.ground_1:
                return ground_1;

            case OriginType.ground_2:
                return ground_2;             

            case OriginType.ground_3:
                return ground_3;

            case OriginType.ground_4:
                return ground_4;

            case OriginType.ground_5:
                return ground_5;

            case OriginType.ground_6:
                return ground_6;
      
            case OriginType.ground_7:
                return ground_7;

            case OriginType.ground_8:
                return ground_8;

            case OriginType.ground_9:
                return ground_9;

            case OriginType.ground_10:
                return ground_10;

            case OriginType.ground_11:
                return ground_11;

            case OriginType.ground_12:
                return ground_12;

            case OriginType.ground_13:
                return ground_13;

            case OriginType.ground_14:
                return ground_14;

            case OriginType.circle:
                return circle;

            default:
                return null;
        }
    }

    //return different "Prefab"
    GameObject getPrefab(OriginType type)
    {
        switch (type)
        {
            case OriginType.ground_1:
                return ground_1_Prefab;

            case OriginType.ground_2:
                return ground_2_Prefab;

            case OriginType.ground_3:
                return ground_3_Prefab;

            case OriginType.ground_4:
                return ground_4_Prefab;

            case OriginType.ground_5:
                return ground_5_Prefab;

            case OriginType.ground_6:
                return ground_6_Prefab;

            case OriginType.ground_7:
                return ground_7_Prefab;

            case OriginType.ground_8:
                return ground_8_Prefab;

            case OriginType.ground_9:
                return ground_9_Prefab;

            case OriginType.ground_10:
                return ground_10_Prefab;

            case OriginType.ground_11:
                return ground_11_Prefab;

            case OriginType.ground_12:
                return ground_12_Prefab;

            case OriginType.ground_13:
                return ground_13_Prefab;

            case OriginType.ground_14:
                return ground_14_Prefab;

            case OriginType.circle:
                return circlePrefab;

            default:
                return null;
        }
    }

    void Awake()
    {
        // Runs before any Start, so GroundDisapper calls made from Start or later find instance
        // already set.
        instance = this;
    }
    //canculate "Origin" will hided, "AddHiden()" is public, because "AddHiden()" used by hiden "Ground", not by create "Ground"
    public void AddHiden(OriginType type, GameObject hidenOrigin)
    {        
        // There is no duplicate check: adding the same object twice puts it in the pool twice, so
        // two later newOrigin calls would return the same object.
        List(type).Add(hidenOrigin);
    }    

    //"getNewOrigin()" in the middle of the call.
    public GameObject getNewOrigin(OriginType type, ArrayList tempList, Vector3 pos)
    {
        //find "hidenOrigin"
        GameObject origin = tempList[0] as GameObject;
        //active
        origin.SetActive(true);

        //change origin position && rotation
        origin.transform.position = pos;
        // Rotation is reset as well, since a reused object keeps whatever rotation it had when it
        // was hidden.
        origin.transform.rotation = Quaternion.identity;
        //canculate "tempList.Count"
        tempList.RemoveAt(0);
        return origin;
    }

    //initial "Origin"
    public GameObject newOrigin(OriginType type, Vector3 pos)
    {
        //find "List"
        ArrayList tempList = List(type);
        //find "Prefab"
        GameObject tempPrefab = getPrefab(type);
        //if have hiden Origin, don't go to create a new Origin
        if (tempList.Count > 0)
        {
            // getNewOrigin reads tempList[0] without a check, so it runs only after Count > 0.
            // Example: a ground_3 pool holding [A, B] returns A, then B, and a third call
            // instantiates ground_3_Prefab at pos with no rotation.
            return getNewOrigin(type, tempList, pos);
        }
        else
        {
            //if don't have hiden origin, create a new Origin
            return Instantiate(tempPrefab, pos, Quaternion.identity) as GameObject;
        }
    }
}
