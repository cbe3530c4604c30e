/*
 * Event arguments that carry display text, taken either from a whole installer record or from a
 * string given directly. Both constructors reject null.
 */
using System;
using Drarovex.Msi;

namespace Drarovex.Chainer
{
    /// <summary>
    /// Standard event arg class for the installer messages that carry text strings. 
    /// </summary>
    public class MessageStringEventArgs : MessageEventArgs
    {
        public string DisplayString { get; }
        internal MessageStringEventArgs(uint messageType, MSIRecord record)
            : base(messageType)
        {
            if (record == null)
            {
                throw new ArgumentNullException(nameof(record));
            }
            // The record is formatted here because UIHandler disposes it as soon as the event
            // returns.
            this.DisplayString = record.Format();
        }
        internal MessageStringEventArgs(uint messageType, string recordString)
            : base(messageType)
        {
            if (recordString == null)
            {
                throw new ArgumentNullException(nameof(recordString));
            }
            this.DisplayString = recordString;
        }
    }
}
