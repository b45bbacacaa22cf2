// Stand-in for DOTween Pro's DOTweenPath component (Demigiant): the scene sets its world-space
// waypoints and duration; DOPlay moves the object from where it is along them, once.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening {

	public class DOTweenPath : MonoBehaviour {
		public List<Vector3> wps = new List<Vector3>();
		public float duration = 1f;
		bool played;

		// Straight lines between the points at an even speed over the duration.
		public void DOPlay () {
			if(played) return;
			played = true;
			Transform tr = transform;
			List<Vector3> pts = new List<Vector3>();
			float[] at = new float[wps.Count + 1];
			DOTween.Add(tr, duration, delegate {
				pts.Add(tr.position);
				pts.AddRange(wps);
				for(int i = 1; i < pts.Count; i++) at[i] = at[i - 1] + Vector3.Distance(pts[i - 1], pts[i]);
			}, delegate (float t) {
				if(pts.Count < 2) return;
				if(t >= 1f){
					tr.position = pts[pts.Count - 1];
					return;
				}
				float d = t * at[pts.Count - 1];
				int i = 1;
				while(i < pts.Count - 1 && at[i] < d) i++;
				float seg = at[i] - at[i - 1];
				tr.position = seg > 0f ? DOTween.Lerp(pts[i - 1], pts[i], (d - at[i - 1]) / seg) : pts[i];
			}).SetEase(Ease.Linear);
		}
	}
}
