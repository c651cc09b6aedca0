// Small working replacement of the LeanTween library: linear tweens, run from a hidden object's Update.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LTDescr {
	internal Func<Vector3> get;
	internal Action<Vector3> set;
	internal Vector3 from, to;
	internal float start, time, delay;
	bool began, pingPong;

	public LTDescr setLoopPingPong() { pingPong = true; return this; }
	public LTDescr setDelay(float delay) { this.delay = delay; return this; }

	// Sets this frame's value; false once finished.
	internal bool Step() {
		float p = (Time.time - start - delay) / time;
		if (p < 0) return true;
		if (!began) from = get();
		began = true;
		if (pingPong) p = 1 - Math.Abs(p % 2 - 1);
		set(Vector3.Lerp(from, to, p));
		return pingPong || p < 1;
	}
}

public class LeanTween : MonoBehaviour {
	static List<LTDescr> tweens = new();

	static LTDescr Add(Func<Vector3> get, Action<Vector3> set, Vector3 to, float time) {
		if (GameObject.Find("~LeanTween") == null) new GameObject("~LeanTween").AddComponent<LeanTween>();
		var tween = new LTDescr { get = get, set = set, to = to, time = time, start = Time.time };
		tweens.Add(tween);
		return tween;
	}

	// A new scene's hidden object drops the old tweens.
	void Awake() => tweens.Clear();
	void Update() => tweens.RemoveAll(t => !t.Step());

	/// <summary>
	/// This tweens localPosition, whereas LeanTween's move for a RectTransform tweens
	/// anchoredPosition3D.
	/// </summary>
	public static LTDescr move(RectTransform rectTrans, Vector3 to, float time) => Add(() => rectTrans.localPosition, v => rectTrans.localPosition = v, to, time);
	public static LTDescr scale(RectTransform rectTrans, Vector3 to, float time) => Add(() => rectTrans.localScale, v => rectTrans.localScale = v, to, time);

	public static LTDescr rotateZ(GameObject gameObject, float to, float time) {
		var t = gameObject.transform;
		return Add(() => t.localEulerAngles, v => t.localEulerAngles = v, new Vector3(t.localEulerAngles.x, t.localEulerAngles.y, to), time);
	}

	public static LTDescr alpha(RectTransform rectTrans, float to, float time) {
		var g = rectTrans.GetComponent<Graphic>();
		return Add(() => new Vector3(g.color.a, 0, 0), v => g.color = new Color(g.color.r, g.color.g, g.color.b, v.x), new Vector3(to, 0, 0), time);
	}

	public static void cancelAll() => tweens.Clear();
}
