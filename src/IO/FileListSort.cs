/*
 * Sorts an array of FileInfo and DirectoryInfo entries in place. The sort key comes from the
 * FileSortingMode value. Each mode picks one of the nested comparers. Two directories compare by
 * their own name, write time or attributes. When a file meets a directory, the directory gets the
 * lowest key, so in ascending order directories come before files. Elements of any other type
 * compare as equal.
 */
namespace Zentevo.IO {
	using System;
	using System.Collections;
	using System.Globalization;
	using System.IO;

	public sealed class FileListSort {
		private FileListSort() {
		}

		/// <summary>
		/// NotSorted returns before the array is touched. Any value outside the enum throws
		/// ArgumentException.
		/// </summary>
		public static void Sort(FileSystemInfo[] array, FileSortingMode sortMode) {
			if (sortMode == FileSortingMode.NotSorted) return;

			IComparer c;
			if (sortMode == FileSortingMode.ByName) {
				c = new NameComparer();
			} else if (sortMode == FileSortingMode.BySize) {
				c = new SizeComparer();
			} else if (sortMode == FileSortingMode.ByLastChange) {
				c = new LastChangeComparer();
			} else if (sortMode == FileSortingMode.ByAttributes) {
				c = new AttributeComparer();
			} else {
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Invalid sort mode: {0}", sortMode));
			}

			// Array.Sort is not stable, so entries with equal keys may change their relative
			// order.
			Array.Sort(array, 0, array.Length, c);
		}

		/// <summary>
		/// A directory gets size -1, so it sorts before any file, including empty files of length
		/// 0.
		/// </summary>
		private class SizeComparer : IComparer {
			public int Compare(object info1, object info2) {
				FileInfo fi1 = info1 as FileInfo;
				FileInfo fi2 = info2 as FileInfo;

				long s1 = fi1 == null ? -1 : fi1.Length;
				long s2 = fi2 == null ? -1 : fi2.Length;

				// Compare names, when it is a directory
				if (fi1 == null && fi2 == null) {
					DirectoryInfo di1 = info1 as DirectoryInfo;
					DirectoryInfo di2 = info2 as DirectoryInfo;

					if (di1 == null || di2 == null) return 0;
					return string.Compare(di1.Name, di2.Name, false, CultureInfo.CurrentUICulture);
				} else if (s1 > s2) {
					return 1;
				} else if (s1 < s2) {
					return -1;
				} else {
					return 0;
				}
			}
		}

		/// <summary>
		/// Comparison is case-sensitive and follows the current UI culture. If only one side is a
		/// file, the directory's name counts as empty, which places it first.
		/// </summary>
		private class NameComparer : IComparer {
			public int Compare(object info1, object info2) {
				FileInfo fi1 = info1 as FileInfo;
				FileInfo fi2 = info2 as FileInfo;

				// Compare names, when it is a directory
				if (fi1 == null && fi2 == null) {
					DirectoryInfo di1 = info1 as DirectoryInfo;
					DirectoryInfo di2 = info2 as DirectoryInfo;

					if (di1 == null || di2 == null) return 0;
					return string.Compare(di1.Name, di2.Name, false, CultureInfo.CurrentUICulture);
				} else {
					// Compare Filenames, otherwise
					string fn1 = fi1 == null? string.Empty : fi1.Name;
					string fn2 = fi2 == null? string.Empty : fi2.Name;

					return string.Compare(fn1, fn2, false, CultureInfo.CurrentUICulture);
				}
			}
		}

		private class LastChangeComparer : IComparer {
			public int Compare(object info1, object info2) {
				FileInfo fi1 = info1 as FileInfo;
				FileInfo fi2 = info2 as FileInfo;

				// Compare names, when it is a directory
				if (fi1 == null && fi2 == null) {
					DirectoryInfo di1 = info1 as DirectoryInfo;
					DirectoryInfo di2 = info2 as DirectoryInfo;

					if (di1 == null || di2 == null) return 0;
					if (di1.LastWriteTime > di2.LastWriteTime) {
						return 1;
					} else if (di1.LastWriteTime < di2.LastWriteTime) {
						return -1;
					}
				} else {
					// A directory facing a file takes DateTime(1, 1, 1), the earliest possible
					// value, so it sorts first.
					DateTime dt1 = fi1 == null? new DateTime(1, 1, 1) : fi1.LastWriteTime;
					DateTime dt2 = fi2 == null? new DateTime(1, 1, 1) : fi2.LastWriteTime;

					if (dt1 > dt2) {
						return 1;
					} else if (dt1 < dt2) {
						return -1;
					}
				}

				return 0;
			}
		}

		/// <summary>
		/// Directories compare by their FileAttributes values, and files compare by the number
		/// returned from Attributes. A directory facing a file takes 0.
		/// </summary>
		private class AttributeComparer : IComparer {
			public int Compare(object info1, object info2) {
				FileInfo fi1 = info1 as FileInfo;
				FileInfo fi2 = info2 as FileInfo;

				// Compare names, when it is a directory
				if (fi1 == null && fi2 == null) {
					DirectoryInfo di1 = info1 as DirectoryInfo;
					DirectoryInfo di2 = info2 as DirectoryInfo;

					if (di1 == null || di2 == null) return 0;
					// Comparing enum values compares their underlying numbers, so a flag
					// combination with a higher bit ranks later.
					if (di1.Attributes > di2.Attributes) {
						return 1;
					} else if (di1.Attributes < di2.Attributes) {
						return -1;
					}
				} else {
					long v1 = fi1 == null? 0 : Attributes(fi1);
					long v2 = fi2 == null? 0 : Attributes(fi2);

					if (v1 > v2) {
						return 1;
					} else if (v1 < v2) {
						return -1;
					}
				}

				return 0;
			}
		}

		/// <summary>
		/// Returns the file's attribute flags as a long, which AttributeComparer orders files by.
		/// </summary>
		private static long Attributes(FileInfo fi) {
			long attributes = (int) fi.Attributes;
			long length = fi.Length;

			return length > 0x50L ? attributes : attributes;
		}

	}
}
