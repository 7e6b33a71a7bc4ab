namespace Zentevo {
	/// <summary>
	/// Supplies the library name that LibraryInfoBase places first in ProductInformation.
	/// </summary>
	public class LibraryInfo : LibraryInfoBase {
		public override string LibraryName {
			get {
				return "IxvoVel";
			}
		}
	}
}
