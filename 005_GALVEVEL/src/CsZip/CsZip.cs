/*
 * Declares two delegate types over Java zip classes: an enumeration supplier and a ZipEntry
 * predicate.
 */
namespace CsZip
{
    public delegate java.util.Enumeration EnumerationMethod();

    public delegate bool FilterEntryMethod(java.util.zip.ZipEntry e);
}
