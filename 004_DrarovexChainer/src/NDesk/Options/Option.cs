using System;
using System.Linq;

namespace NDesk.Options {
	/// <summary>
	/// One option of an OptionSet. The prototype lists its names separated by '|'; a trailing '=' on the
	/// prototype means the option takes a value, as in "task=" or "h|help|?".
	/// </summary>
	public class Option {
		private readonly Action<string> action;

		public Option(string prototype, string description, Action<string> action) {
			if (string.IsNullOrEmpty(prototype)) {
				throw new ArgumentException("An option needs at least one name.", nameof(prototype));
			}
			this.action = action ?? throw new ArgumentNullException(nameof(action));
			Prototype = prototype;
			Description = description;
			TakesValue = prototype.EndsWith("=");
			Names = prototype.TrimEnd('=').Split('|').Where(n => n.Length > 0).ToArray();
		}

		public string Prototype { get; }

		public string Description { get; }

		public string[] Names { get; }

		/// <summary>
		/// Whether the option must be followed by a value.
		/// </summary>
		public bool TakesValue { get; }

		/// <summary>
		/// Runs the option's action with the value collected in the context: for a switch, the name it was given by.
		/// </summary>
		public void Invoke(OptionContext context) {
			action(TakesValue ? context.OptionValues[0] : context.OptionName);
		}

		public override string ToString() {
			return Prototype;
		}
	}
}
