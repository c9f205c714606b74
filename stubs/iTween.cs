// Stand-in for iTween, the tween library, which no registry serves: MoveTo along x and ScaleTo,
// linear, frame by frame over "time" after "delay", then the "oncomplete" message to its target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Hashtable args;
	bool scale, started;
	Vector3 from, to;
	float elapsed;

	public static Hashtable Hash(params object[] pairs) {
		var h = new Hashtable();
		for (int i = 0; i < pairs.Length; i += 2) h[pairs[i]] = pairs[i + 1];
		return h;
	}
	public static void MoveTo(GameObject target, Hashtable args) { Add(target, args, false); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, args, true); }
	static void Add(GameObject target, Hashtable args, bool scale) {
		var t = (iTween)target.AddComponent(typeof(iTween));
		t.args = args;
		t.scale = scale;
	}
	float Get(string key, float value) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : value; }

	void Update() {
		elapsed += Time.deltaTime;
		float time = Get("time", 1), done = elapsed - Get("delay", 0);
		if (done < 0) return;
		if (!started) {
			started = true;
			from = scale ? transform.localScale : transform.position;
			to = scale ? (Vector3)args["scale"] : new Vector3(Get("x", from.x), from.y, from.z);
		}
		var v = Vector3.Lerp(from, to, done / time);
		if (scale) transform.localScale = v; else transform.position = v;
		if (done < time) return;
		Destroy(this);
		if (args.ContainsKey("oncomplete")) ((GameObject)(args["oncompletetarget"] ?? gameObject)).SendMessage((string)args["oncomplete"]);
	}
}
