/*
 * Pins down the Zentevo.Text helpers: ordinal string checks and cutting, backslash escaping round
 * trips, command-line parameter matching, and culture-dependent size strings. The size fact
 * switches the thread's UI culture and restores it in finally, so later code sees the original
 * culture.
 */
namespace Zentevo.Tests {
	using System;
	using System.Globalization;
	using System.Threading;
	using Xunit;
	using Zentevo.Text;

	public class TextTests {
		[Fact]
		public void StringUtilityComparesAndCuts() {
			Assert.True(StringUtility.IsNullOrEmpty(null));
			Assert.True(StringUtility.IsNullOrEmpty(""));
			Assert.False(StringUtility.IsNullOrEmpty(" "));

			Assert.True(StringUtility.Equals(null, null));
			Assert.False(StringUtility.Equals("a", null));
			// Comparison is ordinal and case-sensitive, and two nulls count as equal.
			Assert.False(StringUtility.Equals("abc", "abC"));
			Assert.True(StringUtility.Equals("abc", "abc"));

			Assert.True(StringUtility.StartsWith("-name", "-n"));
			Assert.False(StringUtility.StartsWith("-n", "-name"));
			// An empty prefix gives false, unlike string.StartsWith.
			Assert.False(StringUtility.StartsWith("-name", ""));
			Assert.True(StringUtility.StartsWith("/x", '/'));
			Assert.False(StringUtility.StartsWith("", '/'));

			Assert.Equal("abcdef", StringUtility.Cut("abcdef", 6, true));
			Assert.Equal("abcd", StringUtility.Cut("abcdef", 4));
			// With the marker flag a cut string ends in '~' within the limit, so a limit of 4
			// keeps "abc" plus "~"; a limit equal to the length returns the text whole.
			Assert.Equal("abc~", StringUtility.Cut("abcdef", 4, true));
			Assert.Equal("~", StringUtility.Cut("abcdef", 1, true));
			Assert.Equal("", StringUtility.Cut("abcdef", 0, true));
			Assert.Throws<ArgumentOutOfRangeException>(() => StringUtility.Cut("abcdef", -1));

			Assert.Equal("abc", StringUtility.MaxTextLength("abc", 3));
			// The "..." counts toward the limit, so 6 keeps three letters, and a limit of 2 leaves
			// only "..".
			Assert.Equal("abc...", StringUtility.MaxTextLength("abcdefgh", 6));
			Assert.Equal("..", StringUtility.MaxTextLength("abcdefgh", 2));
		}

		[Fact]
		public void BackslashEscapesGoThereAndBack() {
			string text = "a\\b\t\"c\"\r\n";
			string escaped = StringUtility.BackslashEscape(text);

			Assert.Equal("a\\\\b\\t\\\"c\\\"\\r\\n", escaped);
			Assert.Equal(text, StringUtility.BackslashUndoEscape(escaped));
			// An unknown escape such as \x and a trailing lone backslash are kept as written.
			Assert.Equal("\\x\n\\", StringUtility.BackslashUndoEscape("\\x\\n\\"));
		}

		[Fact]
		public void CommandLineGivesSwitchesValuesAndCommands() {
			ParameterList list = new ParameterList(new[] { "-debug", "-level5", "copy", "a", "b", "/y", "c" });
			Assert.Equal(7, list.Count);
			Assert.Equal("copy", list.GetParameterByIndex(2));
			Assert.True(list.Has("-debug"));
			Assert.False(list.Has("-d"));

			bool debug = false;
			// On a name mismatch the ref flag is left untouched; a match sets it to true.
			Assert.False(Parameter.Is("-level5", "-debug", ref debug));
			Assert.False(debug);
			Assert.True(Parameter.Is("-debug", "-debug", ref debug));
			Assert.True(debug);
			Assert.True(Parameter.Is("-debug", "-debug"));

			string name = null;
			// Yields "foo", not "-nfoo", so more than the leading prefix is removed.
			Assert.True(Parameter.StartsWith("-n-nfoo", "-n", ref name));
			Assert.Equal("foo", name);
			int level = 0;
			Assert.True(Parameter.StartsWith("-level5", "-level", ref level));
			Assert.Equal(5, level);
			Assert.Throws<FormatException>(() => Parameter.StartsWith("-levelx", "-level", ref level));

			string[] values;
			string[] parameters;
			// No argument array is passed, so the values and remaining parameters come from the
			// ParameterList built above; a mismatch leaves values null.
			Assert.False(Parameter.Is("-debug", "copy", 0, out values, out parameters));
			Assert.Null(values);
			Assert.True(Parameter.Is("copy", "copy", 2, out values, out parameters));
			Assert.Equal(new[] { "a", "b" }, values);
			Assert.Equal(new[] { "/y", "c" }, parameters);
			// Asking for more values than remain throws ArgumentException.
			Assert.Throws<ArgumentException>(() => Parameter.Is("copy", "copy", 254, out values, out parameters));
		}

		[Fact]
		public void SizesFollowTheUICulture() {
			CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
			try {
				Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
				Assert.Equal("0 byte", StringSizeInfo.Byte(0));
				Assert.Equal("1,234 bytes", StringSizeInfo.Byte(1234));
				Assert.Equal("0 KB", StringSizeInfo.Kilobyte(0));
				// A nonzero size below 1 KB still shows as 1 KB, while 0 stays 0 KB; 2048000 /
				// 1024 = 2000.
				Assert.Equal("1 KB", StringSizeInfo.Kilobyte(5));
				Assert.Equal("2,000 KB", StringSizeInfo.Kilobyte(2048000));
				Assert.Equal("1.50 MB", StringSizeInfo.MegabyteTwoDecimalPlaces(1572864));

				Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
				// Only the decimal separator changes with the culture; 1572864 / 1048576 = 1.5 in
				// both cultures.
				Assert.Equal("1,50 MB", StringSizeInfo.MegabyteTwoDecimalPlaces(1572864));
			} finally {
				Thread.CurrentThread.CurrentUICulture = culture;
			}
		}
	}
}
