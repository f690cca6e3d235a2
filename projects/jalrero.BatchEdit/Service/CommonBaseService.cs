using System;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.BatchEdit.Service
{
    /// <summary>
    /// 批量修改服务的基类：工具编码，异常转为上传消息
    /// </summary>
    public class CommonBaseService
    {
        /// <summary>
        /// 工具编码
        /// </summary>
        public string ToolCode { get; set; }

        /// <summary>
        /// 把异常记入日志并转为失败的上传消息
        /// </summary>
        protected UploadMessage GetUploadMessage(Exception ex)
        {
            Log.WriteLog(ex);
            UploadMessage uploadMessage = new UploadMessage();
            uploadMessage.IsOk = false;
            uploadMessage.ErrorMessage = "系统错误";
            if (ex != null)
            {
                uploadMessage.ErrorMessage += "，" + ex.Message;
            }
            return uploadMessage;
        }

        /// <summary>
        /// 提交的宝贝描述：去掉不支持的淘宝视频
        /// </summary>
        protected string GetContent(string content, int shopId)
        {
            return Regex.Replace(content ?? string.Empty, @"(?is)<EMBED[^<>]*video.taobao[^<>]*>\s*?</EMBED>", string.Empty);
        }
    }
}
