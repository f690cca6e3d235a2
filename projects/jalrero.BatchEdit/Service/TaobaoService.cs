using Top.Api;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.BatchEdit.Service
{
    /// <summary>
    /// 淘宝商品修改服务的基类（与PaipaiService相对）：把淘宝的返回转为上传消息
    /// </summary>
    public class TaobaoService : CommonBaseService
    {
        /// <summary>
        /// 没有返回是连不上淘宝服务器，有错误时取子错误信息（没有时取错误信息），否则成功
        /// </summary>
        protected UploadMessage GetUploadMessage(TopResponse response)
        {
            UploadMessage uploadMsg = new UploadMessage();
            if (response == null || response.IsError)
            {
                uploadMsg.IsOk = false;
                if (response == null)
                {
                    uploadMsg.ErrorMessage = "链接淘宝服务器失败";
                }
                else
                {
                    uploadMsg.ErrorMessage = string.IsNullOrEmpty(response.SubErrMsg) ? response.ErrMsg : response.SubErrMsg;
                }
            }
            else
            {
                uploadMsg.IsOk = true;
                uploadMsg.ErrorMessage = string.Empty;
            }
            return uploadMsg;
        }
    }
}
