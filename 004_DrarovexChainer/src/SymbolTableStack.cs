/*
 * Keeps named data items in a stack of case-insensitive dictionary frames whose bottom frame,
 * given at construction, can never be popped. Lookups walk from the most recently pushed frame
 * down to the bottom and use the first frame holding the key, so inner frames shadow outer ones.
 * Assignments update the innermost frame that already holds the key, and otherwise add it to the
 * bottom frame. Frames can mark entries hidden so the text dump skips them.
 */
using System;

using System.Collections.Generic;
using System.Text;

using Drarovex.Chainer.Customisation;
using NLog;

namespace Drarovex.Chainer {
    public class SymbolTableStack : SymbolTable {
        // This is our stack of symbol tables.
        readonly SymbolTableFrame mainFrame;
        System.Collections.Generic.Stack<SymbolTableFrame> frames = new Stack<SymbolTableFrame>(2);

        const string REPORT_CANT_POP_MAIN_DATA = "There are no local symbol tables to remove.";
        const string REPORT_NO_KEY = "Data item '{0}' not found in symbol tables.";
        const string REPORT_TYPE_MISMATCH = "Datastore type mismatch: replacing item {0} of value '{1}' and type {2} with new value '{3}' of type {4}.";

        // NOTE publics

        public SymbolTableStack (SymbolTableFrame initialFrame) {
            // Assigned before pushing so PopFrame can recognise the bottom frame; a null initial
            // frame makes PushFrame throw.
            mainFrame = initialFrame;
            PushFrame (mainFrame);
        }

        public object this[string key] {
            get {
                if (key == null) {
                    throw new ArgumentNullException (nameof(key));
                }

                var frame = FindContainingFrame (key);
                if (frame == null) {
                    throw new KeyNotFoundException (string.Format (REPORT_NO_KEY, key));
                } else {
                    return frame[key];
                }
            }
            set {
                if (key == null) {
                    throw new ArgumentNullException (nameof(key));
                } else if (key == "") {
                    throw new KeyNotFoundException (string.Format (REPORT_NO_KEY, key));
                }

                var frame = FindContainingFrame (key);
                if (frame == null) {
                    // New names land in the bottom frame, not the top: with main {X=1} and a local
                    // frame {Y=2} pushed, setting Z=4 stores it in main, so Z survives PopFrame
                    // while Y does not.
                    mainFrame[key] = value;
                } else {
                    // We have a key with the same name as an existing (visible) data item.
                    object oldValue = frame[key];
                    // The check only logs a warning and the value is still replaced; for example,
                    // item n holding int 5 set to string "a" warns and then stores "a". A null on
                    // either side skips the check.
                    if (oldValue != null && value != null && oldValue.GetType () != value.GetType ()) {
                        Program.Logger.Log.Warn (string.Format (REPORT_TYPE_MISMATCH, key, oldValue, oldValue.GetType ().FullName, value, value.GetType ().FullName));
                    }

                    frame[key] = value;
                }
            }
        }

        public bool ContainsKey(string key) {
            if (key == null) {
                throw new ArgumentNullException (nameof(key));
            } else {
                return FindContainingFrame (key) != null;
            }
        }

        // NOTE internals

        internal void PushFrame (SymbolTableFrame frame) {
            if (frame == null) {
                throw new ArgumentNullException ("table");
            } else {
                frames.Push (frame);
            }
        }
        internal bool IsTopFrame (SymbolTableFrame frame) {
            return frames.Peek () == frame;
        }
        internal void PopFrame () {
            // The constructor pushes mainFrame first, so the stack is never empty here and the
            // bottom frame is never removed.
            if (frames.Peek () == mainFrame) {
                throw new InvalidOperationException (REPORT_CANT_POP_MAIN_DATA);
            } else {
                frames.Pop ();
            }
        }

        public override string ToString () {
            var sb = new StringBuilder ();
            sb.AppendLine (GetType ().FullName);

            // Frames are listed innermost first, so a name present in several frames appears once
            // per frame, including shadowed copies.
            foreach (var frame in frames) {
                foreach (var kv in frame) {
                    // Hidden entries are not listed.
                    if (!frame.IsHidden (kv.Key)) {
                        sb.AppendLine (kv.ToString ());
                    };
                }
            }
            // Trim drops the final line break left by AppendLine.
            return sb.ToString ().Trim ();
        }

        // NOTE privates

        SymbolTableFrame FindContainingFrame (string key) {
            // Stack enumeration runs from the last pushed frame down to mainFrame, which is why
            // the innermost frame holding the key wins.
            foreach (var frame in frames) {
                if (frame.ContainsKey (key)) {
                    return frame;
                }
            }
            return null;
        }
    }

    public class SymbolTableFrame : Dictionary<string, object>, SymbolTable {
        const string REPORT_NO_KEY = "Data item '{0}' not found in symbol table.";
        const string REPORT_BLANK_KEY = "Data item name cannot be blank.";

        // Hidden entries are written to the contained dictionary, but are not listed.

        readonly System.Collections.Generic.ICollection<string> hiddenItems = new List<string>();

        /// <summary>
        /// Keys match regardless of case under the current culture, so "Total" and "total" name one
        /// item.
        /// </summary>
        public SymbolTableFrame () : base (StringComparer.CurrentCultureIgnoreCase) { }

        internal bool IsHidden (string key) {
            if (key == null) {
                throw new ArgumentNullException (nameof (key));
            } else if (key == "") {
                throw new ArgumentException (REPORT_BLANK_KEY, nameof (key));
            } else if (!ContainsKey (key)) {
                throw new KeyNotFoundException (String.Format (REPORT_NO_KEY, key));
            } else {
                // hiddenItems is a plain list, so this lookup uses ordinal, case-sensitive
                // equality even though the dictionary key matched ignoring case.
                return hiddenItems.Contains (key);
            }
        }

        internal void Hide (string key) {
            if (key == null) {
                throw new ArgumentNullException (nameof (key));
            } else if (key == "") {
                throw new ArgumentException (REPORT_BLANK_KEY, nameof (key));
            } else if (!ContainsKey (key)) {
                throw new KeyNotFoundException (String.Format (REPORT_NO_KEY, key));
            } else {
                // Checking first keeps each key in the list at most once when Hide is called
                // repeatedly.
                if (!IsHidden (key)) {
                    hiddenItems.Add (key);
                }
            }
        }
    }
}
