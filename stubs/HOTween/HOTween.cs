// Stand-in for the HOTween tweening plug-in (Holoville.HOTween): HOTween.To moves a named property
// of its target to a value over a duration, with an ease and a delay, then calls OnComplete. A
// MonoBehaviour of its own, made in the current scene, advances the tweens each frame.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween.Core {
public static class TweenDelegate {
	public delegate void TweenCallback();
}
}

namespace Holoville.HOTween {
using Holoville.HOTween.Core;

public enum EaseType { EaseInOutCubic }

public class TweenParms {
	internal string property;
	internal Vector3 to;
	internal float delay;
	internal TweenDelegate.TweenCallback onComplete;
	public TweenParms Prop(string propName, Vector3 endVal) { property = propName; to = endVal; return this; }
	public TweenParms Ease(EaseType easeType) => this;
	public TweenParms Delay(float delay) { this.delay = delay; return this; }
	public TweenParms OnComplete(TweenDelegate.TweenCallback function) { onComplete = function; return this; }
}

public class HOTween : MonoBehaviour {
	class Tween {
		public object target;
		public PropertyInfo property;
		public Vector3 from;
		public float duration, elapsed;
		public TweenParms parms;
		public bool begun;
	}

	static HOTween driver;
	readonly List<Tween> tweens = new List<Tween>();

	public static void To(object target, float duration, TweenParms parms) {
		if (!driver) driver = new GameObject("HOTween").AddComponent<HOTween>();
		driver.tweens.Add(new Tween { target = target, property = target.GetType().GetProperty(parms.property), duration = duration, parms = parms, elapsed = -parms.delay });
	}

	static float EaseInOutCubic(float t) => t < 0.5f ? 4 * t * t * t : 1 - (2 - 2 * t) * (2 - 2 * t) * (2 - 2 * t) / 2;

	void Update() {
		foreach (var tween in tweens.ToArray()) {
			tween.elapsed += Time.deltaTime;
			if (tween.elapsed < 0) continue;
			if (!tween.begun) { tween.begun = true; tween.from = (Vector3)tween.property.GetValue(tween.target); }
			float t = Mathf.Clamp01(tween.elapsed / tween.duration);
			tween.property.SetValue(tween.target, Vector3.Lerp(tween.from, tween.parms.to, EaseInOutCubic(t)));
			if (t < 1) continue;
			tweens.Remove(tween);
			tween.parms.onComplete?.Invoke();
		}
	}
}
}
