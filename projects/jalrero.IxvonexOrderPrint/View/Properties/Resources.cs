// Resources of the tool's views: the chat icons (ww for 1688 and Taobao, qq for Paipai) that the order detail's IM context shows;
// no part holds the images or their resource file, so each is a blank placeholder.
using System.Drawing;

namespace jalrero.IxvonexOrderPrint.View.Properties
{
    internal static class Resources
    {
        internal static Bitmap ww { get { return new Bitmap(16, 16); } }
        internal static Bitmap qq { get { return new Bitmap(16, 16); } }
    }
}
