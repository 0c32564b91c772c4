using UnityEngine;

/// <summary>
/// How many samples a pixel on the edge of a painted line takes; None takes one, at the pixel.
/// </summary>
public enum Samples
{
	None,
}

/// <summary>
/// Paints into a texture's pixels (Apply uploads them). PaintLineNoGauss paints a round-ended stroke
/// of the given width between two pixel positions, with no gaussian blur of its rim: the paint
/// fades out toward the rim, the faster the higher the hardness. It returns how many pixels of the
/// stroke hold the colour in full after it, so a pixel under two strokes is counted by both.
/// </summary>
public static class Drawing
{
	public static Samples NumSamples = Samples.None;

	public static int PaintLineNoGauss(Vector2 from, Vector2 to, float width, Color color, float hardness, Texture2D texture)
	{
		int w = texture.width, h = texture.height;
		float radius = Mathf.Max(width * 0.5f, 0.5f);
		int xMin = Mathf.Max(0, (int)(Mathf.Min(from.x, to.x) - radius));
		int xMax = Mathf.Min(w - 1, (int)(Mathf.Max(from.x, to.x) + radius) + 1);
		int yMin = Mathf.Max(0, (int)(Mathf.Min(from.y, to.y) - radius));
		int yMax = Mathf.Min(h - 1, (int)(Mathf.Max(from.y, to.y) + radius) + 1);
		if (xMin > xMax || yMin > yMax) return 0;

		Color[] pixels = texture.GetPixels();
		float abx = to.x - from.x, aby = to.y - from.y;
		float len2 = abx * abx + aby * aby;
		int painted = 0;
		for (int y = yMin; y <= yMax; y++)
		{
			for (int x = xMin; x <= xMax; x++)
			{
				float t = len2 > 0f ? Mathf.Clamp01(((x - from.x) * abx + (y - from.y) * aby) / len2) : 0f;
				float dx = from.x + abx * t - x, dy = from.y + aby * t - y;
				float distance = Mathf.Sqrt(dx * dx + dy * dy);
				if (distance > radius) continue;

				int i = y * w + x;
				Color old = pixels[i];
				float strength = Mathf.Clamp01((radius - distance) / radius * hardness);
				Color next = strength >= 1f ? color : Color.Lerp(old, color, strength);
				pixels[i] = next;
				if (Same(next, color)) painted++;
			}
		}
		texture.SetPixels(pixels);
		return painted;
	}

	static bool Same(Color a, Color b)
	{
		return a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a;
	}
}
