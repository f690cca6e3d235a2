// Resources of the tool's views: the image (全部任务) that UcCustomizeComboBox draws beside a row; no part holds the image or its resource file,
// so it is a blank placeholder.
using System.Drawing;

namespace jalrero.ELMDDOrderPrint.View.Properties
{
    internal static class Resources
    {
        internal static Bitmap 全部任务 { get { return new Bitmap(16, 16); } }
    }
}
