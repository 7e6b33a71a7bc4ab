/*
 * Checks the Zentevo.IO helpers against a throwaway tree in the temp folder: path building,
 * DirectoryRunner's recursive walk with hidden filters, and FileListSort's modes. MakeFile and
 * MakeFolder fix sizes and January 1 write times so that the orderings are predictable.
 */
namespace Zentevo.Tests {
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Xunit;
	using Zentevo.IO;

	public class IOTests : IDisposable {
		/// <summary>
		/// xUnit builds one instance per fact, so each fact gets its own GUID folder, and Dispose
		/// removes it recursively.
		/// </summary>
		private readonly string _root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

		public IOTests() {
			System.IO.Directory.CreateDirectory(_root);
		}

		public void Dispose() {
			System.IO.Directory.Delete(_root, true);
		}

		private string MakeFile(string name, int size, int year) {
			string path = Path.Combine(_root, name);
			System.IO.Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, new string('x', size));
			File.SetLastWriteTime(path, new DateTime(year, 1, 1));
			return path;
		}

		private DirectoryInfo MakeFolder(string name, int year) {
			DirectoryInfo folder = System.IO.Directory.CreateDirectory(Path.Combine(_root, name));
			folder.LastWriteTime = new DateTime(year, 1, 1);
			return folder;
		}

		[Fact]
		public void DirectoryBuildsBackslashPathsAndAddresses() {
			// Slashes become backslashes and repeated separators collapse; ".." drops the last
			// segment and ignores a trailing separator, and from a single segment it yields the
			// root "\".
			Assert.Equal("\\a\\b\\c", Zentevo.IO.Directory.ChangeTo("/a//b", "c"));
			Assert.Equal("\\a", Zentevo.IO.Directory.ChangeTo("\\a\\b", ".."));
			Assert.Equal("\\a", Zentevo.IO.Directory.ChangeTo("\\a\\b\\", ".."));
			Assert.Equal("\\", Zentevo.IO.Directory.ChangeTo("\\a", ".."));
			Assert.Equal("\\a\\b", Zentevo.IO.Directory.AdjustPath("a//b/"));
			Assert.Equal("http://host/dir/", Zentevo.IO.Directory.Combine("http:/", "host", "\\dir"));

			Assert.True(Zentevo.IO.Directory.IsDirectory(_root));
			Assert.False(Zentevo.IO.Directory.IsDirectory(MakeFile("f.txt", 1, 2020)));
			// A missing path gives false rather than an exception.
			Assert.False(Zentevo.IO.Directory.IsDirectory(Path.Combine(_root, "missing")));
		}

		private List<string> Run(bool ignoreHiddenDirectories, bool ignoreHiddenFiles) {
			List<string> found = new List<string>();
			new DirectoryRunner(_root, "*.txt", delegate(string fileName) {
				// Strips _root plus its separator so the results are relative names.
				found.Add(fileName.Substring(_root.Length + 1));
			}, ignoreHiddenDirectories, ignoreHiddenFiles).RunFiles();
			return found;
		}

		[Fact]
		public void DirectoryRunnerWalksTheTreeFolderFilesFirst() {
			MakeFile("a.txt", 1, 2020);
			MakeFile("b.log", 1, 2020);
			MakeFile(".h.txt", 1, 2020);
			MakeFile("sub/c.txt", 1, 2020);
			MakeFile("sub/deep/e.txt", 1, 2020);
			MakeFile(".hid/d.txt", 1, 2020);

			List<string> all = Run(false, false);
			Assert.Equal(new[] { ".h.txt", ".hid/d.txt", "a.txt", "sub/c.txt", "sub/deep/e.txt" }, Sorted(all));
			// A folder's own files are reported before its subfolders' files, though the order
			// within a folder is left open.
			Assert.True(all.IndexOf("a.txt") < 2 && all.IndexOf(".h.txt") < 2);
			Assert.True(all.IndexOf("sub/c.txt") < all.IndexOf("sub/deep/e.txt"));

			// Ignoring hidden directories skips .hid; ignoring hidden files drops .h.txt but still
			// enters .hid.
			Assert.Equal(new[] { ".h.txt", "a.txt", "sub/c.txt", "sub/deep/e.txt" }, Sorted(Run(true, false)));
			Assert.Equal(new[] { ".hid/d.txt", "a.txt", "sub/c.txt", "sub/deep/e.txt" }, Sorted(Run(false, true)));
		}

		private static List<string> Sorted(List<string> names) {
			List<string> sorted = new List<string>(names);
			// Ordinal order puts '.' before letters whatever the culture.
			sorted.Sort(string.CompareOrdinal);
			return sorted;
		}

		private static string[] Names(FileSystemInfo[] items) {
			return Array.ConvertAll(items, item => item.Name);
		}

		[Fact]
		public void FileListSortPutsFoldersFirstInEachMode() {
			FileSystemInfo[] items = {
				new FileInfo(MakeFile("y.txt", 1, 2023)), MakeFolder("b", 2020),
				new FileInfo(MakeFile("x.txt", 3, 2022)), MakeFolder("a", 2021)
			};
			string[] given = Names(items);
			// Apart from NotSorted, folders come first, then files by name, by size ascending (1
			// before 3 characters) or by oldest write time (2020 before 2021, 2022 before 2023).
			Dictionary<FileSortingMode, string[]> expected = new Dictionary<FileSortingMode, string[]> {
				{ FileSortingMode.NotSorted, given },
				{ FileSortingMode.ByName, new[] { "a", "b", "x.txt", "y.txt" } },
				{ FileSortingMode.BySize, new[] { "a", "b", "y.txt", "x.txt" } },
				{ FileSortingMode.ByLastChange, new[] { "b", "a", "x.txt", "y.txt" } }
			};

			foreach (KeyValuePair<FileSortingMode, string[]> mode in expected) {
				// Sort works in place, so every mode gets its own copy of the input order.
				FileSystemInfo[] sorted = (FileSystemInfo[]) items.Clone();
				FileListSort.Sort(sorted, mode.Key);
				Assert.Equal(mode.Value, Names(sorted));
			}

			// ByAttributes puts the folder first, then the dot-named file before the plain one.
			FileSystemInfo[] byAttributes = { new FileInfo(MakeFile("n.txt", 1, 2020)), new FileInfo(MakeFile(".h", 1, 2020)), items[1] };
			FileListSort.Sort(byAttributes, FileSortingMode.ByAttributes);
			Assert.Equal(new[] { "b", ".h", "n.txt" }, Names(byAttributes));

			// An undefined mode value throws ArgumentException.
			Assert.Throws<ArgumentException>(() => FileListSort.Sort(items, (FileSortingMode) 9));
		}
	}
}
