/*
 * Adds an extension that puts a space before each capital letter that follows a non-capital.
 */
using System.Text;

namespace Helpful
{
	public static class StringExtensions
	{
		/// <summary>
		/// "CornflowerBlue" gives "Cornflower Blue".
		/// </summary>
		public static string PrettifyCamelCase(this string text)
		{
			var result = new StringBuilder(text.Length * 2);
			for (int i = 0; i < text.Length; i++)
			{
				// Runs of capitals stay together, so "XMLFile" comes back unchanged.
				if (i > 0 && char.IsUpper(text[i]) && !char.IsUpper(text[i - 1]))
					result.Append(' ');
				result.Append(text[i]);
			}
			return result.ToString();
		}
	}
}
