// SendUserMessageHelper: the SMS helper that the tool's views, presenters and services call (bound account, balance, word checks, template text);
// no part holds it, written from its callers. The word lists are DB/prohibitedwords.txt and DB/sensitivewords.txt beside the tool (one word a line).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace jalrero.OrderCRM.Common
{
    public static class SendUserMessageHelper
    {
        private static IList<string> _prohibitedWords;
        private static IList<string> _sensitiveWords;

        /// <summary>
        /// 当前绑定的短信账号
        /// </summary>
        public static string SMSUserName { get; set; }

        /// <summary>
        /// 最近一次查询到的短信余额（账号 SMSUserName）
        /// </summary>
        public static int LeftCount { get; private set; }

        /// <summary>
        /// 记下账号的短信余额
        /// </summary>
        public static void SendUserMessageCount(int count, string userName)
        {
            SMSUserName = userName;
            LeftCount = count;
        }

        /// <summary>
        /// 返回内容中的违禁词（以“、”连接），没有时为空
        /// </summary>
        public static string CheckProhibitedWords(string message)
        {
            if (_prohibitedWords == null)
                _prohibitedWords = ReadWords("prohibitedwords.txt");
            return FindWords(message, _prohibitedWords);
        }

        /// <summary>
        /// 返回内容（含签名）中的敏感词（以“、”连接），没有时为空
        /// </summary>
        public static string CheckSensitiveWords(string message)
        {
            if (_sensitiveWords == null)
                _sensitiveWords = ReadWords("sensitivewords.txt");
            return FindWords(message, _sensitiveWords);
        }

        /// <summary>
        /// 模板正文：去掉签名“【签名】”和退订说明“退订回复T”，去掉首尾空白
        /// </summary>
        public static string ReturnTemplateMessage(string message, string signature)
        {
            if (string.IsNullOrEmpty(message))
                return string.Empty;
            if (!string.IsNullOrEmpty(signature))
                message = message.Replace("【" + signature + "】", "");
            return message.Replace("退订回复T", "").Trim();
        }

        /// <summary>
        /// 提交给短信平台的模板：每个标签“[标签名]”换成平台的变量“${标签代码}”（tags: 标签名 -> 标签代码）
        /// </summary>
        public static string ReturnTemplateMessage(string message, IDictionary<string, string> tags, string templateProductId)
        {
            if (string.IsNullOrEmpty(message) || tags == null)
                return message ?? string.Empty;
            foreach (KeyValuePair<string, string> tag in tags)
            {
                message = message.Replace("[" + tag.Key + "]", "${" + tag.Value + "}");
            }
            return message;
        }

        private static string FindWords(string message, IList<string> words)
        {
            if (string.IsNullOrEmpty(message))
                return string.Empty;
            return string.Join("、", words.Where(w => message.Contains(w)).ToArray());
        }

        private static IList<string> ReadWords(string fileName)
        {
            string file = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(SendUserMessageHelper).Assembly.Location), "DB"), fileName);
            if (!File.Exists(file))
                return new List<string>();
            return File.ReadAllLines(file, Encoding.UTF8).Select(l => l.Trim()).Where(l => l.Length > 0).ToList();
        }
    }
}
