using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace NDesk.Options {
	/// <summary>
	/// The options a program knows. Parse runs the action of each option found, in command-line order, and
	/// returns the arguments that are not options.
	/// </summary>
	public class OptionSet : IEnumerable<Option> {
		private readonly List<Option> options = new List<Option>();

		public void Add(string prototype, string description, Action<string> action) {
			options.Add(new Option(prototype, description, action));
		}

		/// <summary>
		/// An option is written -name, --name or /name, its value in the next argument or after '=' or ':'.
		/// Names compare ignoring case; arguments that name no option are returned unchanged.
		/// </summary>
		/// <exception cref="OptionException">If an option that needs a value has none.</exception>
		public List<string> Parse(IEnumerable<string> arguments) {
			var unprocessed = new List<string>();
			var context = new OptionContext(this);
			var list = arguments.ToList();
			for (var i = 0; i < list.Count; i++) {
				var argument = list[i];
				var name = argument.TrimStart('-', '/');
				string inlineValue = null;
				var separator = name.IndexOfAny(new[] { '=', ':' });
				if (separator > 0) {
					inlineValue = name.Substring(separator + 1);
					name = name.Substring(0, separator);
				}
				var option = name.Length < argument.Length ? Find(name) : null;
				if (option == null || (inlineValue != null && !option.TakesValue)) {
					unprocessed.Add(argument);
					continue;
				}
				context.Option = option;
				context.OptionName = argument.Substring(0, argument.Length - argument.TrimStart('-', '/').Length) + name;
				context.OptionIndex = i;
				context.OptionValues.Clear();
				if (option.TakesValue) {
					if (inlineValue != null) {
						context.OptionValues.Add(inlineValue);
					}
					else if (i + 1 < list.Count) {
						context.OptionValues.Add(list[++i]);
					}
				}
				option.Invoke(context);
			}
			return unprocessed;
		}

		/// <summary>
		/// Writes one line for each option: its names and its description.
		/// </summary>
		public void WriteOptionDescriptions(TextWriter writer) {
			foreach (var option in options) {
				var names = string.Join(", ", option.Names.Select(n => "-" + n + (option.TakesValue ? " <value>" : "")));
				writer.WriteLine("  {0,-28} {1}", names, option.Description);
			}
		}

		public IEnumerator<Option> GetEnumerator() {
			return options.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}

		private Option Find(string name) {
			return options.FirstOrDefault(o => o.Names.Any(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase)));
		}
	}
}
