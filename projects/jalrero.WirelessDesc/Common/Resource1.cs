// Images of the upload-result view (UploadResultView) that no part holds: blank placeholders.
using System.Drawing;

namespace jalrero.WirelessDesc.Common
{
    internal static class Resource1
    {
        internal static Bitmap 等待上传 { get { return new Bitmap(16, 16); } }

        internal static Bitmap 完成 { get { return new Bitmap(16, 16); } }

        internal static Bitmap 失败 { get { return new Bitmap(16, 16); } }
    }
}
