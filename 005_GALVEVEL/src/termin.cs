/*
 * Holds one pair of strings, an original and its translation, each starting empty and freely read
 * or replaced.
 */
namespace GALVEVEL
{
    class termin
    {
        /// <summary>
        /// Both backing fields start as empty strings, so a new instance returns empty strings
        /// rather than null until a value is set.
        /// </summary>
        private string _original = "";
        public string original 
        {
            get { return _original; }
            set { _original = value; } 
        }

        private string _translation = "";
        public string translation
        {
            get { return _translation; }
            set { _translation = value; }
        }

        public termin()
        {

        }
    }
}
