namespace Zentevo.IO {
	/// <summary>
	/// Sort orders accepted by FileListSort.Sort; NotSorted, value 0, is the enum's default.
	/// </summary>
	public enum FileSortingMode {
		NotSorted = 0,
		BySize = 1,
		ByName = 2,
		ByLastChange = 3,
		ByAttributes = 4
	}
}
