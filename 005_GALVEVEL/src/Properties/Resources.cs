using System.Drawing;

namespace GALVEVEL.Properties
{
    /// <summary>
    /// The toolbar and button images. The original art is not part of the sources: each image is a
    /// blank, transparent placeholder of the size its name gives.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank(int size)
        {
            return new Bitmap(size, size);
        }

        /// <summary>
        /// The sentence helper's marks, drawn, since their colour tells found from not found: a blue
        /// bullet for text in the local dictionaries, a red one for text not in them.
        /// </summary>
        internal static Bitmap BlueBullet
        {
            get { return Bullet(Color.Blue); }
        }

        internal static Bitmap RedBullet
        {
            get { return Bullet(Color.Red); }
        }

        private static Bitmap Bullet(Color color)
        {
            Bitmap bullet = Blank(16);
            using (Graphics g = Graphics.FromImage(bullet))
            using (Brush brush = new SolidBrush(color))
            {
                g.FillEllipse(brush, 4, 4, 8, 8);
            }
            return bullet;
        }

        internal static Bitmap ADD_16
        {
            get { return Blank(16); }
        }

        internal static Bitmap CUT_16
        {
            get { return Blank(16); }
        }

        internal static Bitmap Help16
        {
            get { return Blank(16); }
        }

        internal static Bitmap New16
        {
            get { return Blank(16); }
        }

        internal static Bitmap Paste16
        {
            get { return Blank(16); }
        }

        internal static Bitmap arrow_down_16
        {
            get { return Blank(16); }
        }

        internal static Bitmap arrow_down_32
        {
            get { return Blank(32); }
        }

        internal static Bitmap arrow_up_16
        {
            get { return Blank(16); }
        }

        internal static Bitmap delete_16
        {
            get { return Blank(16); }
        }

        internal static Bitmap documents_16
        {
            get { return Blank(16); }
        }

        internal static Bitmap save_16
        {
            get { return Blank(16); }
        }

        internal static Bitmap save_24
        {
            get { return Blank(24); }
        }

        internal static Bitmap wi0009_16
        {
            get { return Blank(16); }
        }
    }
}
