// jalrero.ToTaoBaoDataPackage.Service.DownloadAndChangePic: fetches a picture of an item description (web address or local file), written from
// its caller BasePicMoveService.GetDataByUrl; no part holds it.
using System.Net;

namespace jalrero.ToTaoBaoDataPackage.Service
{
    public static class DownloadAndChangePic
    {
        /// <summary>
        /// 下载图片的数据；失败时抛出异常
        /// </summary>
        public static byte[] DownloadPicToBytes(string url)
        {
            using (WebClient client = new WebClient())
            {
                return client.DownloadData(url);
            }
        }
    }
}
