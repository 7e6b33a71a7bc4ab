/*
 * Formats byte counts as megabytes, kilobytes or bytes, with digit grouping from the current UI
 * culture.
 */
namespace Zentevo.Text {
	using System;
	using System.Globalization;

	public sealed class StringSizeInfo {
		private StringSizeInfo() {}

		public static string MegabyteTwoDecimalPlaces(long sizeInBytes) {
			// Example: 1572864 bytes becomes 1.5, which formats as "1.50 MB" under an English
			// culture.
			return ((double) sizeInBytes / 1024 / 1024).ToString("n2",	CultureInfo.CurrentUICulture)  + " MB";
		}

		public static string Kilobyte(long sizeInBytes) {
			if (sizeInBytes == 0) return "0 KB";

			// Integer division truncates, so 2047 bytes shows "1 KB". Any count from 1 to 1023
			// also shows "1 KB" rather than 0.
			long r = sizeInBytes / 1024;
			if (r == 0) return "1 KB";

			return r.ToString("n0",	CultureInfo.CurrentUICulture)  + " KB";
		}

		public static string Byte(long sizeInBytes) {
			// Both 0 and 1 take the singular, as in "0 byte"; 1234 becomes "1,234 bytes" under an
			// English culture.
			string unit = sizeInBytes == 0 || sizeInBytes == 1 ? "byte" : "bytes";

			return sizeInBytes.ToString("n0",	CultureInfo.CurrentUICulture) + " " + unit;
		}
	}
}
