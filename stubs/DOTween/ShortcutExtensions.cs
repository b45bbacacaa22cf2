// Stand-in for DOTween's shortcut extension methods (Demigiant): DOColor, DOFade, DOKill, DOMove,
// DOShakePosition and DOText on the Unity types src/ calls them on.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening {

	public static class ShortcutExtensions {

		public static Tweener DOColor (this Camera target, Color endValue, float duration) {
			return On(target, DOTween.To(() => target.backgroundColor, c => target.backgroundColor = c, endValue, duration));
		}

		public static Tweener DOColor (this Material target, Color endValue, float duration) {
			return On(target, DOTween.To(() => target.color, c => target.color = c, endValue, duration));
		}

		public static Tweener DOColor (this Graphic target, Color endValue, float duration) {
			return On(target, DOTween.To(() => target.color, c => target.color = c, endValue, duration));
		}

		public static Tweener DOFade (this AudioSource target, float endValue, float duration) {
			return On(target, DOTween.To(() => target.volume, v => target.volume = v, endValue, duration));
		}

		// The tween belongs to target: DOKill on it stops the tween, and its destruction drops it.
		static Tweener On (object target, Tweener tween) {
			tween.target = target;
			return tween;
		}

		// Stops the target's tweens where they are (no OnComplete); returns how many.
		public static int DOKill (this Component target) {
			return DOTween.Kill(target);
		}

		public static Tweener DOMove (this Transform target, Vector3 endValue, float duration, bool snapping = false) {
			Vector3 from = endValue;
			return DOTween.Add(target, duration, delegate { from = target.position; },
				delegate (float t) { target.position = Snap(DOTween.Lerp(from, endValue, t), snapping); });
		}

		// Shakes localPosition through about vibrato offsets a second, each turned from the last one's
		// opposite by up to randomness degrees, shrinking to nothing; ends where it began.
		public static Tweener DOShakePosition (this Transform target, float duration, float strength, int vibrato, float randomness, bool snapping) {
			int n = Mathf.Max(2, Mathf.RoundToInt(vibrato * duration));
			Vector3[] pts = new Vector3[n + 1];
			Tweener tw = DOTween.Add(target, duration, delegate {
				Vector3 origin = target.localPosition;
				Vector3 dir = Random.insideUnitSphere;
				if(dir == Vector3.zero) dir = Vector3.up;
				dir = dir.normalized;
				pts[0] = origin;
				pts[n] = origin;
				for(int i = 1; i < n; i++){
					if(i > 1) dir = (Quaternion.Euler(Random.Range(-randomness, randomness), Random.Range(-randomness, randomness), Random.Range(-randomness, randomness)) * -dir).normalized;
					float k = 1f - (float)(i - 1) / (n - 1);
					pts[i] = origin + dir * (strength * k);
				}
			}, delegate (float t) {
				float f = t * n;
				int i = Mathf.Min((int)f, n - 1);
				target.localPosition = Snap(DOTween.Lerp(pts[i], pts[i + 1], f - i), snapping);
			});
			return tw.SetEase(Ease.Linear);
		}

		// Types endValue in over the old text, character by character; a shorter start of the old
		// text (as "") is reached by deleting from the end instead.
		public static Tweener DOText (this Text target, string endValue, float duration) {
			string from = "";
			return DOTween.Add(target, duration, delegate { from = target.text == null ? "" : target.text; }, delegate (float t) {
				if(from.Length > endValue.Length && from.StartsWith(endValue, System.StringComparison.Ordinal)){
					target.text = from.Substring(0, from.Length - (int)Mathf.Round(t * (from.Length - endValue.Length)));
					return;
				}
				int len = Mathf.Max(from.Length, endValue.Length);
				int c = Mathf.Min(len, (int)Mathf.Round(t * len));
				string s = endValue.Substring(0, Mathf.Min(c, endValue.Length));
				if(c < from.Length) s += from.Substring(c);
				target.text = s;
			});
		}

		static Vector3 Snap (Vector3 v, bool snapping) {
			if(!snapping) return v;
			return new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z));
		}
	}
}
