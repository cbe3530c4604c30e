namespace NDesk.Options {
	/// <summary>
	/// Holds the state of the option currently being parsed.
	/// </summary>
	public class OptionContext {
		/// <summary>
		/// Initializes a new instance of the OptionContext class for the given option set.
		/// </summary>
		public OptionContext(OptionSet set) {
			this.OptionSet = set;
			// The value collection receives this context and is bound to it. The owning OptionSet
			// is set once here and cannot change afterwards.
			this.OptionValues = new OptionValueCollection(this);
		}

		/// <summary>
		/// Gets or sets the option being parsed.
		/// </summary>
		public Option Option { get; set; }

		/// <summary>
		/// Gets or sets the name under which the option was given.
		/// </summary>
		public string OptionName { get; set; }

		/// <summary>
		/// Gets or sets the index of the option among the arguments.
		/// </summary>
		public int OptionIndex { get; set; }

		/// <summary>
		/// Gets the option set the option belongs to.
		/// </summary>
		public OptionSet OptionSet { get; }

		/// <summary>
		/// Gets the values collected for the option.
		/// </summary>
		public OptionValueCollection OptionValues { get; }
	}
}
