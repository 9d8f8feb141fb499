using java.util.zip;

namespace CsZip
{
    public class ZipUtils
    {
        /// <summary>
        /// Writes every entry the filter accepts to targetDir + the entry's name, so the entry's
        /// folders are kept below targetDir (which ends with a separator). Folder entries only
        /// create their folder.
        /// </summary>
        public static void ExtractZipFile(ZipFile file, string targetDir, FilterEntryMethod filter)
        {
            foreach (ZipEntry entry in new EnumerationAdapter(delegate { return file.entries(); }))
            {
                if (!filter(entry))
                {
                    continue;
                }

                string path = targetDir + entry.getName();
                if (entry.isDirectory())
                {
                    System.IO.Directory.CreateDirectory(path);
                    continue;
                }
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));

                java.io.InputStream fis = file.getInputStream(entry);
                java.io.FileOutputStream fos = new java.io.FileOutputStream(path);
                sbyte[] buf = new sbyte[1024];
                int len;
                while ((len = fis.read(buf)) >= 0)
                {
                    fos.write(buf, 0, len);
                }
                fos.close();
                fis.close();
            }
        }
    }
}
