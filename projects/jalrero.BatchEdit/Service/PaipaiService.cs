/*
 * Converts a Paipai API response into an UploadMessage for services built on this class, setting
 * IsOk and a user-facing error text.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Open.Paipai.Response;
using jalrero.BatchEdit.DbEntity.Enum;
using jalrero.BatchEdit.IDao;
using Top.Api.Response;
using Renrafen.ToolBox.DbEntity;
using Top.Api;
using Top.Api.Request;

namespace jalrero.BatchEdit.Service
{
    public class PaipaiService : CommonBaseService
    {
        protected UploadMessage GetUploadMessage(PaiPaiResponse response)
        {
            UploadMessage uploadMsg = new UploadMessage();
            // A null response means the Paipai server could not be reached; an error response also
            // leaves IsOk false, and its message is built from ErrMsg and ErrCode.
            if (response == null || (response != null && response.IsError))
            {
                uploadMsg.IsOk = false;
                if (response == null)
                {
                    uploadMsg.ErrorMessage = "链接不到拍拍服务器";
                }
                else
                {
                    // Two error codes get a retry hint in front of the reason; any other code
                    // gives ErrMsg followed by the code in parentheses, so message "x" with code
                    // 1234 gives "x(1234)".
                    if (response.ErrCode == "9998")
                    {
                        uploadMsg.ErrorMessage = "请过2分钟后再重新上传。失败原因：拍拍接口调用频率超过限制(" + response.ErrCode + ")";
                    }
                    else if (response.ErrCode == "8192")
                    {
                        uploadMsg.ErrorMessage = "请重新上传。失败原因：" + response.ErrMsg + "(" + response.ErrCode + ")";
                    }
                    else
                    {
                        uploadMsg.ErrorMessage = response.ErrMsg + "(" + response.ErrCode + ")";
                    }
                }
            }
            else
            {
                uploadMsg.IsOk = true;
                // Success carries an empty error text rather than null.
                uploadMsg.ErrorMessage = string.Empty;
            }
            return uploadMsg;
        }
    }
}
