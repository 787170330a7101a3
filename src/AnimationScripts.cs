using System.Collections;
using UnityEngine;

/// <summary>
/// Coroutines that move a value of a RectTransform a step each frame until it reaches the target
/// after the given seconds.
/// </summary>
public static class AnimationScripts
{
	public static IEnumerator posAnimation (RectTransform rect, float seconds, Vector3 target)
	{
		Vector3 start = rect.anchoredPosition;
		return animate (seconds, (float t) => rect.anchoredPosition = Vector3.Lerp (start, target, t));
	}

	/// <summary>
	/// Moves to the target and grows to full size at the same time.
	/// </summary>
	public static IEnumerator pos_scaleAnimation (RectTransform rect, float seconds, Vector3 target)
	{
		Vector3 start = rect.anchoredPosition;
		Vector3 startscale = rect.localScale;
		return animate (seconds, (float t) => {
			rect.anchoredPosition = Vector3.Lerp (start, target, t);
			rect.localScale = Vector3.Lerp (startscale, new Vector3 (1, 1, 1), t);
		});
	}

	public static IEnumerator posRotate (RectTransform rect, float seconds, Vector3 target)
	{
		Vector3 start = rect.eulerAngles;
		return animate (seconds, (float t) => rect.eulerAngles = Vector3.Lerp (start, target, t));
	}

	public static IEnumerator scaleAnimation (RectTransform rect, float seconds, Vector3 target)
	{
		Vector3 start = rect.localScale;
		return animate (seconds, (float t) => rect.localScale = Vector3.Lerp (start, target, t));
	}

	static IEnumerator animate (float seconds, System.Action<float> step)
	{
		for (float time = 0; time < seconds; time += Time.deltaTime) {
			step (time / seconds);
			yield return null;
		}
		step (1);
	}
}
