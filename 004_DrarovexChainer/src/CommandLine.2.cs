using System;
using System.Collections.Generic;
using Drarovex.Chainer;
using NDesk.Options;
using System.Text;
using System.Collections.ObjectModel;
using System.IO;
using Drarovex.Common;
using System.Linq;
namespace Drarovex.Chainer {
	/// <summary>
	/// Base class to read arguments from command line arguments or TextReader passed.
	/// </summary>
	public abstract class ArgumentReader {
		/// <summary>
		/// Gets the error message.
		/// if set one or more options cann't be read succesfuly.
		/// </summary>
		public string ErrorMessage {
			get { return this.ErrorText; }
		}
		/// <summary>
		/// Gets value indicating whether the parser found -h or -help current command line options.
		/// </summary>
		/// <remarks>
		/// This is handled specially and if true will case the parser to show the help message.
		/// </remarks>
		public bool HelpRequested {
			get { return this.WantHelp; }
		}
		/// <summary>
		/// Gets the name of program
		/// </summary>
		public string ProgramName {
			// Only the file name of the executable path in element 0 is kept, with no folder or
			// extension.
			get { return System.IO.Path.GetFileNameWithoutExtension(Environment.GetCommandLineArgs()[0]); }
		}
		/// <summary>
		/// Gets list of space prepared arguments
		/// </summary>
		public ReadOnlyCollection<string> Arguments {
			// Wraps the live list instead of copying it, so results of a later Read show through.
			get { return new ReadOnlyCollection<string>(this.ArgumentList); }
		}
		/// <summary>
		/// Gets dictionary of options
		/// </summary>
		public ReadOnlyDictionary<string, string> Options {
			get { return new ReadOnlyDictionary<string, string>(this.OptionMap); }
		}
		///<summary>
		/// Gets help message ready to render
		///</summary>
		public abstract string HelpMessage { get; }

		/// <summary>
		/// Reads the command line arguments
		/// </summary>
		public abstract void Read();

		/// <summary>
		/// return to string presentation of reader's output
		/// </summary>
		public override string ToString() {			
			StringBuilder sb = new StringBuilder();
			sb.AppendLine( GetType().FullName );
			sb.AppendFormat("Help switch present: {0}\r\n", this.WantHelp);
			sb.AppendFormat("Error text: {0}\r\n", this.ErrorText);
			sb.AppendLine("Options:");
			foreach ( var keyv in OptionMap ) {
				sb.AppendFormat("  {0}\r\n", keyv);
			}
			sb.AppendLine("Arguments:");
			foreach ( var arg in ArgumentList ) {
				sb.AppendFormat("  {0}\r\n", arg);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Protected property to implement in derived classes.
		/// </summary>
		protected abstract OptionSet OptionSet { get; }
		/// <summary>
		/// Boolean property to indicate whether the parser found -help in command line or not.
		/// </summary>
		protected bool WantHelp { get; set; }
		/// <summary>
		/// Error text after reading command line argument.
		/// </summary>
		protected string ErrorText { get; set; }
		/// <summary>
		/// Dictionary for storing options in reader. Provide more strongly type par descendant.
		/// </summary>
		protected IDictionary<string, string> OptionMap { get; set; } = new Dictionary<string, string>();
		/// <summary>
		/// Internal IList of parsed arguments.
		/// </summary>
		protected IList<string> ArgumentList { get; set; } = new List<string>();
		/// <summary>
		/// Initializes a new instance of the ArgumentReader class.
		/// </summary>
		protected ArgumentReader() {
		}

	}
	public class GenericCommandLineReader : ArgumentReader {
		protected override OptionSet OptionSet {
			get {
				// Built again on each access. All three aliases write to the single key help,
				// whichever one was used.
				return new NDesk.Options.OptionSet()
				  {
					{ "h|help|?",
					  "Help information", v => OptionMap["help"] = v }
				  };
			}
		}

		public override string HelpMessage {
			get {
				return "[help mesage for genericcommandlinereader]";
			}
		}

		public override void Read() {
			// Element 0 here is the executable path; the shared overload removes it once parsing
			// is done.
			Read(Environment.GetCommandLineArgs());
		}

		public void Read(TextReader reader) {
			string commandLine = reader.ReadToEnd();
			IList<string> args = new WordSplitter().Split(commandLine);

			// remove unnecessary quotation marks from argument values - the command line only allows one token before
			// the option switches (i.e. switches that begin with a - or a /) are encountered. 
			// Where this happens e.g. in the bat file template used to run Chainer from RC there are quotes wrapping argument
			// values regardless of whether they are needed or not - all other quotation marks will be treated as part of the value
			// and aren't removed. After Quotes are removed the arugment is quoted when it goes into the process tree in any case
			// because spaces are automatically added.
			for ( int i = 0; i < args.Count; i++ ) {
				string arg = args[i]; // e.g. "TodoDataForceUpdate="false""
				int openQuoteIdx = arg.IndexOf("=") + 1; // e.g. 19
				if ( openQuoteIdx >= 0 && arg.Length > openQuoteIdx && arg[openQuoteIdx] == '"' && arg.EndsWith("\"") ) {
					arg = arg.Remove(openQuoteIdx, 1); // removes the open quote mark
					arg = arg.Remove(arg.Length - 1);  // removes the close quote mark - the last character in the string
					args.RemoveAt(i);
					args.Insert(i, arg);
				}
			}

			// Gives text input the same leading element as process input, because parsing always
			// removes element 0.
			args.Insert(0, this.ProgramName);
			Read(args);
		}

		private void Read(IList<string> args) {
			try {
				ArgumentList = OptionSet.Parse( args);
				// The unconsumed tokens still start with the program name; it is removed so
				// Arguments holds only real arguments.
				ArgumentList.RemoveAt(0);
			}
			catch (OptionException e) {
				// The exception is not rethrown; callers must check ErrorMessage, and ArgumentList
				// keeps its previous contents.
				ErrorText = e.Message;
			}
			// Checked outside the try, so help is still detected when a later option fails to
			// parse.
			if (OptionMap.ContainsKey("h") || OptionMap.ContainsKey("help") || OptionMap.ContainsKey("?")) {
				this.WantHelp = true;
			}
		}
	}
}
