// Replacement for the DOTween library: written from this game's calls, not the library's code.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	/// <summary>
	/// DO* shortcuts: each tweens one value of its target from its value at the first update to endValue.
	/// </summary>
	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = default(Vector3);
			return new Tweener(target, duration, () => from = target.position, t => target.position = Lerp(from, endValue, t));
		}

		/// <summary>Moves the world y only; x and z stay free for others to change.</summary>
		public static Tweener DOMoveY(this Transform target, float endValue, float duration)
		{
			float from = 0;
			return new Tweener(target, duration, () => from = target.position.y, t =>
			{
				Vector3 p = target.position;
				target.position = new Vector3(p.x, Lerp(from, endValue, t), p.z);
			});
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			Vector3 from = default(Vector3), to = default(Vector3);
			return new Tweener(target, duration, () =>
			{
				from = target.eulerAngles;
				to = RotationEnd(from, endValue, mode);
			}, t => target.eulerAngles = Lerp(from, to, t));
		}

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			Vector3 from = default(Vector3), to = default(Vector3);
			return new Tweener(target, duration, () =>
			{
				from = target.localEulerAngles;
				to = RotationEnd(from, endValue, mode);
			}, t => target.localEulerAngles = Lerp(from, to, t));
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = default(Vector3);
			return new Tweener(target, duration, () => from = target.localScale, t => target.localScale = Lerp(from, endValue, t));
		}

		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
		{
			float from = 0;
			return new Tweener(target, duration, () => from = target.alpha, t => target.alpha = Lerp(from, endValue, t));
		}

		/// <summary>Changes the image colour's alpha only.</summary>
		public static Tweener DOFade(this Image target, float endValue, float duration)
		{
			float from = 0;
			return new Tweener(target, duration, () => from = target.color.a, t =>
			{
				Color c = target.color;
				target.color = new Color(c.r, c.g, c.b, Lerp(from, endValue, t));
			});
		}

		public static Tweener DOColor(this Material target, Color endValue, float duration)
		{
			Color from = default(Color);
			return new Tweener(target, duration, () => from = target.color, t =>
			{
				target.color = new Color(Lerp(from.r, endValue.r, t), Lerp(from.g, endValue.g, t), Lerp(from.b, endValue.b, t), Lerp(from.a, endValue.a, t));
			});
		}

		/// <summary>
		/// FastBeyond360 turns by the full difference; Fast turns each axis the short way.
		/// </summary>
		static Vector3 RotationEnd(Vector3 from, Vector3 end, RotateMode mode)
		{
			if (mode == RotateMode.FastBeyond360) return end;
			return new Vector3(from.x + ShortAngle(end.x - from.x), from.y + ShortAngle(end.y - from.y), from.z + ShortAngle(end.z - from.z));
		}

		static float ShortAngle(float diff)
		{
			return diff - 360 * (float)System.Math.Floor((diff + 180) / 360);
		}

		/// <summary>Progress 1 gives the exact end value.</summary>
		static float Lerp(float a, float b, float t)
		{
			return t == 1 ? b : a + (b - a) * t;
		}

		static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t), Lerp(a.z, b.z, t));
		}
	}
}
