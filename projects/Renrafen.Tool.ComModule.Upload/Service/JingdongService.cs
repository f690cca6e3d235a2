/*
 * Turns a remote upload response into an UploadMessage holding a success flag and error text, for
 * the services deriving from this class.
 */
using Renrafen.Tool.ComModule.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

using BeltaRel;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Upload.Dao;
using Renrafen.Tool.ComModule.UploadBasemodel.Presenters;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    internal class JingdongService : CommonBaseService
    {
        /// <summary>
        /// 从京东返回消息中 获取上传消息状态
        /// </summary>
        /// <param name="response"></param>
        protected UploadMessage GetUploadMessage(JdResponse response)
        {
            UploadMessage uploadMessage = new UploadMessage();

            // A null response is reported as a failed connection to the server. A non-null error
            // response uses its own message, or, when that is empty, text looked up in system
            // configuration under its error code.
            if (response == null || (response != null && response.IsError))
            {
                uploadMessage.IsOk = false;
                if (response == null)
                {
                    uploadMessage.ErrorMessage = "链接京东服务器失败";
                }
                else
                {
                    if (!string.IsNullOrEmpty(response.ErrMsg))
                    {
                        uploadMessage.ErrorMessage = response.ErrMsg;
                    }
                    else
                    {
                        uploadMessage.ErrorMessage = ConfigData.GetSysConfig("Error", "Jingdong", response.ErrCode, response.ErrMsg);

                    }
                }
            }
            else
            {
                // On success ErrorMessage is set to an empty string, so it is never null.
                uploadMessage.IsOk = true;
                uploadMessage.ErrorMessage = string.Empty;
            }
            return uploadMessage;
        }
    }
}
