// Images of the batch-edit views that no part holds: blank placeholders.
using System.Drawing;

namespace jalrero.BatchEdit.View
{
    internal static class Resource
    {
        internal static Bitmap 等待上传 { get { return new Bitmap(16, 16); } }

        internal static Bitmap 完成 { get { return new Bitmap(16, 16); } }

        internal static Bitmap 失败 { get { return new Bitmap(16, 16); } }
    }
}
