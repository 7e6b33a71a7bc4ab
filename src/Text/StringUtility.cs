/*
 * String helpers: null-aware ordinal equality and prefix tests, truncation with a marker or dots,
 * and backslash escaping. Applying BackslashEscape and then BackslashUndoEscape returns the
 * original text.
 */
namespace Zentevo.Text {
	using System;
	using System.Text;

	public sealed class StringUtility {
		private StringUtility() { }

		public static bool IsNullOrEmpty(string text) {
			if (text == null) return true;
			if (text.Length == 0) return true;

			return false;
		}

		/// <summary>
		/// Compares character by character, case-sensitively and without culture. Two nulls are
		/// equal, while a null and a non-null are not.
		/// </summary>
		public static bool Equals(string left, string right) {
			if (left == null && right == null) { return true; }
			if (left == null || right == null) { return false; }
			if (left.Length != right.Length) { return false; }

			for (int i = 0; i < left.Length; i++) {
				if (left[i] != right[i]) { return false; }
			}

			return true;
		}

		public static bool StartsWith(string text, string startsWithText) {
			if (IsNullOrEmpty(text)) return false;
			// Unlike String.StartsWith, an empty prefix gives false.
			if (IsNullOrEmpty(startsWithText)) return false;
			if (text.Length < startsWithText.Length) return false;

			string textSubstring = text.Substring(0, startsWithText.Length);
			return string.CompareOrdinal(textSubstring, startsWithText) == 0;
		}

		public static bool StartsWith(string text, char startsWithCharacter) {
			if (IsNullOrEmpty(text)) return false;

			return text[0] == startsWithCharacter;
		}

		/// <summary>
		/// Example: "abcdef" with maxLength 4 gives "abcd", or "abc~" when displayCut is set. The
		/// marker takes the last allowed place, so the result never exceeds maxLength.
		/// </summary>
		public static string Cut(string source, int maxLength, bool displayCut) {
			int textLen = source.Length > maxLength ? maxLength : source.Length;

			if (textLen == source.Length) return source;
			if (textLen == 0) return string.Empty;

			if (displayCut) {
				if (textLen == 1) {
					return "~";
				} else {
					return source.Substring(0, textLen - 1) + "~";
				}
			}

			return source.Substring(0, textLen);
		}
		
		public static string Cut(string source, int maxLength) {
			return Cut(source, maxLength, false);
		}

		/// <summary>
		/// The three dots count toward maxLength. For example, "abcdefgh" with 6 gives "abc...". A
		/// limit of 3 or less leaves only dots.
		/// </summary>
		public static string MaxTextLength(string text, int maxLength) {
			if (text.Length <= maxLength) {
				return text;
			}

			switch (maxLength) {
				case 3:
					return "...";
				case 2:
					return "..";
				case 1:
					return ".";
				case 0:
					return string.Empty;
			}

			text = text.Substring(0, maxLength - 3);
			text += "...";

			return text;
		}

		public static string BackslashEscape(string text) {
			// Backslashes are doubled first, so the backslashes added by the later replacements
			// are not doubled again.
			text = text.Replace("\\", "\\\\");
			text = text.Replace("\t", "\\t");
			text = text.Replace("\n", "\\n");
			text = text.Replace("\r", "\\r");
			text = text.Replace("\"", "\\\"");

			return text;
		}

		public static string BackslashUndoEscape(string text) {
			StringBuilder result = new StringBuilder(text.Length);

			for (int i = 0; i < text.Length; i++) {
				char c = text[i];
				// A backslash followed by any other character keeps both characters. A backslash
				// at the very end is kept as it is.
				if (c == '\\' && i + 1 < text.Length) {
					char next = text[++i];
					if (next == 't') c = '\t';
					else if (next == 'n') c = '\n';
					else if (next == 'r') c = '\r';
					else if (next == '"' || next == '\\') c = next;
					else { result.Append('\\'); c = next; }
				}

				result.Append(c);
			}

			return result.ToString();
		}
	}
}
