/*
 * Walks a directory tree depth-first and calls a callback with the full name of each file that
 * matches a search pattern. All files of a directory are reported before its subdirectories are
 * walked. Each subdirectory gets a new runner with the same pattern, callback and hidden-item
 * flags. File-system exceptions are not caught, so they end the walk at that point.
 */
namespace Zentevo.IO {
	using System.IO;

	public delegate void FileNameCallback(string fileName);

	public class DirectoryRunner {
		private readonly FileNameCallback _fileRunner;
		private readonly string _directory;
		private readonly string _patterns;
		private readonly bool _ignoreHiddenDirectories;
		private readonly bool _ignoreHiddenFiles;


		public DirectoryRunner(string directory, string patterns, FileNameCallback fileRunner) {
			_directory  = directory;
			_patterns   = patterns;
			_fileRunner = fileRunner;
		}

		/// <summary>
		/// The three-argument constructor leaves both hidden-item flags false, so nothing is
		/// skipped.
		/// </summary>
		public DirectoryRunner(string directory, string patterns, FileNameCallback fileRunner, bool ignoreHiddenDirectories, bool ignoreHiddenFiles) : this (directory, patterns, fileRunner) {
			_ignoreHiddenDirectories = ignoreHiddenDirectories;
			_ignoreHiddenFiles       = ignoreHiddenFiles;
		}

		public void RunFiles() {
			if (_ignoreHiddenDirectories) {
				DirectoryInfo di         = new DirectoryInfo(_directory);
				// Every level repeats this check, including the starting directory. A hidden
				// directory therefore skips its whole subtree, even visible folders below it.
				if ((di.Attributes & FileAttributes.Hidden) != 0) return;
			}

			string[] fileNames = System.IO.Directory.GetFiles(_directory, _patterns);
			foreach (string fileName in fileNames) {
				if (_ignoreHiddenFiles) {
					FileInfo fi      = new FileInfo(fileName);
					if ((fi.Attributes & FileAttributes.Hidden) != 0) {
						continue;
					}
				}

				_fileRunner(fileName);
			}

			// Subdirectories are listed without the pattern, so every folder is entered whatever
			// the file pattern matches.
			string[] subdirectories = System.IO.Directory.GetDirectories(_directory);
			foreach (string directory in subdirectories) {
				new DirectoryRunner(directory, _patterns, _fileRunner, _ignoreHiddenDirectories, _ignoreHiddenFiles).RunFiles();
			}
		}
	}
}
