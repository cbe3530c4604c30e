/*
 * Receives installer UI messages through a callback and turns each one into a typed event, so
 * callers can draw their own UI in a window they own. Attach saves the current owner window, makes
 * the given window the owner, turns off the built-in UI and installs the callback; Detach puts all
 * of that back. In between, UIHandler splits each message type into its top-byte kind and its low
 * flag bits, wraps the record, raises the matching event and returns the value the subscribers
 * set. Cancel only sets a flag, which the next callback answers with Cancel.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

namespace Drarovex.Chainer
{
    /// <summary>
    /// This class connects to the external UI and handles the UI
    /// ensuring that the caller can build their own UI and place it
    /// in the controlled area of the window.
    /// </summary>
    public class ExternalUIHandler
    {
        /// <summary>
        /// A single delegate instance, made in the constructor, is kept for the object's lifetime
        /// and is the one installed by every Attach.
        /// </summary>
        private readonly Drarovex.Msi.API.InstallUIRecordHandler UIHandlerDelegate;
        /// <summary>
        /// The top byte of a message type holds its kind and the lower bits hold message box flags.
        /// Example: 0x02000031 masked gives 0x02000000, which is Warning, while 0x31 is left for
        /// the button and icon fields of MessageEventArgs.
        /// </summary>
        private const uint MessageMask = unchecked((uint)0xFF000000);
        /// <summary>
        /// The owner window that was in place before Attach; Detach puts it back.
        /// </summary>
        private IntPtr previousParentWindow = IntPtr.Zero;
        /// <summary>
        /// True until the first recognised message after an Attach, which calls SetUIBasic(true)
        /// once.
        /// </summary>
        private bool isFirstTime = true;
        /// <summary>
        /// Set by a Progress reset record. Until then, action, report and addition records are
        /// answered as unhandled and raise no events.
        /// </summary>
        private bool progressInitialised;
        /// <summary>
        /// Once set, every callback returns Cancel until the next Attach clears it.
        /// </summary>
        private bool cancelled;
        /// <summary>
        /// Guards Detach so that it restores state only after an Attach, and only once.
        /// </summary>
        private bool attached;

        /// <summary>
        /// Numbered from Ok = 1 upward, matching the Windows dialog result IDs, so Cancel is 2 and
        /// Help is 9. UIHandler returns Cancel cast to int.
        /// </summary>
        public enum CommandID
        {
            Ok = 1,
            Cancel,
            Abort,
            Retry,
            Ignore,
            Yes,
            No,
            Close,
            Help
        }

        /// <summary>
        /// Each kind sits in the top byte, so a value here equals a message type with its low flag
        /// bits masked off. A masked value that is not listed, such as 0x0F000000, is answered as
        /// unhandled.
        /// </summary>
        private enum InstallMessage : uint
        {
            FatalExit = 0x00000000U, // fatal exit, immediate exit
            Error = 0x01000000U, // error
            Warning = 0x02000000U, // nonfatal warning
            User = 0x03000000U, // user's request
            Info = 0x04000000U, // informative message for log
            FilesInUse = 0x05000000U, // warning for files in use.
            ResolveSource = 0x06000000U, // request user to resolve missing source file
            OutOfDiskSpace = 0x07000000U, // insufficient disk space
            ActionStart = 0x08000000U, // start of an install action
            ActionData = 0x09000000U, // records detailed progress messages
            Progress = 0x0A000000U, // progress gauge and data message
            CommonData = 0x0B000000U, // client properties
            Initialize = 0x0C000000U, // start of installation
            Terminate = 0x0D000000U, // end of installation
            ShowDialog = 0x0E000000U, // show wizard dialog box
            RMFilesInUse = 0x19000000U // Files in use dialog from Restart Manager
        }
        public ExternalUIHandler()
        {
            Trace.WriteLine("ExternalUIHandler.ExternalUIHandler");
            UIHandlerDelegate = UIHandler;
        }
        /// <summary>
        /// The previous owner is read before it is replaced, so Detach can restore it. The flags
        /// are reset last, so a handler that is reused starts each install with no progress, no
        /// cancel and the basic-UI switch still pending. A null owner throws before anything
        /// changes.
        /// </summary>
        public void Attach(IWin32Window owner)
        {
            Trace.WriteLine("In ExternalUIHandler.Attach");
            if (owner == null)
            {
                throw new ArgumentNullException(nameof(owner));
            }
            previousParentWindow = InternalUI.OwnerWindow;
            InternalUI.OwnerWindow = owner.Handle;
            InternalUI.EndDialogShown = false;
            InternalUI.DisableUI(true);
            InternalUI.InstallUIHandler(UIHandlerDelegate);
            isFirstTime = true;
            progressInitialised = false;
            cancelled = false;
            attached = true;
            Trace.WriteLine("Out ExternalUIHandler.Attach");
        }
        public void Detach()
        {
            Trace.WriteLine("In ExternalUIHandler.Detach");
            // Restoration happens whenever Attach has been called, whether or not any
            // message has been handled since.
            if (attached == true)
            {
                // The handler and UI level are restored before the owner window, the reverse of
                // Attach. The cancelled and progressInitialised flags keep their values until the
                // next Attach.
                InternalUI.RestoreUIHandler();
                InternalUI.RestoreDefaultUI();
                InternalUI.OwnerWindow = previousParentWindow;
                isFirstTime = true;
                attached = false;
            }
            Trace.WriteLine("Out ExternalUIHandler.Detach");
        }

        /// <summary>
        /// Nothing is stopped here; the installer sees Cancel only as the answer to its next
        /// message.
        /// </summary>
        public void Cancel()
        {
            cancelled = true;
        }

        // The "en-masse" event wrapper approach followed from
        // https://docs.microsoft.com/en-us/dotnet/standard/events/how-to-publish-events-that-conform-to-net-framework-guidelines
        public event EventHandler<MessageEventArgs> Initialise;
        public event EventHandler<MessageEventArgs> Terminate;
        public event EventHandler<MessageEventArgs> ResolveSource;
        public event EventHandler<MessageStringEventArgs> ShowDialog;
        public event EventHandler<MessageActionStartEventArgs> ActionStart;
        public event EventHandler<MessageStringEventArgs> ActionData;
        // Used when the installer service needs to reset the Progress Gauge or record the type of the upcoming data
        // E.g. Forward or Backwards.
        public event EventHandler<MessageProgressResetEventArgs> ProgressReset;
        /// <summary>
        /// Raised for Progress records whose field 0 is "1", and only after a reset has been seen.
        /// </summary>
        public event EventHandler<MessageProgressActionEventArgs> ProgressAction;
        /// <summary>
        /// Raised for Progress records whose field 0 is "2", and only after a reset.
        /// </summary>
        public event EventHandler<MessageProgressReportEventArgs> ProgressReport;
        /// <summary>
        /// Raised for Progress records whose field 0 is "3", and only after a reset.
        /// </summary>
        public event EventHandler<MessageProgressAdditionEventArgs> ProgressAddition;
        /// <summary>
        /// Raised for CommonData records whose field 0 is "1"; the text is taken from field 1.
        /// </summary>
        public event EventHandler<MessageStringEventArgs> CaptionChange;
        /// <summary>
        /// Raised for CommonData records whose field 0 is "0".
        /// </summary>
        public event EventHandler<MessageLanguageEventArgs> LanguageChange;
        /// <summary>
        /// Raised for CommonData records whose field 0 is "2".
        /// </summary>
        public event EventHandler<MessageShowCancelEventArgs> ShowCancel;
        public event EventHandler<MessageEventArgs> FilesInUse;
        // RM = Restart Manager.
        public event EventHandler<MessageEventArgs> RMFilesInUse;
        public event EventHandler<MessageStringEventArgs> User;
        public event EventHandler<MessageStringEventArgs> Warning;
        public event EventHandler<MessageStringEventArgs> Error;
        public event EventHandler<MessageStringEventArgs> FatalExit;
        public event EventHandler<MessageStringEventArgs> OutOfDiskSpace;
        public event EventHandler<MessageStringEventArgs> Info;

        /// <summary>
        /// Runs for each installer message, with its checks in a fixed order. A pending cancel wins
        /// over everything, even unknown kinds. Next, an unknown kind returns Unhandled (0) without
        /// touching the first-time switch. Only then is the message dispatched. Example: type
        /// 0x0A000000 with field 0 "2", arriving before any reset, returns 0 without raising
        /// ProgressReport.
        /// </summary>
        private int UIHandler(IntPtr context, uint messageType, IntPtr recordHandle)
        {
            if (cancelled == true)
            {
                return (int)CommandID.Cancel;
            }
            // The enum's underlying type is uint, so the masked uint value can be passed to
            // Enum.IsDefined directly.
            if (Enum.IsDefined(typeof(InstallMessage), (MessageMask & messageType)) == false)
            {
                return MessageEventArgs.Unhandled;
            }
            // We have already determined that ((MessageMask & messageType) is defined in the enum ...
            // ... so now we can turn what was just and int into an enum constant
            InstallMessage theMessage = (InstallMessage)(MessageMask & messageType);
            // Runs only for a recognised kind, and only once per Attach.
            if (isFirstTime == true)
            {
                InternalUI.SetUIBasic(true);
                isFirstTime = false;
            }
            int processingResult;

            // The actual UI work is done by event handlers, which we call first on
            // reception of a message from the installer service, and return nonzero
            // only if at least one handler decides to return an actionable response.
            Msi.MSIRecord record = null;
            // A zero handle leaves record null. A using block on null disposes nothing, and the
            // Progress case checks for null before it reads any field.
            if (recordHandle != IntPtr.Zero)
            {
                record = new Msi.MSIRecord(new Msi.API.MSIHandle(recordHandle, false));
            }
            // The record is disposed when the switch ends, so event arguments must take what they
            // need from it while they are built or while the handler runs. MessageStringEventArgs
            // does this by formatting the record at once.
            using (record)
            {
                switch (theMessage)
                {
                    case InstallMessage.Initialize:
                        processingResult = CallMessageHandler<MessageEventArgs>(Initialise,
                            new MessageEventArgs(messageType));
                        break;
                    case InstallMessage.ActionStart:
                        processingResult = CallMessageHandler<MessageActionStartEventArgs>(ActionStart,
                            new MessageActionStartEventArgs(messageType, record));
                        break;
                    case InstallMessage.ActionData:
                        processingResult = CallMessageHandler<MessageStringEventArgs>(ActionData,
                            new MessageStringEventArgs(messageType, record));
                        break;
                    case InstallMessage.Progress:
                        // A Progress message without fields has no subtype to read, so it is
                        // answered as unhandled.
                        if (record == null || record.Count == 0)
                        {
                            // No data, nothing to track.
                            processingResult = MessageEventArgs.Unhandled;
                            break;
                        }
                        // Field 0 selects the progress subtype: "0" is reset, "1" is action, "2"
                        // is report and "3" is addition. Any other value is answered as unhandled.
                        switch (record[0])
                        {
                            case "0":
                                // The flag is set before ProgressReset is raised, so later
                                // subtypes are passed on even when nobody subscribed to the reset
                                // or its handler skipped it.
                                progressInitialised = true;
                                processingResult = CallMessageHandler<MessageProgressResetEventArgs>(ProgressReset,
                                    new MessageProgressResetEventArgs(messageType, record));
                                break;
                            case "1":
                                if (progressInitialised == false)
                                {
                                    // An non-initialised client increments progress.
                                    processingResult = MessageEventArgs.Unhandled;
                                    break;
                                }
                                processingResult = CallMessageHandler<MessageProgressActionEventArgs>(ProgressAction,
                                    new MessageProgressActionEventArgs(messageType, record));
                                break;
                            case "2":
                                if (progressInitialised == false)
                                {
                                    // An non-initialised client increments progress.
                                    processingResult = MessageEventArgs.Unhandled;
                                    break;
                                }
                                processingResult = CallMessageHandler<MessageProgressReportEventArgs>(ProgressReport,
                                    new MessageProgressReportEventArgs(messageType, record));
                                break;
                            case "3":
                                if (progressInitialised == false)
                                {
                                    // An non-initialised client increments progress.
                                    processingResult = MessageEventArgs.Unhandled;
                                    break;
                                }
                                processingResult = CallMessageHandler<MessageProgressAdditionEventArgs>(ProgressAddition,
                                    new MessageProgressAdditionEventArgs(messageType, record));
                                break;
                            default:
                                // Nothing required to track the progress section.
                                processingResult = MessageEventArgs.Unhandled;
                                break;
                        }
                        break;
                    case InstallMessage.CommonData:
                        // Field 0 selects the CommonData subtype: "0" is language, "1" is caption
                        // and "2" is the cancel button. Other values are answered as unhandled.
                        switch (record[0])
                        {
                            case "0":
                                processingResult = CallMessageHandler<MessageLanguageEventArgs>(LanguageChange,
                                    new MessageLanguageEventArgs(messageType, record));
                                break;
                            case "1":
                                processingResult = CallMessageHandler<MessageStringEventArgs>(CaptionChange,
                                    new MessageStringEventArgs(messageType, record[1]));
                                break;
                            case "2":
                                processingResult = CallMessageHandler<MessageShowCancelEventArgs>(ShowCancel,
                                    new MessageShowCancelEventArgs(messageType, record));
                                break;
                            default:
                                // Nothing
                                processingResult = MessageEventArgs.Unhandled;
                                break;
                        }
                        break;
                    // The files-in-use message, its Restart Manager form and source resolution
                    // pass only the type flags; the record's contents are not handed to
                    // subscribers.
                    case InstallMessage.FilesInUse:
                        processingResult = CallMessageHandler<MessageEventArgs>(FilesInUse,
                            new MessageEventArgs(messageType));
                        break;
                    case InstallMessage.RMFilesInUse:
                        processingResult = CallMessageHandler<MessageEventArgs>(RMFilesInUse,
                            new MessageEventArgs(messageType));
                        break;
                    case InstallMessage.User:
                        processingResult = CallMessageHandler<MessageStringEventArgs>(User,
                            new MessageStringEventArgs(messageType, record));
                        break;
                    case InstallMessage.Warning:
                        processingResult = CallMessageHandler<MessageStringEventArgs>(Warning,
                            new MessageStringEventArgs(messageType, record));
                        break;
                    case InstallMessage.Error:
                        processingResult = CallMessageHandler<MessageStringEventArgs>(Error,
                            new MessageStringEventArgs(messageType, record));
                        break;
                    case InstallMessage.FatalExit:
                        processingResult = CallMessageHandler<MessageStringEventArgs>(FatalExit,
                            new MessageStringEventArgs(messageType, record));
                        break;
                    case InstallMessage.OutOfDiskSpace:
                        processingResult = CallMessageHandler<MessageStringEventArgs>(OutOfDiskSpace,
                            new MessageStringEventArgs(messageType, record));
                        break;
                    case InstallMessage.Info:
                        processingResult = CallMessageHandler<MessageStringEventArgs>(Info,
                            new MessageStringEventArgs(messageType, record));
                        break;
                    case InstallMessage.ResolveSource:
                        processingResult = CallMessageHandler<MessageEventArgs>(ResolveSource,
                            new MessageEventArgs(messageType));
                        break;
                    case InstallMessage.ShowDialog:
                        processingResult = CallMessageHandler<MessageStringEventArgs>(ShowDialog,
                            new MessageStringEventArgs(messageType, record));
                        break;
                    case InstallMessage.Terminate:
                        {
                            processingResult = CallMessageHandler<MessageEventArgs>(Terminate,
                                new MessageEventArgs(messageType));
                        }
                        break;
                    default:
                        {
                            // Nothing
                            processingResult = MessageEventArgs.Unhandled;
                        }
                        break;
                }
            }
            // This value goes back to the installer as its answer to the message.
            return processingResult;
        }
        /// <summary>
        /// With no subscribers it returns Unhandled (0). Otherwise every subscriber gets the same
        /// arguments, so the last one to set ReturnValue decides the answer. A subscriber that
        /// leaves it alone yields 1, the DialogResult.OK default in MessageEventArgs. Example:
        /// MSIUI's empty ShowDialog handler makes ShowDialog answer 1, while Info, which has no
        /// subscriber, answers 0.
        /// </summary>
        private int CallMessageHandler<T>(EventHandler<T> handler,
            T messageArgs)
            where T : MessageEventArgs
        {
            if (handler == null)
            {
                return MessageEventArgs.Unhandled;
            }
            handler(this, messageArgs);
            return messageArgs.ReturnValue;
        }
        /// <summary>
        /// Lists the flag states and whether an owner window was saved, followed by the internal
        /// UI's own text. Trim drops the final line break.
        /// </summary>
        public override string ToString()
        {
            StringBuilder resultString = new StringBuilder();
            resultString.AppendLine(this.GetType().FullName);
            resultString.AppendFormat("First UI message ? {0}, Cancelled ? {1}, " +
                "Progress bar initialised ? {2}, Has previous parent window {3}.\r\n",
                isFirstTime, cancelled, progressInitialised,
                previousParentWindow == IntPtr.Zero ? "no" : "yes");
            resultString.AppendLine(InternalUI.ToString());
            return resultString.ToString().Trim();
        }
    }
}
