namespace GALVEVEL
{
    /// <summary>
    /// One glossary entry queued by UserSegments.AddSegmentSilent until
    /// UpdateImportedSegmentsToDataBase writes the queue.
    /// </summary>
    public class UserSegmentStructure
    {
        public string original;
        public string translation;
        public bool userCurrent;
        public bool IgnoreCase;
    }
}
