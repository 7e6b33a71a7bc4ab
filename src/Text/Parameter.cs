/*
 * Helpers for matching command-line arguments. Parameter keeps one static argument array that
 * ParameterList sets through Init. The overload that splits out command values and parameters
 * reads that array. A ParameterList must therefore be created first, or that overload finds the
 * array null.
 */
namespace Zentevo.Text {
	using System;
	using System.Collections;
	using System.Globalization;

	public sealed class Parameter {
		private static string[] _arguments;

		private Parameter() {
		}

		public static bool Is(string parameter, string parameterName) {
			return parameter == parameterName;
		}

		/// <summary>
		/// Sets the flag only on a match and never resets it. Repeated calls for different
		/// arguments therefore leave it true once any call matched.
		/// </summary>
		public static bool Is(string parameter, string parameterName, ref bool result) {
			if (parameter == parameterName) result = true;

			return parameter == parameterName;
		}

		public static bool StartsWith(string parameter, string parameterName, ref string parameterValue) {
			bool result = StringUtility.StartsWith(parameter, parameterName);
			// Replace removes every occurrence of the name, not just the prefix. For example,
			// "-out:file" with "-out:" gives "file".
			if (result) parameterValue = parameter.Replace(parameterName, string.Empty);

			return result;
		}

		public static bool StartsWith(string parameter, string parameterName, ref int parameterValue) {
			string value = "0";
			bool result = StartsWith(parameter, parameterName, ref value);

			// A matching argument with nothing or non-numeric text after the prefix makes
			// System.Convert throw FormatException.
			if (result) parameterValue = System.Convert.ToInt32(value,	CultureInfo.InvariantCulture);

			return result;
		}

		/// <summary>
		/// baseIndex is the index of the command in the argument array, and collection starts after
		/// it. With args ["x","copy","a","b","/f","c"] and baseIndex 1, the values are ["a","b"]
		/// and the parameters are ["/f","c"].
		/// </summary>
		public static bool Is(string parameter, string parameterName, int baseIndex, out string[] commandValues, out string[] commandParameters) {
			if (parameter != parameterName) {
				commandValues     = null;
				commandParameters = null;

				return false;
			}

			bool beforeCommandParameters = true;
			if (baseIndex < 0 || baseIndex >= 254) throw new ArgumentException("Invalid value for Parameter '{0}'", "baseIndex");

			baseIndex++;

			ArrayList command     = new ArrayList();
			ArrayList parameters  = new ArrayList();
			for (int i = baseIndex; i < _arguments.Length; i++) {
				string argument   = _arguments[i];

				// Once an argument starts with '/', every later argument goes to parameters, with
				// or without a slash. Each argument must be non-empty for this index to succeed.
				if (argument[0] == '/') beforeCommandParameters = false;

				if (beforeCommandParameters) {
					command.Add(argument);
				} else {
					parameters.Add(argument);
				}
			}

			commandValues     = Zentevo.Convert.ToStringArray(command);
			commandParameters = Zentevo.Convert.ToStringArray(parameters);

			return true;
		}

		internal static void Init(string[] args) {
			_arguments = args;
		}
	}
}
