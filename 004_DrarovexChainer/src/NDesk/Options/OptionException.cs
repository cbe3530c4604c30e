using System;

namespace NDesk.Options {
	/// <summary>
	/// A command line that breaks an option's rules, such as a value missing after an option that needs one.
	/// </summary>
	public class OptionException : Exception {
		public OptionException(string message, string optionName) : base(message) {
			OptionName = optionName;
		}

		public string OptionName { get; }
	}
}
