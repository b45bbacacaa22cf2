// Stand-in for the iTween animation library: Hash-driven MoveTo/By/From, ScaleTo/By/From, RotateBy/From and ColorTo tweens
// and Stop. Each tween is an iTween component on its target, advanced in its Update, so it pauses with the object and ends with it.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	// What a tween changes: world position, localScale, local rotation, or the Renderer's material colour.
	enum Kind { Move, Scale, Rotate, Color }
	// To: absolute target. By: offset (a factor for scale). From: start at the given values, return to the current ones.
	enum Method { To, By, From }

	Kind kind;
	Method method;
	bool[] named = new bool[4];
	float[] given = new float[4];
	float[] from = new float[4];
	float[] to = new float[4];
	float duration = 1f;
	float elapsed;
	float applied;
	string ease = "easeoutexpo";
	string loop = "none";
	bool realTime, running, done;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for(int i = 0; i + 1 < args.Length; i += 2){
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch(target, args, Kind.Move, Method.To); }
	public static void MoveBy (GameObject target, Hashtable args) { Launch(target, args, Kind.Move, Method.By); }
	public static void MoveFrom (GameObject target, Hashtable args) { Launch(target, args, Kind.Move, Method.From); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, Method.To); }
	public static void ScaleBy (GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, Method.By); }
	public static void ScaleFrom (GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, Method.From); }
	public static void RotateBy (GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, Method.By); }
	public static void RotateFrom (GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, Method.From); }

	// Colours the object's Renderer and, as iTween does by default, its children's.
	public static void ColorTo (GameObject target, Hashtable args) {
		if(target.GetComponent<Renderer>() != null) Launch(target, args, Kind.Color, Method.To);
		for(int i = 0; i < target.transform.childCount; i++){
			ColorTo(target.transform.GetChild(i).gameObject, args);
		}
	}

	// Ends every tween of the object where it stands.
	public static void Stop (GameObject target) {
		foreach(iTween tween in target.GetComponents<iTween>()){
			tween.Kill();
		}
	}

	static void Launch (GameObject target, Hashtable args, Kind kind, Method method) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.method = method;
		string[] keys = kind == Kind.Color ? new string[] { "r", "g", "b", "a" } : new string[] { "x", "y", "z" };
		for(int i = 0; i < keys.Length; i++){
			if(args.Contains(keys[i])){
				tween.named[i] = true;
				tween.given[i] = Convert.ToSingle(args[keys[i]]);
			}
		}
		if(args.Contains("time")) tween.duration = Convert.ToSingle(args["time"]);
		if(args.Contains("delay")) tween.elapsed = -Convert.ToSingle(args["delay"]);
		if(args.Contains("easetype")) tween.ease = args["easetype"].ToString().ToLowerInvariant();
		if(args.Contains("looptype")) tween.loop = args["looptype"].ToString().ToLowerInvariant();
		if(args.Contains("ignoretimescale")) tween.realTime = Convert.ToBoolean(args["ignoretimescale"]);
		if(tween.elapsed >= 0f) tween.Begin();
	}

	// By on position and rotation is applied as increments (Translate / Rotate in the object's own axes),
	// so several of them on one object add up; every other tween writes its values outright.
	bool Incremental { get { return method == Method.By && kind != Kind.Scale; } }

	void Update () {
		if(done) return;
		elapsed += realTime ? Time.unscaledDeltaTime : Time.deltaTime;
		if(!running){
			if(elapsed < 0f) return;
			Begin();
		}
		float t = duration > 0f ? elapsed / duration : 1f;
		bool finished = false;
		if(loop == "loop"){
			t = t - Mathf.Floor(t);
		} else if(loop == "pingpong"){
			t = t % 2f;
			if(t > 1f) t = 2f - t;
		} else if(t >= 1f){
			t = 1f;
			finished = true;
		}
		Apply(Ease(ease, t));
		if(finished) Kill();
	}

	// Start values are read when the delay is over.
	void Begin () {
		running = true;
		float[] current = Read();
		for(int i = 0; i < current.Length; i++){
			if(Incremental){
				to[i] = named[i] ? given[i] * (kind == Kind.Rotate ? 360f : 1f) : 0f;
				continue;
			}
			from[i] = current[i];
			to[i] = current[i];
			if(!named[i]) continue;
			if(method == Method.To) to[i] = given[i];
			else if(method == Method.From) from[i] = given[i];
			else to[i] = current[i] * given[i];
		}
		// A newer tween writing the same values outright takes them over from older ones.
		if(!Incremental){
			foreach(iTween other in GetComponents<iTween>()){
				if(other != this && other.running && !other.done && !other.Incremental && other.kind == kind && other.Overlaps(this)) other.Kill();
			}
		}
		Apply(0f);
	}

	bool Overlaps (iTween other) {
		for(int i = 0; i < named.Length; i++){
			if(named[i] && other.named[i]) return true;
		}
		return false;
	}

	void Apply (float e) {
		if(Incremental){
			Vector3 delta = new Vector3(to[0], to[1], to[2]) * (e - applied);
			applied = e;
			if(kind == Kind.Move) transform.Translate(delta);
			else transform.Rotate(delta);
			return;
		}
		float[] v = Read();
		for(int i = 0; i < v.Length; i++){
			if(named[i]) v[i] = from[i] + (to[i] - from[i]) * e;
		}
		Write(v);
	}

	float[] Read () {
		if(kind == Kind.Color){
			Color c = GetComponent<Renderer>().material.color;
			return new float[] { c.r, c.g, c.b, c.a };
		}
		Vector3 v = kind == Kind.Move ? transform.position : kind == Kind.Scale ? transform.localScale : transform.localEulerAngles;
		return new float[] { v.x, v.y, v.z };
	}

	void Write (float[] v) {
		if(kind == Kind.Color){
			GetComponent<Renderer>().material.color = new Color(v[0], v[1], v[2], v[3]);
			return;
		}
		Vector3 p = new Vector3(v[0], v[1], v[2]);
		if(kind == Kind.Move) transform.position = p;
		else if(kind == Kind.Scale) transform.localScale = p;
		else transform.localEulerAngles = p;
	}

	void Kill () {
		done = true;
		Destroy(this);
	}

	// Eased progress for t in 0..1; the plain easeIn/easeOut/easeInOut are quadratic. Unknown names ease out (expo), iTween's default.
	static float Ease (string name, float t) {
		if(t <= 0f) return 0f;
		if(t >= 1f) return 1f;
		switch(name){
		case "linear": return t;
		case "easein": case "easeinquad": return t * t;
		case "easeout": case "easeoutquad": return t * (2f - t);
		case "easeinout": case "easeinoutquad": return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
		case "easeinquint": return Mathf.Pow(t, 5f);
		case "easeoutquint": return 1f - Mathf.Pow(1f - t, 5f);
		case "easeinoutquint": return t < 0.5f ? 16f * Mathf.Pow(t, 5f) : 1f - 16f * Mathf.Pow(1f - t, 5f);
		case "easeinoutsine": return 0.5f - 0.5f * Mathf.Cos(t * Mathf.PI);
		case "easeinexpo": return Mathf.Pow(2f, 10f * (t - 1f));
		case "easeinoutexpo": return t < 0.5f ? 0.5f * Mathf.Pow(2f, 20f * t - 10f) : 1f - 0.5f * Mathf.Pow(2f, 10f - 20f * t);
		case "easeoutback": {
			float u = t - 1f;
			return u * u * (2.70158f * u + 1.70158f) + 1f;
		}
		default: return 1f - Mathf.Pow(2f, -10f * t);
		}
	}
}
