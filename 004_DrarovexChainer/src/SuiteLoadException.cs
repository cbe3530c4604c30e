/*
 * An exception for suite loading failures. It sends its message, line number and any inner
 * exception message to telemetry, if telemetry exists, as soon as it is constructed.
 */
using System;
using System.Xml.XPath;
using System.Collections.Generic;

namespace Drarovex.Chainer
{
    class SuiteLoadException : Exception
    {
        protected int lineNumber = -1;

        internal SuiteLoadException(string message, XPathNavigator node) : base(message)
        {
            // Set before SendTelemetry so the reported line number is real; the inner-exception
            // constructor reports -1.
            lineNumber = NodeLine(node);
            SendTelemetry(message, null);
        }

        internal SuiteLoadException(string message, Exception inner) : base(message, inner)
        {
            SendTelemetry(message, inner);
        }

        private void SendTelemetry(string message, Exception? inner)
        {
            var dict = new Dictionary<string, string>
            {
                { "Message", message },
                { "LineNumber", lineNumber.ToString() }
            };
            if (inner != null)
            {
                dict.Add("InnerException", inner.Message);
            }
            Program.Telemetry?.TrackException(this, dict);
        }

        public override string Message
        {
            get
            {
                if (lineNumber != -1)
                {
                    return base.Message + string.Format(" Line {0}.", lineNumber);
                }
                else
                {
                    return base.Message;
                }
            }
        }

        static int NodeLine(XPathNavigator node)
        {
            // Navigators that carry no line information give -1, so Message stays unchanged.
            if (node is not System.Xml.IXmlLineInfo lineInfo)
            {
                return -1;
            }
            return lineInfo.LineNumber;
        }
    }
}
