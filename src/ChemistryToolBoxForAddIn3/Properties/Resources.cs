using System.Drawing;

namespace ChemistryToolBoxForAddIn3.Properties
{
    /// <summary>
    /// The ribbon buttons' images. Their art is not in the repository, so each is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap W8tUK3Tf2u()
        {
            return new Bitmap(32, 32);
        }

        internal static Bitmap rSMUBJdJIo()
        {
            return new Bitmap(32, 32);
        }

        internal static Bitmap 搜索
        {
            get { return new Bitmap(32, 32); }
        }
    }
}
