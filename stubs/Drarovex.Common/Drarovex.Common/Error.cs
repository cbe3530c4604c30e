// Stand-in for the common library's Error: the text, number, state and location of a failure.
using System;

namespace Drarovex.Common
{
    public class Error : IFormattable
    {
        internal static readonly Error None = new Error();

        private Error()
        {
            IsEmpty = true;
        }

        public Error(string text)
        {
            Text = text ?? "";
        }

        public Error(int number, string text) : this(text)
        {
            Number = number;
        }

        public Error(Exception exception) : this(exception?.Message)
        {
            State = exception?.GetType().FullName;
            Location = exception?.TargetSite?.ToString();
            if (exception is System.ComponentModel.Win32Exception win32) Number = win32.NativeErrorCode;
        }

        public bool IsEmpty { get; }

        public string Text { get; }

        public int? Number { get; }

        public string State { get; }

        public string Location { get; }

        /// <summary>"S" gives the text alone; any other format adds the number.</summary>
        public string ToString(string format, IFormatProvider formatProvider) =>
            format == "S" || !Number.HasValue ? Text ?? "" : $"Error {Number}: {Text}";

        public override string ToString() => ToString(null, null);
    }
}
