/*
 * Prints the library's product line, then has DirectoryRunner walk FOLDER for files matching
 * PATTERN and print each path with its size in kilobytes; any other argument count prints usage
 * and returns 1.
 */
namespace Zentevo.Example {
	using System;
	using System.IO;
	using Zentevo.IO;
	using Zentevo.Text;

	public sealed class Program {
		private Program() {
		}

		public static int Main(string[] args) {
			ParameterList parameters = new ParameterList(args);
			if (parameters.Count != 2) {
				Console.Error.WriteLine("usage: mono Example.exe FOLDER PATTERN");
				return 1;
			}

			Console.WriteLine(new LibraryInfo().ProductInformation);
			new DirectoryRunner(parameters.GetParameterByIndex(0), parameters.GetParameterByIndex(1), PrintFile).RunFiles();

			return 0;
		}

		private static void PrintFile(string fileName) {
			Console.WriteLine(fileName + "  " + StringSizeInfo.Kilobyte(new FileInfo(fileName).Length));
		}
	}
}
