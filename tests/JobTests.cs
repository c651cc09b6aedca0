/*
 * Checks each job of the example against the stub engine with xUnit. Every test builds its part
 * through Scenes, moves the clock on with Engine.Run in frames of 0.02 s, and asserts on
 * positions, texts, colours and which objects are active. Times below count from a scene's first
 * frame at 0 s.
 */
using System;
using System.IO;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The tests share the static scene and clock, so they run one at a time, each in an empty scene.
public class JobTests {

	/// <summary>
	/// xUnit makes a new instance for every test, so this Load gives each test an empty scene with
	/// the clock at 0.
	/// </summary>
	public JobTests(){
		Scenes.Load();
	}

	[Fact]
	public void LanguageMenuAsksForAnAdAndSwitchesOnlyToALanguageTheSourceHas(){
		// Debug.Log writes to Console here, so capturing Console shows what AdManager logged as
		// the menu opened.
		var log = new StringWriter();
		Console.SetOut(log);
		var menu = Scenes.LanguageMenu();
		menu.gameObject.SetActive(true);
		Assert.Contains("interstitial", log.ToString());
		menu.Buttons("Latin");
		Assert.Equal("English", menu.languageName.text);
		Assert.Equal("English", LocalizationManager.CurrentLanguage);
		Assert.True(menu.languageNotSupportDialog.activeSelf);
		menu.Buttons("German");
		Assert.Equal("German", menu.languageName.text);
		Assert.Equal("German", LocalizationManager.CurrentLanguage);
	}

	[Fact]
	public void TutorialDrivesToThePickPointThenTowsToTheDropPoint(){
		var tutorial = Scenes.Tutorial();
		// The first Run after Load adds a frame at 0 s, so this ends at 2.50 s, and the next two
		// end at 4.00 and 4.10 s. The precision argument compares both values rounded to 2
		// decimals.
		Engine.Run(2.5f);
		Assert.All(new[] { tutorial.pickPoint, tutorial.info, tutorial.race, tutorial.brake }, pulse => Assert.True(pulse.localScale.x > 1));
		Assert.True(tutorial.steering.localEulerAngles.z > 0);
		Engine.Run(1.5f);
		Assert.Equal(100, tutorial.truck.position.x, 2);
		Assert.Equal(360, tutorial.tyres[1].localEulerAngles.z, 2);
		Engine.Run(0.1f);
		Assert.Equal(Color.green, tutorial.infoText.color);
		Engine.Run(6);
		Assert.Equal(400, tutorial.trailer.position.x, 2);
		Assert.Equal(-540, tutorial.tyres[3].localEulerAngles.z, 2);
		tutorial.GotIt();
		Assert.False(tutorial.gameObject.activeSelf);
	}

	[Fact]
	public void ResetRestartsTheFirstPhaseWithNoStaleSecondPhase(){
		var tutorial = Scenes.Tutorial();
		// The Resets come at 2.00 and 7.00 s, and the last checks at 9.00 s.
		Engine.Run(2);
		tutorial.Reset();
		Engine.Run(3);
		Assert.True(tutorial.pickPoint.gameObject.activeSelf);
		Engine.Run(2);
		tutorial.Reset();
		Assert.Equal(Vector3.one, tutorial.pickPoint.localScale);
		Assert.Equal("Pick the trailer from Red Point", tutorial.infoText.text);
		Assert.False(tutorial.dropPoint.gameObject.activeSelf);
		Engine.Run(2);
		Assert.Equal(200, tutorial.truck.position.x, 2);
		Assert.Equal(0, tutorial.trailer.position.x);
	}

	static Text TimeText() => Object.FindObjectOfType<GameHandler>().mission_time_text;

	[Fact]
	public void MissionSetupPlacesTheParkingPointAndCountsTheLimitDown(){
		Scenes.Mission(0);
		// This ends at 61.50 s, after 3075 frames of 0.02 s in GameHandler, and ceil(90 − 61.5) =
		// 29 s shows as 00:29.
		Engine.Run(61);
		var parkingPoint = GameObject.Find("ParkingPoint").transform;
		Assert.Equal("(200.00, 0.00, 50.00)", parkingPoint.position.ToString());
		Assert.Equal(90, parkingPoint.rotation.eulerAngles.y);
		Assert.Equal("00:29", TimeText().text);
		// At 121.50 s the limit is passed, and Math.Max holds the count at zero.
		Engine.Run(60);
		Assert.Equal("00:00", TimeText().text);
	}

	[Fact]
	public void MissionTrailersAppearLabelledAndGoWhenTheMissionIsDisabled(){
		var mission = Scenes.Mission(14);
		var trailers = Object.FindObjectsOfType<Collider>();
		Assert.Equal(3, trailers.Length);
		Assert.Equal("HouseContainerTrailer3(Clone)", trailers[2].gameObject.name);
		// The third start position is at x 50.
		Assert.Equal(50, trailers[2].transform.position.x);
		Assert.Equal("Reward\n1000$", trailers[2].transform.GetChild(0).GetComponent<TextMesh>().text);
		mission.gameObject.SetActive(false);
		Assert.Empty(Object.FindObjectsOfType<Collider>());
		Scenes.Load();
		Scenes.Mission(15);
		Assert.Empty(Object.FindObjectsOfType<Collider>());
	}

	[Fact]
	public void TrailerParkedForThreeSecondsEndsTheMissionAndStopsTheClock(){
		Scenes.Mission(0);
		var trailer = Object.FindObjectOfType<Collider>();
		// The trailer is parked at 0.50 s, leaves at 2.50 s and returns at 4.50 s, so its 3 s on
		// the point end at 7.50 s.
		Scenes.TowIntoParkingPoint(trailer);
		Engine.Run(2);
		// Leaving before 3 s changes nothing.
		GameObject.Find("ParkingPoint").SendMessage("OnTriggerExit", trailer);
		Engine.Run(2);
		Assert.False(GameManager.Instance.isMissionDone);
		Assert.Equal(2.25f, Object.FindObjectOfType<Renderer>().material.mainTextureOffset.y, 3);
		GameObject.Find("ParkingPoint").SendMessage("OnTriggerEnter", trailer);
		Engine.Run(3);
		Assert.True(GameManager.Instance.isMissionDone);
		Assert.Null(trailer.transform.parent);
		Assert.Equal(200, trailer.transform.position.x);
		// This matches GameHandler's count at 7.50 s: ceil(90 − 7.5) = 83 s.
		Assert.Equal("01:23", GameManager.Instance.end_mission_time);
		Assert.Equal(1, GameManager.Instance.mission_no);
		// The text stays the same because GameHandler adds no time once isMissionDone is set.
		Engine.Run(5);
		Assert.Equal("01:23", TimeText().text);
	}

	[Fact]
	public void ObjectRotationSpinsAboutEachEnabledAxis(){
		var yOnly = Scenes.Rotation(false, true, false);
		var xAndZ = Scenes.Rotation(true, false, true);
		// These are 51 frames, 50 of them 0.02 s long, so 1 s of turning at speed 90.
		Engine.Run(1);
		Assert.Equal("(0.00, 90.00, 0.00)", yOnly.transform.localEulerAngles.ToString());
		Assert.Equal("(90.00, 0.00, 90.00)", xAndZ.transform.localEulerAngles.ToString());
	}

	[Fact]
	public void ObjectiveDialogFadesInThenOutThenHides(){
		var dialog = Scenes.Objective();
		var text = dialog.GetComponent<Text>();
		// The checks fall at 1.00, 5.50 and 6.00 s.
		Engine.Run(1);
		Assert.Equal(1, text.color.a, 3);
		Engine.Run(4.5f);
		Assert.Equal(0.5, text.color.a, 3);
		Engine.Run(0.5f);
		Assert.False(dialog.gameObject.activeSelf);
	}
}
