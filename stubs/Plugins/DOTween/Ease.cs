// Stand-in for the DOTween SDK (DG.Tweening): the ease types the game uses, with their curves. See README.md.
using System;

namespace DG.Tweening
{
	/// <summary>
	/// Only these ten exist here, while DOTween's Ease also has the In, Out and InOut forms of each
	/// curve family, the Flash eases and others.
	/// </summary>
	public enum Ease { Linear, OutQuad, OutSine, InCubic, OutCubic, OutQuart, OutExpo, InOutCirc, OutBack, OutBounce }

	internal static class Easing
	{
		public static float Evaluate(Ease ease, float t)
		{
			if (t <= 0f) return 0f;
			if (t >= 1f) return 1f;
			double x = t;
			switch (ease)
			{
				case Ease.Linear: return t;
				case Ease.OutQuad: return (float)(1 - (1 - x) * (1 - x));
				case Ease.OutSine: return (float)Math.Sin(x * Math.PI / 2);
				case Ease.InCubic: return (float)(x * x * x);
				case Ease.OutCubic: return (float)(1 - Math.Pow(1 - x, 3));
				case Ease.OutQuart: return (float)(1 - Math.Pow(1 - x, 4));
				case Ease.OutExpo: return (float)(1 - Math.Pow(2, -10 * x));
				case Ease.InOutCirc:
					return (float)(x < 0.5 ? (1 - Math.Sqrt(1 - 4 * x * x)) / 2 : (Math.Sqrt(1 - Math.Pow(-2 * x + 2, 2)) + 1) / 2);
				case Ease.OutBack:
					const double s = 1.70158;
					return (float)(1 + (s + 1) * Math.Pow(x - 1, 3) + s * Math.Pow(x - 1, 2));
				case Ease.OutBounce: return (float)OutBounce(x);
				default: return t;
			}
		}

		static double OutBounce(double x)
		{
			const double n = 7.5625, d = 2.75;
			if (x < 1 / d) return n * x * x;
			if (x < 2 / d) { x -= 1.5 / d; return n * x * x + 0.75; }
			if (x < 2.5 / d) { x -= 2.25 / d; return n * x * x + 0.9375; }
			x -= 2.625 / d;
			return n * x * x + 0.984375;
		}
	}
}
