// Stand-in for DOTween (Demigiant): the tween engine. DOTween.To for float and Color, the Tweener's
// SetEase/SetDelay/OnComplete, the eases src/ names, and the host's per-frame Step and Clear.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {

	public delegate T DOGetter<out T> ();
	public delegate void DOSetter<in T> (T newValue);
	public delegate void TweenCallback ();

	public enum Ease { Linear, OutQuad }

	public class Tweener {
		internal object target;
		internal float duration, delay, elapsed;
		internal Ease ease = Ease.OutQuad;
		internal TweenCallback onComplete;
		internal bool started, killed;
		internal System.Action begin;
		internal System.Action<float> apply;

		public Tweener SetEase (Ease e) {
			ease = e;
			return this;
		}

		public Tweener SetDelay (float seconds) {
			delay = seconds;
			return this;
		}

		public Tweener OnComplete (TweenCallback callback) {
			onComplete = callback;
			return this;
		}

		// One frame of dt seconds: waits out the delay, reads the start value, applies the eased progress.
		internal void Advance (float dt) {
			if(target is Object && (Object)target == null){
				killed = true;
				return;
			}
			if(delay > 0f){
				delay -= dt;
				if(delay > 0f) return;
				dt = -delay;
				delay = 0f;
			}
			if(!started){
				started = true;
				if(begin != null) begin();
			}
			elapsed += dt;
			float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
			apply(Evaluate(ease, t));
			if(t >= 1f){
				killed = true;
				if(onComplete != null) onComplete();
			}
		}

		static float Evaluate (Ease e, float t) {
			switch(e){
				case Ease.OutQuad: return t * (2f - t);
				default: return t;
			}
		}
	}

	public static class DOTween {
		static List<Tweener> tweens = new List<Tweener>();

		public static Tweener To (DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) {
			float from = 0f;
			return Add(null, duration, delegate { from = getter(); }, delegate (float t) { setter(Lerp(from, endValue, t)); });
		}

		public static Tweener To (DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) {
			Color from = endValue;
			return Add(null, duration, delegate { from = getter(); }, delegate (float t) { setter(Lerp(from, endValue, t)); });
		}

		// Lerps that land exactly on the end value.
		internal static float Lerp (float a, float b, float t) { return t >= 1f ? b : a + (b - a) * t; }
		internal static Color Lerp (Color a, Color b, float t) { return t >= 1f ? b : Color.Lerp(a, b, t); }
		internal static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return t >= 1f ? b : Vector3.Lerp(a, b, t); }

		// A new tween on target (null for none): begin runs when it starts, apply gets the eased progress 0..1.
		internal static Tweener Add (object target, float duration, System.Action begin, System.Action<float> apply) {
			Tweener tw = new Tweener();
			tw.target = target;
			tw.duration = duration;
			tw.begin = begin;
			tw.apply = apply;
			tweens.Add(tw);
			return tw;
		}

		internal static int Kill (object target) {
			int n = 0;
			foreach(Tweener tw in tweens){
				if(!tw.killed && tw.target != null && tw.target == target){
					tw.killed = true;
					n++;
				}
			}
			return n;
		}

		// Host: advances every live tween by one frame of scaled time (Time.deltaTime).
		internal static void Step () {
			float dt = Time.deltaTime;
			Tweener[] now = tweens.ToArray();
			foreach(Tweener tw in now){
				if(!tw.killed) tw.Advance(dt);
			}
			tweens.RemoveAll(delegate (Tweener tw) { return tw.killed; });
		}

		// Host: drops every tween (fresh start).
		internal static void Clear () {
			tweens.Clear();
		}
	}
}
