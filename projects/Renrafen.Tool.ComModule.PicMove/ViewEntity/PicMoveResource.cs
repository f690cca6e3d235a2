// Renrafen.Tool.ComModule.PicMove.ViewEntity.PicMoveResource: the move state icons of the picture move list; the images are not in the part, so each is a blank 16x16 placeholder.
using System.Drawing;

namespace Renrafen.Tool.ComModule.PicMove.ViewEntity
{
    internal static class PicMoveResource
    {
        internal static Bitmap 树_完成 { get { return new Bitmap(16, 16); } }

        internal static Bitmap loading_16 { get { return new Bitmap(16, 16); } }

        internal static Bitmap 树_失败 { get { return new Bitmap(16, 16); } }

        internal static Bitmap 起始页_等待 { get { return new Bitmap(16, 16); } }
    }
}
