// Images of the picture-check view (FourthPicMoveCheckView) that no part holds: blank placeholders.
using System.Drawing;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Properties
{
    internal static class Resources
    {
        internal static Bitmap 失败 { get { return new Bitmap(16, 16); } }

        internal static Bitmap 成功 { get { return new Bitmap(16, 16); } }

        internal static Bitmap 可搬家 { get { return new Bitmap(16, 16); } }
    }
}
