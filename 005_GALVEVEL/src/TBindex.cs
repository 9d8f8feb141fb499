namespace GALVEVEL
{
    /// <summary>
    /// Column indices of the main sentence list (MTMain.sectionsList): 0 original, 1 found
    /// glossary hints, 2 translation, 3 percentage, 4 section name, 5 paragraph, 6 id,
    /// 7 paragraph XML, 8 length, 9 status, 10 note.
    /// </summary>
    public enum TBindex
    {
        SectionNote = 10
    }
}
