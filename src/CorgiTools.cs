using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public static class CorgiTools
{
	/// <summary>
	/// Fades the image from its current colour to the given one over duration seconds of game time.
	/// </summary>
	public static IEnumerator FadeImage(Image target, float duration, Color color)
	{
		Color start = target.color;
		float elapsed = 0f;
		while (elapsed < duration)
		{
			elapsed += Time.deltaTime;
			target.color = Color.Lerp(start, color, elapsed / duration);
			yield return null;
		}
		target.color = color;
	}
}
