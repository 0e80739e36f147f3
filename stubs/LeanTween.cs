// Stand-in for the LeanTween tween library: scale and move tweens of localScale and
// anchoredPosition3D, eased frame by frame (linear, easeOutBack, easeInOutExpo) with ping-pong
// loops, driven by a hidden kept object of its own. Written here from what the scripts call.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Only these three ease types exist in this stub, while LeanTween's own LeanTweenType offers many
/// more, such as easeInQuad and easeOutBounce.
/// </summary>
public enum LeanTweenType { linear, easeOutBack, easeInOutExpo }

public class LTDescr
{
	internal Object target;
	internal Action<Vector3> apply;
	internal Vector3 from, to;
	internal float time, elapsed;
	LeanTweenType m_Ease;
	bool m_PingPong;

	public LTDescr setEase(LeanTweenType easeType) { m_Ease = easeType; return this; }
	public LTDescr setLoopPingPong() { m_PingPong = true; return this; }

	/// <summary>Advances the tween; false once it has ended.</summary>
	internal bool Advance(float deltaTime)
	{
		elapsed += deltaTime;
		float t = elapsed >= time - 1e-4f ? 1f : elapsed / time;
		apply(from + (to - from) * Ease(t));
		if (t < 1f) return true;
		if (!m_PingPong) return false;
		elapsed -= time;
		Vector3 swap = from;
		from = to;
		to = swap;
		return true;
	}

	float Ease(float t)
	{
		switch (m_Ease)
		{
		case LeanTweenType.easeOutBack:
			const float c1 = 1.70158f;
			return 1 + (c1 + 1) * (float)Math.Pow(t - 1, 3) + c1 * (float)Math.Pow(t - 1, 2);
		case LeanTweenType.easeInOutExpo:
			if (t <= 0 || t >= 1) return t;
			return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2 : (2 - (float)Math.Pow(2, -20 * t + 10)) / 2;
		default:
			return t;
		}
	}
}

public static class LeanTween
{
	internal static readonly List<LTDescr> tweens = new List<LTDescr>();
	static GameObject s_Runner;

	public static LTDescr scale(RectTransform rectTransform, Vector3 to, float time)
	{
		return Add(rectTransform, rectTransform.localScale, v => rectTransform.localScale = v, to, time);
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		return Add(gameObject, gameObject.transform.localScale, v => gameObject.transform.localScale = v, to, time);
	}

	public static LTDescr move(RectTransform rectTransform, Vector3 to, float time)
	{
		return Add(rectTransform, rectTransform.anchoredPosition3D, v => rectTransform.anchoredPosition3D = v, to, time);
	}

	static LTDescr Add(Object target, Vector3 from, Action<Vector3> apply, Vector3 to, float time)
	{
		if (s_Runner == null)
		{
			s_Runner = new GameObject("~LeanTween");
			s_Runner.AddComponent<Runner>();
			Object.DontDestroyOnLoad(s_Runner);
		}
		var tween = new LTDescr { target = target, from = from, apply = apply, to = to, time = time };
		tweens.Add(tween);
		return tween;
	}

	class Runner : MonoBehaviour
	{
		void Update()
		{
			foreach (LTDescr tween in tweens.ToArray())
				if (tween.target == null || !tween.Advance(Time.deltaTime))
					tweens.Remove(tween);
		}
	}
}
