// Does the engine's part for each job and prints what it shows. Arguments: mission number, language.
using System;
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// The mission number comes from the first argument (0 when absent; int.Parse throws on anything
// but a whole number). The language comes from the second argument, "French" when absent.
int missionNo = args.Length > 0 ? int.Parse(args[0]) : 0;
string language = args.Length > 1 ? args[1] : "French";
// Every job starts from Scenes.Load, which empties the scene and sets the clock back to frame 0,
// so no object or time from an earlier job carries over.
void Job(string title){
	Console.WriteLine("\n" + title);
	Scenes.Load();
}
// Each step is a further span, not an absolute time. After a fresh Load, Run(Tutorial, 2, 2, 3,
// 3.2f) prints at 2.00, 4.00, 7.00 and 10.20 s, because the scene's first frame sits at 0 s and
// each later frame adds 0.02 s.
void Run(Func<string> show, params float[] steps){
	foreach (float seconds in steps)
	{
		Engine.Run(seconds);
		Console.WriteLine($"at {Time.time:F2} s: {show()}");
	}
}

Job("1. Language menu");
var menu = Scenes.LanguageMenu();
// The menu is built inactive, so activating it is what runs its Awake and OnEnable; the label
// printed next is whatever they leave.
menu.gameObject.SetActive(true);
Console.WriteLine("label on opening: " + menu.languageName.text);
// At this point Scenes.Load lists only English, French, German and Spanish, with English current.
menu.Buttons(language);
Console.WriteLine($"label {menu.languageName.text}, CurrentLanguage {LocalizationManager.CurrentLanguage}, not-supported dialog shown {menu.languageNotSupportDialog.activeSelf}");

Job("2. Tutorial");
var tutorial = Scenes.Tutorial();
// tyres[0] hangs under the truck and tyres[2] under the trailer, so the two angles show one wheel
// of each vehicle.
string Tutorial() => $"truck {tutorial.truck.position}, trailer {tutorial.trailer.position}, tyres {tutorial.tyres[0].localEulerAngles.z:F0} {tutorial.tyres[2].localEulerAngles.z:F0}, {tutorial.infoText.text}, pick point {tutorial.pickPoint.gameObject.activeSelf}, drop point {tutorial.dropPoint.gameObject.activeSelf}";
Run(Tutorial, 2, 2, 3, 3.2f);
tutorial.Reset();
Console.WriteLine("Reset: " + Tutorial());
Run(Tutorial, 4.2f);
tutorial.GotIt();
Console.WriteLine("GotIt, shown " + tutorial.gameObject.activeSelf);

Job("3. Mission setup");
// Scenes.Mission already runs half a second of frames, so the clock stands at 0.50 s here.
var mission = Scenes.Mission(missionNo);
var parkingPoint = GameObject.Find("ParkingPoint").transform;
Run(() => $"parking point {parkingPoint.position} {parkingPoint.rotation.eulerAngles}, time left {Object.FindObjectOfType<GameHandler>().mission_time_text.text}", 0, 1, 100);

// There is no Job here: this part reads the scene and clock that part 3 left.
Console.WriteLine($"\n4. Mission trailers, mission {missionNo}");
// Resources.Add took the prefab trailers out of the scene, so every Collider found here was placed
// after Load. GetChild(0) expects the TextMesh child each prefab has, and Replace keeps a two-line
// label on one output line.
foreach (var trailer in Object.FindObjectsOfType<Collider>())
	Console.WriteLine($"{trailer.gameObject.name} at {trailer.transform.position}, label {trailer.transform.GetChild(0).GetComponent<TextMesh>().text.Replace("\n", "\\n")}");
// SetActive(false) sends OnDisable to the mission object's behaviours; the count after it shows
// which colliders are still on active objects.
mission.gameObject.SetActive(false);
Console.WriteLine("trailers after the mission is disabled: " + Object.FindObjectsOfType<Collider>().Length);

Job("5. Parking");
Scenes.Mission(missionNo);
var renderer = Object.FindObjectOfType<Renderer>();
// This is null when the mission put no trailer in the scene.
var towed = Object.FindObjectOfType<Collider>();
if (towed == null)
	Console.WriteLine("no trailer to park");
else
{
	Scenes.TowIntoParkingPoint(towed);
	// Steps of 1 and 2 print at 1.50 and 3.50 s, counting from the 0.50 s that Scenes.Mission
	// leaves.
	Run(() => $"texture offset {renderer.material.mainTextureOffset.y:F2}, isMissionDone {GameManager.Instance.isMissionDone}, end_mission_time {GameManager.Instance.end_mission_time}, mission_no {GameManager.Instance.mission_no}, trailer's parent {towed.transform.parent?.gameObject.name ?? "none"}", 1, 2);
}

Job("6. Object rotation");
var yOnly = Scenes.Rotation(false, true, false);
var xAndZ = Scenes.Rotation(true, false, true);
// The first Run adds a zero-length frame at 0 s, so 76 frames give 1.5 s of turning.
Run(() => $"y only {yOnly.transform.localEulerAngles}, x and z {xAndZ.transform.localEulerAngles}", 1.5f);

Job("7. Objective dialog");
var dialog = Scenes.Objective();
Run(() => $"alpha {dialog.GetComponent<Text>().color.a:F2}, shown {dialog.gameObject.activeSelf}", 0.5f, 5, 0.5f);

// The engine's part: builds the objects that the game's scenes would hold, in place of scene files.
public static class Scenes {

	// An empty scene, with placeholders for the game's assets.
	public static void Load(){
		Engine.NewScene();
		foreach (var name in new[] { "OilTrailer", "OilTrailer2", "WoodTrailer", "IronTrailer", "BoxTrailer", "HouseContainerTrailer", "HouseContainerTrailer2", "HouseContainerTrailer3" })
		{
			// TrailerConnector hitches only objects tagged "Trailer", and Object.Instantiate
			// copies the tag.
			var trailer = new GameObject(name) { tag = "Trailer" };
			trailer.AddComponent<Collider>();
			new GameObject("Reward").AddComponent<TextMesh>().transform.SetParent(trailer.transform);
			// Resources.Add removes the trailer and its children from the scene, so it must follow
			// SetParent; otherwise the Reward object would stay behind as a loose scene object.
			Resources.Add("RCCAssets/" + name, trailer);
		}
		// Both are reset on every Load, so a language picked in an earlier job does not carry
		// over.
		LocalizationManager.Languages = new List<string> { "English", "French", "German", "Spanish" };
		LocalizationManager.CurrentLanguage = "English";
	}

	/// <summary>
	/// The RectTransform replaces the Transform and is parented before x is set, so x is relative
	/// to the parent: a tyre at 0 under the truck at 300 sits at world x 300. For T =
	/// RectTransform, the one just added is returned rather than a second.
	/// </summary>
	static T Add<T>(string name, Transform parent = null, float x = 0) where T : Component, new(){
		var go = new GameObject(name);
		go.AddComponent<RectTransform>().SetParent(parent);
		go.transform.localPosition = new Vector3(x, 0, 0);
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	// Built closed: SetActive(true) opens it.
	public static ChangeLanguage LanguageMenu(){
		var menu = new GameObject("LanguageMenu");
		// The menu is deactivated before ChangeLanguage is added, so that component's Awake and
		// OnEnable wait until the menu is opened, by which time the fields below are set.
		menu.SetActive(false);
		var changeLanguage = menu.AddComponent<ChangeLanguage>();
		changeLanguage.languageName = Add<Text>("LanguageName");
		changeLanguage.languageNotSupportDialog = new GameObject("LanguageNotSupportDialog");
		changeLanguage.languageNotSupportDialog.SetActive(false);
		return changeLanguage;
	}

	public static HowToPlay Tutorial(){
		// HowToPlay's Awake and OnEnable run inside Add, before its fields are set; its Start only
		// runs at the next Engine.Run frame, once all of them are.
		var howToPlay = Add<HowToPlay>("HowToPlay");
		var panel = howToPlay.transform;
		howToPlay.truck = Add<RectTransform>("Truck", panel, 300);
		howToPlay.trailer = Add<RectTransform>("Trailer", panel);
		howToPlay.trailerPickPoint = new Vector3(100, 0, 0);
		howToPlay.trailerDropPoint = new Vector3(500, 0, 0);
		howToPlay.tyres = new Transform[] { Add<RectTransform>("Tyre1", howToPlay.truck), Add<RectTransform>("Tyre2", howToPlay.truck), Add<RectTransform>("Tyre3", howToPlay.trailer), Add<RectTransform>("Tyre4", howToPlay.trailer) };
		howToPlay.pickPoint = Add<RectTransform>("PickPoint", panel);
		howToPlay.dropPoint = Add<RectTransform>("DropPoint", panel, 400);
		howToPlay.dropPoint.gameObject.SetActive(false);
		howToPlay.infoText = Add<Text>("Info", panel);
		howToPlay.infoText.text = "Pick the trailer from Red Point";
		howToPlay.infoText.color = Color.red;
		howToPlay.info = (RectTransform)howToPlay.infoText.transform;
		howToPlay.race = Add<RectTransform>("Race", panel);
		howToPlay.brake = Add<RectTransform>("Brake", panel);
		howToPlay.steering = Add<RectTransform>("Steering", panel);
		return howToPlay;
	}

	// A 1 min 30 s mission, activated after half a second.
	public static MissionHandler Mission(int missionNo){
		// AddComponent runs GameManager's Awake, which sets Instance, so later reads of
		// GameManager.Instance get this newest manager.
		new GameObject("GameManager").AddComponent<GameManager>().mission_no = missionNo;
		new GameObject("GameHandler").AddComponent<GameHandler>().mission_time_text = Add<Text>("MissionTimeText");
		var parkingPoint = new GameObject("ParkingPoint");
		parkingPoint.AddComponent<Renderer>();
		parkingPoint.AddComponent<ParkingPoint>();
		new GameObject("Truck").AddComponent<TrailerConnector>();
		var mission = new GameObject("MissionHandler").AddComponent<MissionHandler>();
		mission.minutes = 1;
		mission.seconds = 30;
		mission.endingPosition = new GameObject("EndingPosition").transform;
		mission.endingPosition.position = new Vector3(200, 0, 50);
		mission.endingPosition.Rotate(0, 90, 0);
		mission.startingTrailerPositions = new[] { Add<RectTransform>("Start1", null, -50), Add<RectTransform>("Start2"), Add<RectTransform>("Start3", null, 50) };
		mission.trailerRewards = new[] { 500, 750, 1000 };
		// After a fresh Load this runs 26 frames, from 0 to 0.50 s, so every behaviour's Start and
		// Update have run before ActivateMission.
		Engine.Run(0.5f);
		mission.ActivateMission();
		return mission;
	}

	// In place of physics: the truck meets the trailer and tows it onto the parking point.
	public static void TowIntoParkingPoint(Collider trailer){
		var truck = GameObject.Find("Truck").transform;
		var parkingPoint = GameObject.Find("ParkingPoint");
		truck.gameObject.SendMessage("OnTriggerEnter", trailer);
		// The truck moves so that the hitched trailer lands on the point. With the truck at (0, 0,
		// 0), the trailer at (−50, 0, 0) and the point at (200, 0, 50), the truck goes to (250, 0,
		// 50) and its child trailer to (200, 0, 50). An unhitched trailer stays where it was.
		truck.position = parkingPoint.transform.position + (truck.position - trailer.transform.position);
		parkingPoint.SendMessage("OnTriggerEnter", trailer);
	}

	public static ObjectRotation Rotation(bool x, bool y, bool z){
		var rotation = new GameObject("Rotation").AddComponent<ObjectRotation>();
		rotation.speed = 90;
		rotation.x = x;
		rotation.y = y;
		rotation.z = z;
		return rotation;
	}

	// The dialog starts transparent.
	public static ObjectiveDialog Objective(){
		var text = Add<Text>("ObjectiveDialog");
		// The alpha is set before ObjectiveDialog is added, so its Awake and OnEnable already see
		// transparent text.
		text.color = new Color(1, 1, 1, 0);
		return text.gameObject.AddComponent<ObjectiveDialog>();
	}
}
