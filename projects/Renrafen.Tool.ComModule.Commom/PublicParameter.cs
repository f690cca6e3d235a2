// Renrafen.Tool.ComModule.Commom.PublicParameter: the modules' shared run parameters, written from their callers (the ShowItemList module's description-picture job).
namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 公共参数
    /// </summary>
    public static class PublicParameter
    {
        /// <summary>
        /// 同时下载描述图片的最大线程数
        /// </summary>
        public static int MaxTheadNumForDownPic = 5;
    }
}
