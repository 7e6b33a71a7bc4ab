/*
 * Converts loosely typed values for the rest of the library. ToStringArray turns an ArrayList of
 * strings into an array, and Parameter uses it for its command lists. ToInt32 maps null, blank or
 * "TRUE"/"FALSE" strings, booleans, ints and numeric text to an int.
 */
namespace Zentevo {
	using System;
	using System.Collections;
	using System.Globalization;
	using Zentevo.Text;

	public sealed class Convert {
		private Convert() {
		}

		/// <summary>
		/// A null list yields an empty array rather than null. Each element is cast, so a
		/// non-string element throws InvalidCastException.
		/// </summary>
		public static string[] ToStringArray(ArrayList arrayList) {
			if (arrayList == null) {
				return new string[0];
			}

			string[] result = new string[arrayList.Count];
			for (int i = 0; i < result.Length; i++) {
				result[i] = (string) arrayList[i];
			}

			return result;
		}

		public static int ToInt32(object theValue) {
			if (theValue == null) {
				return 0;
			}

			// Upper-casing first makes the TRUE/FALSE test case-insensitive. Strings other than
			// those two fall through to the split below.
			string theValueString = theValue.ToString().ToUpper(CultureInfo.InvariantCulture);

			if (theValue.GetType() == typeof (string)) {
				theValueString = theValueString.Trim();
				if (theValueString.Length == 0) {
					return 0;
				}

				if (StringUtility.Equals(theValueString, "TRUE")) {
					return 1;
				}

				if (StringUtility.Equals(theValueString, "FALSE")) {
					return 0;
				}
			}

			if (theValue.GetType() == typeof (bool)) {
				return (bool) theValue ? 1 : 0;
			}

			if (theValue.GetType() == typeof (Int32)) {
				return (int) theValue;
			}

			// Comma and period both count as the fraction separator, and the fraction is cut off
			// rather than rounded. For example, "12.7" gives parts "12" and "7", which returns 12,
			// while "1.2.3" throws.
			string[] parts = theValueString.Split(',', '.');
			if (parts.Length > 2) throw new FormatException("'" + theValueString + "' cannot be converted to Int32");

			return System.Convert.ToInt32(parts[0], 	CultureInfo.InvariantCulture);
		}
	}
}
