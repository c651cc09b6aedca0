using UnityEngine;

/// <summary>
/// The game's state that lasts from mission to mission.
/// </summary>
public class GameManager : MonoBehaviour {

	public static GameManager Instance;

	public int mission_no;
	public int mission_minutes, mission_seconds;
	public bool isMissionDone;
	public string end_mission_time;

	void Awake(){
		Instance = this;
	}
}
