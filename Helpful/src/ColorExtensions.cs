/*
 * Turns colors into display text and picks a readable text color. A table of the framework's
 * public static Color properties is built by reflection on first use, mapping each color value to
 * its prettified name. Any color not in that table falls back to an ARGB hex string.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Helpful;
using System.Reflection;

namespace Helpful
{
	public static class ColorExtensions
	{
		public static Color GetContrastingTextColor(this Color color)
		{
			Vector3 c = color.ToVector3();
			// Weighted sum of the 0..1 channels, with alpha ignored; the 0.15 cut is low, so a mid
			// grey (0.5, 0.5, 0.5) scores 0.5 and gets black text.
			var lumin = 0.2126f * c.X + 0.7152f * c.Y + 0.0722f * c.Z;
			return (lumin > 0.15f) ? Color.Black : Color.White;
		}

		public static string GetHexName(this Color color)
		{
			// Alpha comes first, so opaque red gives #FFFF0000.
			return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", color.A, color.R, color.G, color.B);
		}
	}

	public static class NamedColorExtensions
	{

		private static Dictionary<Color, string> namedColors = GenerateNamedColors();

		private static Dictionary<Color, string> GenerateNamedColors()
		{
			var dict = new Dictionary<Color, string>();
			var properties = typeof(Color).GetProperties(BindingFlags.Static | BindingFlags.Public);
			foreach (var property in properties) 
			{
				if (property.CanRead && property.PropertyType == typeof(Color)) // Hide duplicate entries (cyan), aqua, and fuchsia
				{
					var color = (Color)property.GetValue(null, null);
					// Dictionary.Add throws on a repeated key, so names whose color value repeats
					// another entry are skipped here.
					if (property.Name == "Aqua" || property.Name == "Fuchsia")
						continue;
					dict.Add(color, property.Name.PrettifyCamelCase());
				}
			}
			return dict;
		}

		public static string GetName(this Color color)
		{
			string result;
			if (namedColors.TryGetValue(color, out result))
				return result;
			return color.GetHexName();
		}
	}
}
