// Renrafen.ToolBox.Model.Common.Constant: the placeholder address that a picture which could not be moved is given (NO_PIC_URL), written from JingDongPicMoveService; it is the one RemoveUselessPictures takes out of a description.
using Renrafen.Tool.ComModule.Commom;

namespace Renrafen.ToolBox.Model.Common
{
    public static class Constant
    {
        /// <summary>
        /// 无图片的占位地址
        /// </summary>
        public static readonly string NO_PIC_URL = DownloadContentPic._baohuSrcUrl;
    }
}
