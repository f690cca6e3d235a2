/*
 * Turns a marketplace API response into an UploadMessage for the derived upload services. A
 * missing response, a response flagged as an error and a successful response each map to a
 * distinct IsOk/ErrorMessage pair.
 */
using Renrafen.Tool.ComModule.Export.Common;
using Renrafen.Tool.ComModule.Export.Dao;
using Renrafen.Tool.ComModule.Export.Dao.Interface;
using Renrafen.Tool.ComModule.Export.IService;

using Renrafen.CommonUtil;
using Renrafen.CommonUtil.ImageHelper;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Upload.Common;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Export.IDao;
using Renrafen.ToolBox;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
using Top.Api;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    class IxvonexService:CommonBaseService
    {
        protected UploadMessage GetUploadMessage(TopResponse response)
        {
            UploadMessage message = new UploadMessage();
            // The condition reduces to "no response, or an error response".
            if (response == null || response != null && response.IsError)
            {
                message.IsOk = false;
                if (response == null)
                {
                    // A null response is reported as a failure to reach the server.
                    message.ErrorMessage = "链接阿里巴巴服务器失败";
                }
                else
                {
                    if (!string.IsNullOrEmpty(response.SubErrMsg))
                    {
                        message.ErrorMessage = response.SubErrMsg;
                    }
                    else
                    {
                        // Reached only when SubErrMsg is empty, so the ternary always passes
                        // ErrMsg. The configured text is looked up by SubErrCode under the
                        // "Error"/"Ixvonex" keys.
                        message.ErrorMessage = ToolServer.ConfigData.GetSysConfig("Error", "Ixvonex", response.SubErrCode, string.IsNullOrEmpty(response.SubErrMsg) ? response.ErrMsg : response.SubErrMsg);
                    }
                }
            }
            else
            {
                // Success clears the error text to an empty string rather than leaving it null.
                message.IsOk = true;
                message.ErrorMessage = string.Empty;
            }
            return message;
        }
    }
}
