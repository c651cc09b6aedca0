using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the mission's time left as MM:SS and moves the game on to the next mission.
/// </summary>
public class GameHandler : MonoBehaviour {

	public Text mission_time_text;

	float elapsed;

	void Update(){
		// The clock stops once the mission is done, and at 00:00.
		GameManager game = GameManager.Instance;
		if (!game.isMissionDone)
			elapsed += Time.deltaTime;
		int left = (int)System.Math.Ceiling(System.Math.Max(0f, game.mission_minutes * 60 + game.mission_seconds - elapsed));
		mission_time_text.text = (left / 60).ToString("00") + ":" + (left % 60).ToString("00");
	}

	public void SetNextMission(){
		GameManager.Instance.mission_no++;
	}
}
