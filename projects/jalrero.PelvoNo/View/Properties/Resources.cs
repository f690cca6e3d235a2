// Resources of the tool's views: the chat icons that the order list's chat context (IMContext) shows; no part holds the images or their resource file, so each is a blank placeholder.
using System.Drawing;

namespace jalrero.PelvoNo.Properties
{
    internal static class Resources
    {
        internal static Bitmap qq { get { return new Bitmap(16, 16); } }
        internal static Bitmap ww { get { return new Bitmap(16, 16); } }
    }
}
