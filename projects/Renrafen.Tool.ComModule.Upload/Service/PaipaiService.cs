/*
 * Turns a Paipai API response into an UploadMessage that reports success or a user-facing error
 * text. A null response, or one flagged IsError, gives IsOk false and a message picked by error
 * code or message content; any other response gives IsOk true.
 */
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.Tool.ComModule.Batch;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Export;
using Renrafen.Tool.ComModule.Item;
using RenrafenCommonUtil;
using RenrafenCommonUtil.Fencang;
using RenrafenDataUtil;
using RenrafenDataUtil.CategoryModule;
using RenrafenDataUtil.PicMoveModule;
using RenrafenEntity;
using RenrafenEntity.ItemModule;
using RenrafenEntity.SellerModule;
using System;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    internal class PaipaiService : CommonBaseService
    {
        protected Renrafen.Tool.ComModule.DbEntity.UploadMessage GetUploadMessage(PaiPaiResponse response)
        {
            Renrafen.Tool.ComModule.DbEntity.UploadMessage loMessage = new Renrafen.Tool.ComModule.DbEntity.UploadMessage();
            // The null test runs first, so IsError is only read on a non-null response.
            if (response == null || (response != null && response.IsError))
            {
                loMessage.IsOk = false;
                if (response == null)
                {
                    loMessage.ErrorMessage = "链接不到拍拍服务器";
                }
                else
                {
                    // Code 9998 gets the text telling the user to wait two minutes and upload
                    // again.
                    if (response.ErrCode == "9998")
                    {
                        loMessage.ErrorMessage = "请过2分钟后再重新上传。失败原因：拍拍接口调用频率超过限制(" + response.ErrCode + ")";
                    }
                    else if (response.ErrCode == "8192" || (!string.IsNullOrEmpty(response.ErrMsg) && response.ErrMsg.IndexOf("SocketTimeout", StringComparison.OrdinalIgnoreCase) >= 0))
                    {
                        // Reached for code 8192, or when ErrMsg contains "SocketTimeout" in any
                        // letter case; for example, code "500" with
                        // "java.net.SocketTimeoutException" lands here.
                        loMessage.ErrorMessage = "请重新上传。失败原因：" + response.ErrMsg + "(" + response.ErrCode + ")";
                    }
                    else
                    {
                        // Other failures show ErrMsg followed by the code in parentheses, such as
                        // "xyz(123)".
                        loMessage.ErrorMessage = response.ErrMsg + "(" + response.ErrCode + ")";
                    }
                }

            }
            else
            {
                loMessage.IsOk = true;
                // A success result carries an empty string, not null, as its error text.
                loMessage.ErrorMessage = string.Empty;
            }
            return loMessage;
        }
    }
}
