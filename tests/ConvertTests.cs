/*
 * Pins down Convert: ToInt32 reads null, blank and "False" as 0 and a trimmed "true" as 1, passes
 * bools and ints through, and rejects malformed numbers; ToStringArray copies a list, and null
 * gives an empty array.
 */
namespace Zentevo.Tests {
	using System.Collections;
	using Xunit;

	public class ConvertTests {
		[Fact]
		public void ToInt32TakesStringsBoolsAndInts() {
			Assert.Equal(0, Convert.ToInt32(null));
			Assert.Equal(0, Convert.ToInt32("  "));
			Assert.Equal(1, Convert.ToInt32(" true "));
			Assert.Equal(0, Convert.ToInt32("False"));
			// 12.9 becomes 12, so the fraction is dropped, not rounded.
			Assert.Equal(12, Convert.ToInt32("12.9"));
			Assert.Equal(1, Convert.ToInt32(true));
			Assert.Equal(-7, Convert.ToInt32(-7));
			Assert.Throws<System.FormatException>(() => Convert.ToInt32("1.2.3"));
		}

		[Fact]
		public void ToStringArrayCopiesTheList() {
			Assert.Equal(new[] { "a", "b" }, Convert.ToStringArray(new ArrayList { "a", "b" }));
			Assert.Empty(Convert.ToStringArray(null));
		}
	}
}
