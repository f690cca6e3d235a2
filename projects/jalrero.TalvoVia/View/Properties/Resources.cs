// Resources: no part of this tool holds it; written after the Amazon tool's Resources (projects/jalrero.AmazonOrderPrint), the tool its files follow.
// Resources of the tool's views: the toolbar images (check, delete, delivery, downlow, edit, print, send, setting, togther) and the flag
// images (备注_0..备注_5) that the order list shows; no part holds the images or their resource file, so each is a blank placeholder.
using System.Drawing;

namespace jalrero.TalvoVia.View.Properties
{
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap 备注_0 { get { return Blank(); } }
        internal static Bitmap 备注_1 { get { return Blank(); } }
        internal static Bitmap 备注_2 { get { return Blank(); } }
        internal static Bitmap 备注_3 { get { return Blank(); } }
        internal static Bitmap 备注_4 { get { return Blank(); } }
        internal static Bitmap 备注_5 { get { return Blank(); } }
        internal static Bitmap check { get { return Blank(); } }
        internal static Bitmap delete { get { return Blank(); } }
        internal static Bitmap delivery { get { return Blank(); } }
        internal static Bitmap downlow { get { return Blank(); } }
        internal static Bitmap edit { get { return Blank(); } }
        internal static Bitmap print { get { return Blank(); } }
        internal static Bitmap send { get { return Blank(); } }
        internal static Bitmap setting { get { return Blank(); } }
        internal static Bitmap togther { get { return Blank(); } }
    }
}
