using System;
using System.Windows.Forms;

namespace Drarovex.Chainer
{
    /// <summary>
    /// Standard event arg class  for the installer messages. 
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// A plain, safe control return value that will  produce
        /// normal installer behaviour.
        /// </summary>
        public const int Unhandled = 0;
        private readonly MessageBoxButtons messageButtons;
        private readonly MessageBoxIcon messageIcon;
        private readonly MessageBoxDefaultButton messageDefaultButton;
        /// <summary>
        /// Defaults to OK so a subscriber that leaves it unset still answers positively.
        /// </summary>
        private int messageReturnValue = unchecked((int)DialogResult.OK);
        /// <summary>
        /// The low bits of the message type use the message box layout: buttons in bits 0–3, icon
        /// in bits 4–7, default button in bits 8–11. For example, 0x01000031 gives OKCancel,
        /// Exclamation, Button1.
        /// </summary>
        private const uint MB_TYPEMASK = 0x0000000F;
        private const uint MB_ICONMASK = 0x000000F0;
        private const uint MB_DEFMASK = 0x00000F00;

        internal MessageEventArgs(uint messageType)
        {
            // The masked values map directly onto the WinForms enums, which share the native
            // numeric values.
            messageButtons = (MessageBoxButtons)(MB_TYPEMASK & messageType);
            messageIcon = (MessageBoxIcon)(MB_ICONMASK & messageType);
            messageDefaultButton = (MessageBoxDefaultButton)(MB_DEFMASK & messageType);
        }

        /// <summary>
        /// Set this to the result that should be returned from the MSI interop.
        /// The installer interface may modify the allowed return ranges
        /// during some operations, and callers should take this into account.
        /// See this installer toolkit's documentation, with reference to the 
        /// Microsoft SDK documentation as required.
        /// </summary>
        public int ReturnValue
        {
            get { return messageReturnValue; }
            set { messageReturnValue = value; }
        }
        /// <summary>
        /// Indicates the set of buttons that are appropriate for this UI's message.
        /// </summary>
        public MessageBoxButtons Buttons
        {
            get { return this.messageButtons; }
        }
        /// <summary>
        /// Indicates an icon that is appropriate for this UI's message.
        /// </summary>
        public MessageBoxIcon Icon
        {
            get { return this.messageIcon; }
        }
        /// <summary>
        /// Indicates a default button that is appropriate for this UI's message.
        /// </summary>
        public MessageBoxDefaultButton DefaultButton
        {
            get { return this.messageDefaultButton; }
        }
    }
}
