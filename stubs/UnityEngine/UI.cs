// Stand-in for Unity's UI (UnityEngine.UI): Graphic with CrossFadeAlpha, Text, Image, Outline. Nothing is drawn:
// they keep the colour, text and fill the game's scripts set, and a cross-fade moves color.a over its duration.
using System.Collections.Generic;

namespace UnityEngine.UI {

	public class Graphic : Behaviour {
		public Color color = Color.white;

		class Fade {
			public Graphic graphic;
			public float from, to, duration, elapsed;
			public bool ignoreTimeScale;
		}
		static List<Fade> fades = new List<Fade>();

		// Fades color.a to alpha over duration seconds (real time if ignoreTimeScale); a new fade replaces the running one.
		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) {
			fades.RemoveAll(f => f.graphic == this);
			if(duration <= 0f) { color.a = alpha; return; }
			Fade fade = new Fade();
			fade.graphic = this; fade.from = color.a; fade.to = alpha; fade.duration = duration; fade.ignoreTimeScale = ignoreTimeScale;
			fades.Add(fade);
		}

		// Called by Engine.Step once a frame with the scaled and the real frame time.
		internal static void StepAll (float dt, float unscaledDt) {
			foreach(Fade f in fades.ToArray()) {
				if(!f.graphic) { fades.Remove(f); continue; }
				f.elapsed += f.ignoreTimeScale ? unscaledDt : dt;
				f.graphic.color.a = Mathf.Lerp(f.from, f.to, f.elapsed / f.duration);
				if(f.elapsed >= f.duration) fades.Remove(f);
			}
		}

		// For Engine.Reset: forget running fades.
		internal static void ResetAll () { fades.Clear(); }
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Image : Graphic {
		float fill = 1f;

		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}

	public class Outline : Behaviour {}
}
