/*
 * Builds backslash-separated path strings. Every result from ChangeTo and AdjustPath starts with a
 * backslash and has no empty segments. Combine builds a URL-like string from a protocol and name
 * segments. IsDirectory asks the file system whether a path exists as a directory.
 */
namespace Zentevo.IO {
	using System;
	using System.IO;
	using System.Text;

	public sealed class Directory {
		private Directory() {
		}

		/// <summary>
		/// The caller keeps track of the current directory; this only computes the new path text
		/// and never touches the disk.
		/// </summary>
		public static string ChangeTo(string currentDirectory, string changeToDirectory) {
			// Both slash kinds split; trailing separators are trimmed first, so ".." drops the last
			// named part, and empty parts from doubled or leading separators are dropped below.
			string[] currentDirectoryParts     = currentDirectory.TrimEnd('\\', '/').Split('\\', '/');
			string result                      = string.Empty;

			// Example: "\a\b" with ".." gives "\a". "\a" with ".." leaves result empty, which the
			// next check turns into the root "\".
			if (changeToDirectory == "..") {
				for (int i = 0; i < currentDirectoryParts.Length - 1; i++) {
					if (currentDirectoryParts[i].Length > 0) result = result + "\\" + currentDirectoryParts[i];
				}

				if (result.Length == 0) result = "\\";
			} else {
				foreach (string d in currentDirectoryParts) {
					if (d.Length > 0) result = result + "\\" + d;
				}

				// Any other value is appended as it stands, without being split or normalized. For
				// example, "/a/b/" with "c" gives "\a\b\c".
				result = result + "\\" + changeToDirectory;
			}

			return result;
		}

		/// <summary>
		/// Forward slashes become backslashes, and runs of separators collapse. For example,
		/// "a//b/" gives "\a\b", and an empty or separator-only path gives an empty string.
		/// </summary>
		public static string AdjustPath(string path) {
			path = path.Replace("/", "\\");
			string[] directoryParts = path.Split('\\');

			StringBuilder result = new StringBuilder(path.Length);

			foreach (string directory in directoryParts) {
				if (directory.Length <= 0) {
					continue;
				}

				result.Append('\\');
				result.Append(directory);
			}

			return result.ToString();
		}

		/// <summary>
		/// DirectoryInfo.Exists is false both for a missing path and for a path that names a file.
		/// </summary>
		public static bool IsDirectory(string path) {
			DirectoryInfo directory = new DirectoryInfo(path);
			return directory.Exists;
		}

		public static string Combine(string protocol, params string[] names) {
			protocol = protocol.Replace("\\", string.Empty);
			protocol = protocol.Replace(":", string.Empty);
			protocol = protocol.Replace("/", string.Empty);

			string result = protocol + "://";
			foreach (string name in names) {
				string temp = name;
				temp = temp.Replace("\\", string.Empty);
				temp = temp.Replace("/", string.Empty);

				result = result + temp + "/";
			}

			return result;
		}
	}
}
