namespace DorneRix.Provider.API.Batching
{
    /// <summary>A unit sent in a window: its index in the caller's list and the id it was sent under.</summary>
    public class BatchWindowItem
    {
        public BatchWindowItem(int unitIndex, string id)
        {
            UnitIndex = unitIndex;
            Id = id;
        }

        public int UnitIndex { get; }

        public string Id { get; }

        /// <summary>The accepted translation (set on the items of <see cref="BatchWindowResult.Accepted"/>).</summary>
        public string Translation { get; internal set; }

        /// <summary>The source the unit was sent with (set on accepted items).</summary>
        public string SourceXml { get; internal set; }
    }
}
