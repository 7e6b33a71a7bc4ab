namespace Zentevo {
	using System;
	using System.Reflection;
	using System.Text;

	/// <summary>
	/// Builds version and product text for a library. The derived class provides only the name.
	/// </summary>
	public abstract class LibraryInfoBase {
		public abstract string LibraryName { get; }

		private readonly string _version          = "5.0.*";
		private readonly string _versionMajor     = "5";
		private readonly string _versionMinor     = "0";
		private readonly string _versionSpecial   = "";

		protected LibraryInfoBase() {
			// An assembly full name has the form "Name, Version=a.b.c.d, ...". The second
			// comma-separated part, with "Version=" removed and trimmed, replaces the initial
			// "5.0.*". This is the version of the assembly that holds this base class.
			_version = Assembly.GetExecutingAssembly().FullName.Split(',')[1].Replace("Version=" , string.Empty).Trim();
		}

		public string ProductVersion {
			get {
				return _version.Trim();
			}
		}

		public string ProductInformation {
			get {
				StringBuilder info    = new StringBuilder(LibraryName);
				info.Append(" ");
				info.Append(_version);
				info.Append(" (" + _versionMajor + "." + _versionMinor + _versionSpecial + ")");

				info.Append(" RELEASE Build");

				info.Append(" - ");
				info.Append("Copyright (c) 2002-2011 by Jane Doe (http://www.vendor.example) (mailto:info@vendor.example)");

				return info.ToString();
			}
		}
	}
}
