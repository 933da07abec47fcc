// ArabicFixerTool shapes one line of Arabic text for a renderer that only draws left-to-right and
// does no shaping: each letter is replaced by its contextual presentation form (isolated, initial,
// medial or final; lam-alef becomes a ligature), tashkeel is kept, combined or dropped, digits can be
// turned into Arabic-Indic digits, and the line is put into visual order (reversed, except that runs
// of left-to-right text such as Latin words and numbers keep their own order).
using System;
using System.Text;
using System.Collections.Generic;

namespace ArabicSupport
{
	public static class ArabicFixerTool
	{
		public static bool showTashkeel = true;
		public static bool combineTashkeel = true;
		public static bool useHinduNumbers = false;

		// Base letter -> presentation forms in the order isolated, final, initial, medial.
		// Two forms: right-joining letter. One form: non-joining letter.
		private static readonly Dictionary<char, char[]> forms = BuildForms ();

		private const int RTL = 0, LTR = 1, NEUTRAL = 2;

		private static Dictionary<char, char[]> BuildForms ()
		{
			Dictionary<char, char[]> d = new Dictionary<char, char[]> ();
			// Arabic Presentation Forms-B
			Add (d, '\u0621', 0xFE80, 1); // hamza
			Add (d, '\u0622', 0xFE81, 2); // alef with madda above
			Add (d, '\u0623', 0xFE83, 2); // alef with hamza above
			Add (d, '\u0624', 0xFE85, 2); // waw with hamza above
			Add (d, '\u0625', 0xFE87, 2); // alef with hamza below
			Add (d, '\u0626', 0xFE89, 4); // yeh with hamza above
			Add (d, '\u0627', 0xFE8D, 2); // alef
			Add (d, '\u0628', 0xFE8F, 4); // beh
			Add (d, '\u0629', 0xFE93, 2); // teh marbuta
			Add (d, '\u062A', 0xFE95, 4); // teh
			Add (d, '\u062B', 0xFE99, 4); // theh
			Add (d, '\u062C', 0xFE9D, 4); // jeem
			Add (d, '\u062D', 0xFEA1, 4); // hah
			Add (d, '\u062E', 0xFEA5, 4); // khah
			Add (d, '\u062F', 0xFEA9, 2); // dal
			Add (d, '\u0630', 0xFEAB, 2); // thal
			Add (d, '\u0631', 0xFEAD, 2); // reh
			Add (d, '\u0632', 0xFEAF, 2); // zain
			Add (d, '\u0633', 0xFEB1, 4); // seen
			Add (d, '\u0634', 0xFEB5, 4); // sheen
			Add (d, '\u0635', 0xFEB9, 4); // sad
			Add (d, '\u0636', 0xFEBD, 4); // dad
			Add (d, '\u0637', 0xFEC1, 4); // tah
			Add (d, '\u0638', 0xFEC5, 4); // zah
			Add (d, '\u0639', 0xFEC9, 4); // ain
			Add (d, '\u063A', 0xFECD, 4); // ghain
			Add (d, '\u0641', 0xFED1, 4); // feh
			Add (d, '\u0642', 0xFED5, 4); // qaf
			Add (d, '\u0643', 0xFED9, 4); // kaf
			Add (d, '\u0644', 0xFEDD, 4); // lam
			Add (d, '\u0645', 0xFEE1, 4); // meem
			Add (d, '\u0646', 0xFEE5, 4); // noon
			Add (d, '\u0647', 0xFEE9, 4); // heh
			Add (d, '\u0648', 0xFEED, 2); // waw
			Add (d, '\u0649', 0xFEEF, 2); // alef maksura
			Add (d, '\u064A', 0xFEF1, 4); // yeh
			// Arabic Presentation Forms-A
			Add (d, '\u067E', 0xFB56, 4); // peh
			Add (d, '\u0686', 0xFB7A, 4); // tcheh
			Add (d, '\u0698', 0xFB8A, 2); // jeh
			Add (d, '\u06A9', 0xFB8E, 4); // keheh
			Add (d, '\u06AF', 0xFB92, 4); // gaf
			Add (d, '\u06CC', 0xFBFC, 4); // farsi yeh
			return d;
		}

		private static void Add (Dictionary<char, char[]> d, char letter, int first, int count)
		{
			char[] f = new char[count];
			for (int i = 0; i < count; i++) {
				f [i] = (char)(first + i);
			}
			d [letter] = f;
		}

		private static bool IsDual (char c)
		{
			char[] f;
			return c == '\u0640' || c == '\u200D' || (forms.TryGetValue (c, out f) && f.Length == 4);
		}

		private static bool JoinsPrevious (char c)
		{
			char[] f;
			return c == '\u0640' || c == '\u200D' || (forms.TryGetValue (c, out f) && f.Length >= 2);
		}

		private static bool IsTashkeel (char c)
		{
			return (c >= '\u064B' && c <= '\u065F') || c == '\u0670';
		}

		private static bool IsMark (char c)
		{
			if (IsTashkeel (c)) {
				return true;
			}
			System.Globalization.UnicodeCategory cat = char.GetUnicodeCategory (c);
			return cat == System.Globalization.UnicodeCategory.NonSpacingMark
				|| cat == System.Globalization.UnicodeCategory.EnclosingMark
				|| cat == System.Globalization.UnicodeCategory.SpacingCombiningMark;
		}

		// Lam-alef ligature, isolated form (the final form is the next code point), or 0.
		private static int LamAlef (char alef)
		{
			switch (alef) {
			case '\u0622': return 0xFEF5;
			case '\u0623': return 0xFEF7;
			case '\u0625': return 0xFEF9;
			case '\u0627': return 0xFEFB;
			default: return 0;
			}
		}

		private static bool IsRtl (string token)
		{
			char c = token [0];
			if (char.IsDigit (c) || c == '\u060C' || c == '\u066B' || c == '\u066C') {
				return false;
			}
			return (c >= '\u0590' && c <= '\u08FF') || (c >= '\uFB1D' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFF');
		}

		private static int Kind (string token)
		{
			if (IsMark (token [0]) || IsRtl (token)) {
				return RTL;
			}
			if (char.IsDigit (token, 0) || char.IsLetter (token, 0)) {
				return LTR;
			}
			return NEUTRAL;
		}

		private static char Mirror (char c)
		{
			switch (c) {
			case '(': return ')';
			case ')': return '(';
			case '[': return ']';
			case ']': return '[';
			case '{': return '}';
			case '}': return '{';
			case '<': return '>';
			case '>': return '<';
			case '\u00AB': return '\u00BB';
			case '\u00BB': return '\u00AB';
			default: return c;
			}
		}

		// Appends the marks str[start..end) that follow a letter, dropping or combining tashkeel.
		private static void AppendMarks (StringBuilder sb, string str, int start, int end)
		{
			for (int i = start; i < end; i++) {
				char c = str [i];
				if (!IsTashkeel (c)) {
					sb.Append (c);
					continue;
				}
				if (!showTashkeel) {
					continue;
				}
				if (combineTashkeel && i + 1 < end) {
					char other = c == '\u0651' ? str [i + 1] : (str [i + 1] == '\u0651' ? c : '\0');
					if (other >= '\u064C' && other <= '\u0650') {
						// shadda with dammatan, kasratan, fatha, damma, kasra: U+FC5E..U+FC62
						sb.Append ((char)(0xFC5E + (other - '\u064C')));
						i++;
						continue;
					}
				}
				sb.Append (c);
			}
		}

		private static int SkipMarks (string str, int i)
		{
			while (i < str.Length && IsMark (str [i])) {
				i++;
			}
			return i;
		}

		public static string FixLine (string str)
		{
			if (string.IsNullOrEmpty (str)) {
				return str;
			}
			if (str [str.Length - 1] == '\r') {
				return FixLine (str.Substring (0, str.Length - 1)) + "\r";
			}

			// Pass 1: shaping, in logical order. Each token is one glyph with its marks.
			List<string> tokens = new List<string> ();
			StringBuilder sb = new StringBuilder ();
			char prev = '\0'; // previous base character, marks skipped
			int i = 0;
			while (i < str.Length) {
				sb.Length = 0;
				char c = str [i];
				if (IsMark (c)) { // marks with no letter before them
					int e = SkipMarks (str, i);
					AppendMarks (sb, str, i, e);
					if (sb.Length > 0) {
						tokens.Add (sb.ToString ());
					}
					i = e;
					continue;
				}
				int end = SkipMarks (str, i + 1);
				char next = end < str.Length ? str [end] : '\0';
				bool joinPrev = IsDual (prev) && JoinsPrevious (c);
				char[] f;
				int markStart = i + 1;
				if (c == '\u0644' && LamAlef (next) != 0) {
					sb.Append ((char)(LamAlef (next) + (joinPrev ? 1 : 0)));
					int alefEnd = SkipMarks (str, end + 1);
					AppendMarks (sb, str, markStart, end);
					AppendMarks (sb, str, end + 1, alefEnd);
					prev = next;
					end = alefEnd;
				} else {
					if (forms.TryGetValue (c, out f)) {
						bool joinNext = IsDual (c) && JoinsPrevious (next);
						int form = (joinPrev ? 1 : 0) + (joinNext ? 2 : 0);
						sb.Append (f [form < f.Length ? form : 0]);
					} else if (useHinduNumbers && c >= '0' && c <= '9') {
						sb.Append ((char)(c - '0' + 0x0660));
					} else if (char.IsHighSurrogate (c) && i + 1 < str.Length && char.IsLowSurrogate (str [i + 1])) {
						sb.Append (c).Append (str [i + 1]);
						markStart = i + 2;
						end = SkipMarks (str, markStart);
					} else {
						sb.Append (c);
					}
					AppendMarks (sb, str, markStart, end);
					prev = c;
				}
				tokens.Add (sb.ToString ());
				i = end;
			}

			// Pass 2: visual order. Tokens are written from last to first, but a run of
			// left-to-right tokens (with the neutral tokens between them) keeps its order.
			int[] kinds = new int[tokens.Count];
			for (int k = 0; k < tokens.Count; k++) {
				kinds [k] = Kind (tokens [k]);
			}
			sb.Length = 0;
			int t = tokens.Count - 1;
			while (t >= 0) {
				if (kinds [t] != LTR) {
					string s = tokens [t];
					sb.Append (Mirror (s [0])).Append (s, 1, s.Length - 1);
					t--;
					continue;
				}
				int start = t;
				while (true) {
					int m = start - 1;
					while (m >= 0 && kinds [m] == NEUTRAL) {
						m--;
					}
					if (m < 0 || kinds [m] != LTR) {
						break;
					}
					start = m;
				}
				for (int k = start; k <= t; k++) {
					sb.Append (tokens [k]);
				}
				t = start - 1;
			}
			return sb.ToString ();
		}
	}
}
