// Resources of the tool's main view: the toolbar image "delivery" that its designer half (part 073) sets on 打印发货单; no part holds the image
// or its resource file, so it is a blank placeholder.
using System.Drawing;

namespace jalrero.PQDOrderPrint.View.Properties
{
    internal static class Resources
    {
        internal static Bitmap delivery { get { return new Bitmap(48, 48); } }
    }
}
