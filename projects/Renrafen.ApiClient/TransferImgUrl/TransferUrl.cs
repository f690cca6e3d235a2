// Address of the vendor's picture-transfer host for a picture (the data package's 新浪微博转义, PicTransWeiboService), written from its caller:
// the picture is then shown through that host, whose address the caller recognises (http://t.picmove.example); the host is not rebuilt.
using System;

namespace Renrafen.ApiClient.TransferImgUrl
{
    public static class TransferUrl
    {
        private const string TransferHost = "http://t.picmove.example/";

        /// <summary>
        /// 转义后的图片地址：经图片转义服务器显示原图片
        /// </summary>
        public static string EnTransfer(string url)
        {
            return TransferHost + "?url=" + Uri.EscapeDataString(url);
        }
    }
}
