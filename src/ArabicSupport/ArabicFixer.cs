/*
 * Static overloads that pass text to ArabicFixerTool.FixLine one line at a time, after storing the
 * display options in ArabicFixerTool's static fields, which stay set for later calls. With rtl
 * false, runs of caseless words are shaped and cased words are passed through between them.
 */
using System;

namespace ArabicSupport
{
	public class ArabicFixer
	{
		public static string Fix (string str)
		{
			return Fix ( str, false, true);
		}

		public static string Fix (string str, bool rtl)
		{
			if (rtl) {
				return Fix (str);
			}

			string[] words = str.Split(' ');
			string result = string.Empty;
			string wordsToShape = string.Empty;

			foreach (string value in words) {
				// A word passes through unshaped when its middle character has letter case. Arabic
				// letters and digits have none, so "X Y hello Z" gives Fix("X Y ") + "hello " +
				// Fix("Z ").
				if (value.Length > 0 && Char.IsLower(value.ToLower()[value.Length / 2])) {
					result += Fix(wordsToShape)+value+" ";
					wordsToShape = string.Empty;
				}
				else {
					wordsToShape += value + " ";
				}
			}

			if (wordsToShape != string.Empty) {
				result += Fix(wordsToShape);
			}

			return result;
		}

		public static string Fix (string str, bool showTashkeel, bool  useHinduNumbers)
		{
			ArabicFixerTool.showTashkeel = showTashkeel;
			ArabicFixerTool.useHinduNumbers = useHinduNumbers;

			if (str.Contains ("\n")) {
				str = str.Replace ("\n", Environment.NewLine);
			}

			if (str.Contains (Environment.NewLine)) {
				string[] stringSeparators = new string[] {Environment.NewLine};
				string[] lines = str.Split (stringSeparators, StringSplitOptions.None);
				if (lines.Length == 0) {
					return ArabicFixerTool.FixLine (str);
	
				} else if (lines.Length == 1) {
					return ArabicFixerTool.FixLine (str);
				} else {
					string ret = ArabicFixerTool.FixLine (lines [0]);
	
					for (int i = 1; i < lines.Length; i++) {
						ret += Environment.NewLine + ArabicFixerTool.FixLine (lines [i]);
					}

					return ret;
				}
			}
			return ArabicFixerTool.FixLine(str);
		}

		public static string Fix (string str, bool showTashkeel,bool combineTashkeel, bool  useHinduNumbers)
		{
			// Only this overload sets combineTashkeel, so the value carries into later calls made
			// through the other overloads.
			ArabicFixerTool.combineTashkeel = combineTashkeel;
			return Fix (str, showTashkeel, useHinduNumbers);
		}
	}
}
