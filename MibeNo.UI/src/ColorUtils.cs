using System.Drawing;

namespace MibeNo.UI
{
	public sealed class ColorUtils
	{
		/// <summary>
		/// The colour with each of red, green and blue turned around.
		/// </summary>
		public static Color Invert(Color color)
		{
			return Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
		}

		/// <summary>
		/// The colour with the same hue and saturation and the given lightness, 0 to 1.
		/// </summary>
		public static Color SetLightness(Color color, float lightness)
		{
			float h = color.GetHue() / 360f, s = color.GetSaturation();
			float q = lightness < 0.5f ? lightness * (1 + s) : lightness + s - lightness * s;
			float p = 2 * lightness - q;
			return Color.FromArgb(color.A, Channel(p, q, h + 1f / 3), Channel(p, q, h), Channel(p, q, h - 1f / 3));
		}

		private static int Channel(float p, float q, float t)
		{
			if (t < 0) t += 1;
			if (t > 1) t -= 1;
			float v = t < 1f / 6 ? p + (q - p) * 6 * t : t < 0.5f ? q : t < 2f / 3 ? p + (q - p) * (2f / 3 - t) * 6 : p;
			return (int) System.Math.Round(v * 255);
		}
	}
}
