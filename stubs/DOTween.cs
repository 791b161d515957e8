// Stand-in for DOTween: only the tweens the title screen calls; the value jumps to its end value at once.
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease
	{
		OutBack,
		InBack
	}

	public class Tweener
	{
		public Tweener SetEase(Ease ease)
		{
			return this;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration)
		{
			target.anchoredPosition = new Vector2(target.anchoredPosition.x, endValue);
			return new Tweener();
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			target.localScale = new Vector3(endValue, endValue, endValue);
			return new Tweener();
		}
	}
}
