/*
 * Carries the numbers of succeeded and failed uploads to whoever handles the end of an upload run.
 * It only holds the two counts.
 */
using Renrafen.Tool.ComModule.Upload.ViewEntity;

namespace Renrafen.Tool.ComModule.Upload.IPresenter
{
    public class UploadEndEventArgs
    {
        /// <summary>
        /// 上传成功的件数
        /// </summary>
        public int SuccessCount { get; set; }

        /// <summary>
        /// 上传失败的件数
        /// </summary>
        public int FailCount { get; set; }
    }
}
