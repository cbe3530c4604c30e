using System;
using Drarovex.Msi;

namespace Drarovex.Chainer
{
    // The installer messages whose records carry data: the record fields are read here, so that the record can be
    // closed as soon as the handlers have run. Record indexes count from the installer's field 1.

    /// <summary>
    /// An action starts: field 1 is its name, field 2 its description.
    /// </summary>
    public class MessageActionStartEventArgs : MessageEventArgs
    {
        internal MessageActionStartEventArgs(uint messageType, MSIRecord record) : base(messageType)
        {
            ActionDescription = record != null && record.Count > 1 ? record[1] ?? "" : "";
        }

        public string ActionDescription { get; }
    }

    /// <summary>
    /// Progress reset: field 2 is the total ticks, field 3 the direction (0 forward), field 4 whether the installer
    /// is still writing its script (1).
    /// </summary>
    public class MessageProgressResetEventArgs : MessageEventArgs
    {
        internal MessageProgressResetEventArgs(uint messageType, MSIRecord record) : base(messageType)
        {
            TotalTicks = Field(record, 1);
            IsForward = Field(record, 2) == 0;
            IsCreatingScript = Field(record, 3) == 1;
        }

        public int TotalTicks { get; }
        public bool IsForward { get; }
        public bool IsCreatingScript { get; }

        internal static int Field(MSIRecord record, int index)
        {
            return record.Count > index && int.TryParse(record[index], out var value) ? value : 0;
        }
    }

    /// <summary>
    /// Action progress: field 2 is the ticks for each ActionData message, field 3 whether to move on ActionData (1).
    /// </summary>
    public class MessageProgressActionEventArgs : MessageEventArgs
    {
        internal MessageProgressActionEventArgs(uint messageType, MSIRecord record) : base(messageType)
        {
            TicksPerActionData = MessageProgressResetEventArgs.Field(record, 1);
            IncrementOnActionData = MessageProgressResetEventArgs.Field(record, 2) == 1;
        }

        public int TicksPerActionData { get; }
        public bool IncrementOnActionData { get; }
    }

    /// <summary>
    /// Progress report: field 2 is the ticks moved.
    /// </summary>
    public class MessageProgressReportEventArgs : MessageEventArgs
    {
        internal MessageProgressReportEventArgs(uint messageType, MSIRecord record) : base(messageType)
        {
            TicksMoved = MessageProgressResetEventArgs.Field(record, 1);
        }

        public int TicksMoved { get; }
    }

    /// <summary>
    /// Progress addition: field 2 is the ticks added to the total.
    /// </summary>
    public class MessageProgressAdditionEventArgs : MessageEventArgs
    {
        internal MessageProgressAdditionEventArgs(uint messageType, MSIRecord record) : base(messageType)
        {
            ExtraTicks = MessageProgressResetEventArgs.Field(record, 1);
        }

        public int ExtraTicks { get; }
    }

    /// <summary>
    /// Common data 0: the language of the installer's messages.
    /// </summary>
    public class MessageLanguageEventArgs : MessageEventArgs
    {
        internal MessageLanguageEventArgs(uint messageType, MSIRecord record) : base(messageType)
        {
        }
    }

    /// <summary>
    /// Common data 2: whether the cancel button should show.
    /// </summary>
    public class MessageShowCancelEventArgs : MessageEventArgs
    {
        internal MessageShowCancelEventArgs(uint messageType, MSIRecord record) : base(messageType)
        {
        }
    }
}
