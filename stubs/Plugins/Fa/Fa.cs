// Stand-in for the Persian text plug-in's System.Collections.Fa: faConvert turns Persian/Arabic
// words around for display on a left-to-right label: the letters of each run of Persian/Arabic
// letters are put in reverse order; other text stays as it is.
using System.Text;

namespace System.Collections
{
	public static class Fa
	{
		public static string faConvert(this string str)
		{
			if (string.IsNullOrEmpty(str))
				return str;

			StringBuilder sb = new StringBuilder(str.Length);
			int i = 0;
			while (i < str.Length)
			{
				if (!IsPersian(str[i]))
				{
					sb.Append(str[i]);
					i++;
					continue;
				}
				int iEnd = i;
				while (iEnd < str.Length && IsPersian(str[iEnd]))
					iEnd++;
				for (int j = iEnd - 1; j >= i; j--)
					sb.Append(str[j]);
				i = iEnd;
			}
			return sb.ToString();
		}

		// letters and marks of the Arabic script (Persian uses it too) and the zero-width non-joiner
		// inside Persian words; not its digits or punctuation
		static bool IsPersian(char c)
		{
			if (c == '\u200C')
				return true;
			bool bArabic = (c >= '\u0600' && c <= '\u06FF') || (c >= '\u0750' && c <= '\u077F') ||
				(c >= '\uFB50' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFF');
			return bArabic && (char.IsLetter(c) || char.GetUnicodeCategory(c) == Globalization.UnicodeCategory.NonSpacingMark);
		}
	}
}
