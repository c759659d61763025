// Stand-in for an outside Thai text helper: engines without mark positioning draw Thai marks at
// one fixed spot, so the marks that would collide are swapped for the shifted forms that Thai fonts
// for such engines carry in the Private Use Area (U+F700 to U+F71A).
using System.Text;

public static class ThaiFontAdjuster
{
	const char MaiHanAkat = '\u0E31', SaraAm = '\u0E33', MaiTaikhu = '\u0E47', Nikhahit = '\u0E4D';

	static bool IsConsonant(char c) { return c >= '\u0E01' && c <= '\u0E2E'; }
	static bool IsTall(char c) { return c == '\u0E1B' || c == '\u0E1D' || c == '\u0E1F' || c == '\u0E2C'; }
	static bool IsLowerVowel(char c) { return c >= '\u0E38' && c <= '\u0E3A'; }
	static bool IsToneMark(char c) { return c >= '\u0E48' && c <= '\u0E4C'; }

	static bool IsUpperVowel(char c)
	{
		return c == MaiHanAkat || (c >= '\u0E34' && c <= '\u0E37') || c == MaiTaikhu || c == Nikhahit
			|| (c >= '\uF701' && c <= '\uF704') || (c >= '\uF710' && c <= '\uF712');
	}

	// The upper vowel's form shifted left.
	static char Left(char c)
	{
		if (c == MaiHanAkat) return '\uF710';
		if (c == Nikhahit) return '\uF711';
		if (c == MaiTaikhu) return '\uF712';
		return (char)(c - '\u0E34' + '\uF701');
	}

	public static string Adjust(string text)
	{
		StringBuilder s = new StringBuilder(text);
		char consonant = '\0';
		for (int i = 0; i < s.Length; ++i)
		{
			char c = s[i];
			char next = i + 1 < s.Length ? s[i + 1] : '\0';
			if (IsConsonant(c))
			{
				consonant = c;
				// Yo ying and tho than lose their lower part over a lower vowel.
				if (IsLowerVowel(next) && c == '\u0E0D')
					s[i] = '\uF70F';
				else if (IsLowerVowel(next) && c == '\u0E10')
					s[i] = '\uF700';
			}
			else if (IsLowerVowel(c) && (consonant == '\u0E0E' || consonant == '\u0E0F'))
				s[i] = (char)(c - '\u0E38' + '\uF718');
			else if (IsUpperVowel(c) && c < '\uF700' && IsTall(consonant))
				s[i] = Left(c);
			else if (IsToneMark(c) && consonant != '\0')
			{
				int j = i - 1;
				while (j > 0 && IsLowerVowel(s[j]))
					--j;
				bool upperVowel = IsUpperVowel(s[j]) || next == SaraAm;
				if (!upperVowel)
					s[i] = (char)(c - '\u0E48' + (IsTall(consonant) ? '\uF705' : '\uF70A'));
				else if (IsTall(consonant))
					s[i] = (char)(c - '\u0E48' + '\uF713');
			}
			else if (!IsLowerVowel(c))
				consonant = '\0';
		}
		return s.ToString();
	}
}
