namespace GALVEVEL
{
    /// <summary>
    /// A subject theme as a tree node of the repository settings holds it: one row of
    /// ThemeDataSet.ThemeTable. MID is the parent's ID, 0 for a root theme; a sub-theme's Code is
    /// its parent's Code, a dot and its own part.
    /// </summary>
    public class ThemeItem
    {
        public int ID;
        public int MID;
        public string Code;
        public string Description;
    }
}
