/*
 * Static helpers for an add-in. They load text and images from an assembly's embedded resources,
 * convert images into the IPictureDisp form that COM callers take, split text into lines, unpack
 * two 16-bit language ids from one int and copy streams. Resource lookups list the manifest names
 * and take the first name ending with the requested name. The picture path runs GetPictureDisp,
 * then GetResourceBitmap, then Convert, then ImageConverter.
 */
using System.CodeDom.Compiler;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

using Bitmap = System.Drawing.Bitmap;
using Icon = System.Drawing.Icon;

namespace JalmeRa.BaseAddin
{
    public static class Utils
    {
        /// <summary>
        /// класс, макрос для конвертирования System.Drawing.Image в IPictureDisp
        /// </summary>
        internal class ImageConverter : AxHost
        {
            /// <summary>
            /// The AxHost subclass exists only so its static method can reach the protected
            /// GetIPictureDispFromPicture; the private constructor passes no class id, and no
            /// instance is ever made.
            /// </summary>
            private ImageConverter() : base(null) { }

            internal static stdole.IPictureDisp Convert(System.Drawing.Image image)
            {
                return (stdole.IPictureDisp)GetIPictureDispFromPicture(image);
            }
        }

        #region Методы чтения ресурсных файлов в tr

        public static string GetResourceText(string resourceName, Assembly asm)
        {
            string[] resNames = asm.GetManifestResourceNames();
            // The match is by suffix, so "logo.png" also matches a resource named
            // "App.Res.logo.png". The first such name in manifest order wins. If nothing matches,
            // the result is null.
            foreach (string sTmp in resNames)
            {
                if (sTmp.EndsWith(resourceName))
                {
                    StreamReader sr = new StreamReader(asm.GetManifestResourceStream(sTmp));
                    if (sr != null)
                    {
                        return sr.ReadToEnd();
                    }
                }
            }
            return null;
        }

        //Returns a string resource.
        public static string GetResourceText(string resourceName)
        {
            return GetResourceText(resourceName, Assembly.GetExecutingAssembly());
        }

        public static Bitmap GetResourceRealBitmap(string resourceName)
        {
            return GetResourceRealBitmap(resourceName, Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Unlike GetResourceBitmap, this applies no transparency or icon handling and returns the
        /// image as stored.
        /// </summary>
        public static Bitmap GetResourceRealBitmap(string resourceName, Assembly asm)
        {
            string[] resNames = asm.GetManifestResourceNames();
            Bitmap bmp = null;
            foreach (string sTmp in resNames)
            {
                if (sTmp.EndsWith(resourceName))
                {
                    Stream s = asm.GetManifestResourceStream(sTmp);
                    if (s == null) break;
                    // Bitmap needs its source stream to stay readable for the bitmap's whole
                    // lifetime. The bytes are therefore copied into a memory stream, which lets
                    // the resource stream be closed.
                    MemoryStream ms = new MemoryStream();
                    CopyStream(s, ms);
                    // CopyStream leaves the memory stream at its end, so it is rewound before the
                    // Bitmap reads it.
                    ms.Position = 0;
                    bmp = new Bitmap(ms);
                    s.Close();
                    break;
                }
            }
            return bmp;
        }

        public static Bitmap GetResourceBitmap(string resourceName, Assembly asm)
        {
            string[] resNames = asm.GetManifestResourceNames();
            Bitmap bmp = null;
            foreach (string sTmp in resNames)
            {
                if (sTmp.EndsWith(resourceName))
                {
                    Stream s = asm.GetManifestResourceStream(sTmp);
                    if (s == null) break;
                    // The extension comes from the requested name, not the matched name; both end
                    // alike, and ToLower makes ".ICO" match too.
                    string ext = Path.GetExtension(resourceName).ToLower();
                    switch (ext)
                    {
                        case ".jpg":
                        case ".bmp":
                            bmp = new Bitmap(s);
                            bmp.MakeTransparent();
                            break;
                        case ".ico":
                            // Icons go through Icon.ToBitmap, which keeps their own transparency.
                            // Every other format, including the explicit .jpg and .bmp cases, gets
                            // MakeTransparent, which sets the default transparent colour to clear.
                            bmp = new Icon(s).ToBitmap();
                            break;
                        default:
                            bmp = new Bitmap(s);
                            bmp.MakeTransparent();
                            break;
                    }
                    s.Close();
                    break;
                }
            }
            return bmp;
        }

        /// <summary>
        /// прочитать ресурсный bitmap, ассоциированный с текущей сборкой  
        /// </summary>
        /// <param name="resourceName">имя (без пути) ресурса</param>
        /// <returns>готовый к использованию bitmap</returns>
        public static Bitmap GetResourceBitmap(string resourceName)
        {
            return GetResourceBitmap(resourceName, Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// преобразует System.Drawing - константу Bitmap-объект в константу System.StdPicture
        /// </summary>
        /// <param name="image">значение Bitmap-объекта</param>
        /// <returns>значение Bitmap-объекта в виде стандартной константы StdPicture.  </returns>
        /// <remarks>При нормальном ходе событий должен возвращать, что угодно, но не null   </remarks>
        public static stdole.IPictureDisp Convert(System.Drawing.Image image)
        {
            return ImageConverter.Convert(image);
        }

        /// <summary>
        /// Метод читает готовый объект Bitmap из указанного ресурса, конвертирует  его в IPictureDisp   
        /// и возвращает IPictureDisp.
        /// </summary>
        /// <param name="resourceName">имя файла ресурсного объекта. Без пути к файлу</param>
        /// <param name="asm">(internal) объект сборки - владельца ресурса</param>
        /// <returns>готовый к использованию stdole.IPictureDisp объект</returns>
        /// <remarks>для внутреннего использования</remarks>
        public static stdole.IPictureDisp GetPictureDisp(string resourceName, Assembly asm)
        {
            Bitmap bmp = GetResourceBitmap(resourceName, asm);
            // A resource that is not found gives null here instead of a conversion attempt.
            return bmp != null ? Convert(bmp) : null;
        }

        /// <summary>
        /// Метод читает готовый объект Bitmap из ресурса сборки, конвертирует его в IPictureDisp и
        /// и возвращает IPictureDisp.     
        /// </summary>
        public static stdole.IPictureDisp GetPictureDisp(string resourceName)
        {
            return GetPictureDisp(resourceName, Assembly.GetExecutingAssembly());
        }

        #endregion

        #region Splitter

        public static string[] Split2Paras(string sText)
        {
            string sDelimiter;
            return Split2Paras(sText, out sDelimiter);
        }

        /// <summary>
        /// Splits text by the first line-break style found, trying "\r\n", then "\n", then "\r",
        /// and returns that style in Delimiter. Null or empty text gives one empty string and an
        /// empty delimiter. Text with no break gives the text itself.
        /// </summary>
        public static string[] Split2Paras(string sText, out string Delimiter)
        {
            if (sText == null || "" == sText)
            {
                Delimiter = "";
                return new[] { "" };
            }
            Delimiter = "\r\n";
            if (sText.LastIndexOf(Delimiter) < 0)
            {
                Delimiter = "\n";
                if (sText.LastIndexOf(Delimiter) < 0)
                {
                    Delimiter = "\r";
                    if (sText.LastIndexOf(Delimiter) < 0)
                    {
                        Delimiter = "";
                        return new[] { sText };
                    }
                }
            }
            // Only one delimiter is used. For example, "a\nb\r\nc" picks "\r\n" and yields "a\nb"
            // and "c". With StringSplitOptions.None, a trailing break gives a final empty element:
            // "a\r\n" yields "a" and "".
            return sText.Split(new[] { Delimiter }, System.StringSplitOptions.None);

        }
        #endregion

        #region langID
        /// <summary>
        /// A direction id packs the source language in its low 16 bits and the target language in
        /// its high 16 bits. For example, 0x04190409 gives source 0x0409 and target 0x0419.
        /// </summary>
        public static ushort GetSourceLID(int dirID)
        {
            return (ushort)(dirID & 0xFFFFU);
        }
        public static ushort GetTargetLID(int dirID)
        {
            // For a negative dirID, the shift fills in sign bits, but the cast to ushort keeps
            // only the original high 16 bits.
            return (ushort)(dirID >> 16);
        }

        #endregion

        #region Stream

        /// <summary>
        /// Both streams must be seekable. The target is rewound and truncated first, so no old
        /// bytes remain after a shorter copy.
        /// </summary>
        public static void CopyWholeStream(Stream streamFrom, Stream streamTo)
        {
            streamFrom.Position = 0;
            streamTo.Position = 0;
            streamTo.SetLength(0);

            CopyStream(streamFrom, streamTo);
        }

        /// <summary>
        /// Copies from the source's current position to its end in 1024-byte chunks, stopping when
        /// Read returns 0. It leaves both streams positioned at the end of what was copied.
        /// </summary>
        public static void CopyStream(Stream streamFrom, Stream streamTo)
        {
            byte[] buffer = new byte[1024];

            int nCount = streamFrom.Read(buffer, 0, buffer.Length);
            while (nCount > 0)
            {
                streamTo.Write(buffer, 0, nCount);
                nCount = streamFrom.Read(buffer, 0, buffer.Length);
            }
        }

        #endregion

    }


}
