/*
 * Holds the values gathered for the option being parsed. OptionSet.Parse clears it for each option
 * and adds at most one value.
 */
using System.Collections.Generic;

namespace NDesk.Options {
	/// <summary>
	/// The values collected for the option being parsed.
	/// </summary>
	public class OptionValueCollection {
		private readonly List<string> values = new List<string>();
		private readonly OptionContext context;

		internal OptionValueCollection(OptionContext context) {
			this.context = context;
		}

		public int Count => values.Count;

		/// <summary>
		/// Reading past the stored values throws an OptionException naming the option. This is how
		/// a value missing at the end of the command line surfaces when Option.Invoke reads index
		/// 0.
		/// </summary>
		public string this[int index] {
			get {
				if (index >= values.Count) {
					throw new OptionException(string.Format("Missing required value for option '{0}'.", context.OptionName), context.OptionName);
				}
				return values[index];
			}
		}

		public void Add(string value) {
			values.Add(value);
		}

		public void Clear() {
			values.Clear();
		}
	}
}
