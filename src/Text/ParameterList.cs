namespace Zentevo.Text {
	/// <summary>
	/// Wraps the program's argument array with count, index and exact-match lookups.
	/// </summary>
	public class ParameterList {
		private readonly string[] _args;

		public ParameterList(string[] args) {
			_args       = args;
			// Publishes the same array to Parameter; the most recently created list is the one
			// Parameter reads.
			Parameter.Init(_args);
		}

		public int Count {
			get {
				return _args.Length;
			}
		}

		public string GetParameterByIndex(int index) {
			return _args[index];
		}

		public bool Has(string name) {
			// The comparison is exact and case-sensitive.
			foreach (string s in _args) if (s == name) return true;

			return false;
		}
	}
}
