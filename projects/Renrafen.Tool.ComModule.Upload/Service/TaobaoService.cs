/*
 * Converts a Taobao TOP API response into an UploadMessage for upload services, overloading the
 * base class's exception-based GetUploadMessage.
 */
using Top.Api;
using Renrafen.Tool.ComModule.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    /// <summary>
    /// 淘宝上传服务基类
    /// </summary>
    internal class TaobaoService : CommonBaseService
    {
        #region 方法
        /// <summary>
        /// 获取上传消息
        /// </summary>
        /// <param name="response">淘宝返回结果</param>
        /// <returns>上传消息</returns>
        protected UploadMessage GetUploadMessage(TopResponse response)
        {
            UploadMessage uploadMessage = new UploadMessage();
            // A null response means the server could not be reached and gets a fixed message. Any
            // other response with IsError set is a failure described from its sub-error fields.
            if (response == null || (response != null && response.IsError))
            {
                uploadMessage.IsOk = false;

                if (response == null)
                {
                    uploadMessage.ErrorMessage = "链接淘宝服务器失败";
                }
                else
                {
                    if(!string.IsNullOrEmpty(response.SubErrMsg))
                    {
                        uploadMessage.ErrorMessage = response.SubErrMsg;

                        // When the sub-error text contains both "格式" and "尺寸", a hint using the
                        // 10x20x30mm example is appended.
                        if (response.SubErrMsg.IndexOf("格式") >= 0 && response.SubErrMsg.IndexOf("尺寸") >= 0)
                        {
                            uploadMessage.ErrorMessage += ",（长x宽x高）例：“10x20x30mm”，其中应使用“x”而不是“*”";
                        }
                    }
                    else
                    {
                        // This branch is reached only when SubErrMsg is empty, so the fallback
                        // argument is always ErrMsg. The text comes from GetSysConfig, keyed by
                        // "Error", "Taobao" and SubErrCode.
                        uploadMessage.ErrorMessage = ConfigData.GetSysConfig(
                            "Error", "Taobao", response.SubErrCode, string.IsNullOrEmpty(response.SubErrMsg) ? response.ErrMsg : response.SubErrMsg
                        );
                    }
                }
            }
            else
            {
                uploadMessage.IsOk = true;
                uploadMessage.ErrorMessage = string.Empty;
            }
            return uploadMessage;
        }
        #endregion
    }
}
