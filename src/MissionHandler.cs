/*
 * Sets up a trailer-delivery mission. Start moves the scene object named ParkingPoint to
 * endingPosition and passes the mission's time limit to GameManager. ActivateMission reads
 * GameManager.Instance.mission_no and spawns three trailer prefabs from Resources, one for each
 * slot 0 to 2. Each trailer is placed at that slot's starting transform and labelled with that
 * slot's reward. Spawned trailers are tracked in a list and destroyed when this component is
 * disabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionHandler : MonoBehaviour
{

    /// <summary>
    /// Start copies these values into GameManager as the mission time limit.
    /// </summary>
    public int minutes = 0, seconds = 0;
    public Transform endingPosition;
    /// <summary>
    /// This array and trailerRewards are indexed by the same slot. Every case uses slots 0, 1 and
    /// 2, so both arrays need at least three entries.
    /// </summary>
    public Transform[] startingTrailerPositions;
    public int[] trailerRewards;

    List<GameObject> trailers = new List<GameObject>();

    // Use this for initialization
    void Start()
    {
        // Start requires an active scene object named exactly ParkingPoint. The parking point's
        // pose is copied from endingPosition.
        Transform parkingPoint = GameObject.Find("ParkingPoint").transform;
        parkingPoint.position = endingPosition.position;
        parkingPoint.rotation = endingPosition.rotation;

        GameManager.Instance.mission_minutes = minutes;
        GameManager.Instance.mission_seconds = seconds;
    }

    void SpwanTrailer(string path, int index)
    {
        // The path is resolved inside a Resources folder. For example, ("RCCAssets/WoodTrailer",
        // 1) spawns at startingTrailerPositions[1]. With trailerRewards[1] = 500, the label reads
        // "Reward", then a new line, then "500$".
        GameObject theTrailer = Instantiate(Resources.Load(path, typeof(GameObject)), startingTrailerPositions[index].transform.position, startingTrailerPositions[index].transform.rotation) as GameObject;
        // The prefab's first child must carry a TextMesh for the reward label.
        theTrailer.transform.GetChild(0).GetComponent<TextMesh>().text = "Reward\n" + trailerRewards[index] + "$";
        trailers.Add(theTrailer);
    }

    public void ActivateMission()
    {

        // Values 0 to 14 each spawn three trailers. Any other value spawns none. Each call adds to
        // the trailers list rather than replacing its contents.
        switch (GameManager.Instance.mission_no)
        {
            case 0:
                SpwanTrailer("RCCAssets/OilTrailer", 0);
                SpwanTrailer("RCCAssets/WoodTrailer", 1);
                SpwanTrailer("RCCAssets/HouseContainerTrailer", 2);
                break;
            case 1:
                SpwanTrailer("RCCAssets/IronTrailer", 0);
                SpwanTrailer("RCCAssets/BoxTrailer", 1);
                SpwanTrailer("RCCAssets/HouseContainerTrailer2", 2);
                break;
            case 2:
                SpwanTrailer("RCCAssets/OilTrailer2", 0);
                SpwanTrailer("RCCAssets/BoxTrailer", 1);
                SpwanTrailer("RCCAssets/HouseContainerTrailer3", 2);
                break;
            case 3:
                SpwanTrailer("RCCAssets/OilTrailer", 0);
                SpwanTrailer("RCCAssets/OilTrailer2", 1);
                SpwanTrailer("RCCAssets/IronTrailer", 2);
                break;
            case 4:
                SpwanTrailer("RCCAssets/WoodTrailer", 0);
                SpwanTrailer("RCCAssets/OilTrailer2", 1);
                SpwanTrailer("RCCAssets/HouseContainerTrailer", 2);
                break;
            case 5:
                SpwanTrailer("RCCAssets/BoxTrailer", 0);
                SpwanTrailer("RCCAssets/HouseContainerTrailer", 1);
                SpwanTrailer("RCCAssets/HouseContainerTrailer3", 2);
                break;
            case 6:
                SpwanTrailer("RCCAssets/HouseContainerTrailer", 0);
                SpwanTrailer("RCCAssets/HouseContainerTrailer2", 1);
                SpwanTrailer("RCCAssets/HouseContainerTrailer3", 2);
                break;
            case 7:
                SpwanTrailer("RCCAssets/IronTrailer", 0);
                SpwanTrailer("RCCAssets/OilTrailer", 1);
                SpwanTrailer("RCCAssets/OilTrailer2", 2);
                break;
            case 8:
                SpwanTrailer("RCCAssets/WoodTrailer", 0);
                SpwanTrailer("RCCAssets/BoxTrailer", 1);
                SpwanTrailer("RCCAssets/HouseContainerTrailer3", 2);
                break;
            case 9:
                SpwanTrailer("RCCAssets/IronTrailer", 0);
                SpwanTrailer("RCCAssets/BoxTrailer", 1);
                SpwanTrailer("RCCAssets/HouseContainerTrailer2", 2);
                break;
            case 10:
                SpwanTrailer("RCCAssets/OilTrailer2", 0);
                SpwanTrailer("RCCAssets/WoodTrailer", 1);
                SpwanTrailer("RCCAssets/HouseContainerTrailer3", 2);
                break;
            case 11:
                SpwanTrailer("RCCAssets/OilTrailer", 0);
                SpwanTrailer("RCCAssets/HouseContainerTrailer", 1);
                SpwanTrailer("RCCAssets/IronTrailer", 2);
                break;
            case 12:
                SpwanTrailer("RCCAssets/WoodTrailer", 0);
                SpwanTrailer("RCCAssets/OilTrailer2", 1);
                SpwanTrailer("RCCAssets/HouseContainerTrailer2", 2);
                break;
            case 13:
                SpwanTrailer("RCCAssets/WoodTrailer", 0);
                SpwanTrailer("RCCAssets/IronTrailer", 1);
                SpwanTrailer("RCCAssets/BoxTrailer", 2);
                break;
            case 14:
                SpwanTrailer("RCCAssets/OilTrailer2", 0);
                SpwanTrailer("RCCAssets/HouseContainerTrailer2", 1);
                SpwanTrailer("RCCAssets/HouseContainerTrailer3", 2);
                break;

        }

    }

    /// <summary>
    /// This destroys every trailer spawned by ActivateMission while this component was active.
    /// </summary>
    void OnDisable()
    {

        for (int i = 0; i < trailers.Count; i++)
        {
            Destroy(trailers[i]);
        }

    }

}
