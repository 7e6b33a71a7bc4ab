namespace Zentevo.Tests {
	using Xunit;

	public class LibraryInfoTests {
		[Fact]
		public void ProductLineNamesTheAssemblyVersion() {
			LibraryInfo info = new LibraryInfo();
			string version = typeof (LibraryInfo).Assembly.GetName().Version.ToString();

			Assert.Equal(version, info.ProductVersion);
			// This is tied to version 5.0 and has to change along with the assembly version.
			Assert.StartsWith("5.0.", version);
			Assert.StartsWith(info.LibraryName + " " + version + " (5.0) RELEASE Build - Copyright (c) ", info.ProductInformation);
		}
	}
}
