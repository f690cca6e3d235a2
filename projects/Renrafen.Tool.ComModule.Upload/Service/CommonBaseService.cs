/*
 * Shared base for upload services: subclasses register their DAO instances, and setting ToolCode
 * pushes that code into every registered DAO. It also turns an exception into a failed
 * UploadMessage after logging it, and converts file-style image URLs into Windows paths. It finds
 * local image paths in HTML descriptions and strips embedded Taobao video tags from PC and mobile
 * descriptions. Call RegisterDao before assigning ToolCode, because registering a DAO does not
 * copy a code that was already set.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.Service
{
    /// <summary>
    /// 上传公共服务基类
    /// </summary>
    internal class CommonBaseService
    {
        #region 初始化
        /// <summary>
        /// 注册DAO
        /// </summary>
        /// <param name="dao">已实例化的DAO</param>
        protected void RegisterDao(ICommonDaoBase dao)
        {
            // A null DAO is skipped. The same instance registered twice is added twice and simply
            // receives the code twice.
            if (dao != null)
            {
                _daoList.Add(dao);
            }
        }
        #endregion

        #region 属性
        private string _toolCode = null;
        /// <summary>
        /// 工具Code
        /// </summary>
        public string ToolCode
        {
            get { return _toolCode; }
            set
            {
                _toolCode = value;
                // Only DAOs registered so far receive the value. A DAO registered later keeps its
                // own ToolCode until this setter runs again.
                foreach (ICommonDaoBase dao in _daoList)
                {
                    dao.ToolCode = value;
                }
            }
        }

        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();
        #endregion

        #region 数据
        /// <summary>
        /// 上传宝贝图片DAO
        /// </summary>
        protected IUploadPictureDao _uploadPictureDao = null;
        #endregion

        #region 方法
        /// <summary>
        /// 获取上传消息
        /// </summary>
        /// <param name="ex">异常</param>
        /// <returns>上传消息</returns>
        protected UploadMessage GetUploadMessage(Exception ex)
        {
            UploadMessage uploadMessage = new UploadMessage();

            // The exception is logged before the message is built, so every failure sent through
            // here leaves a log entry.
            Log.WriteLog(ex);

            uploadMessage.IsOk = false;
            uploadMessage.ErrorMessage = "系统错误";
            if (ex != null)
            {
                // For example, an exception whose Message is "timeout" yields "系统错误，timeout". A
                // null exception leaves just "系统错误".
                uploadMessage.ErrorMessage += "，" + ex.Message;
            }

            return uploadMessage;
        }

        /// <summary>
        /// 修正URL地址
        /// </summary>
        /// <param name="oldUrl">原URL</param>
        /// <returns>新URL</returns>
        protected string ChangeUrl(string oldUrl)
        {
            string newUrl = oldUrl;
            if (!string.IsNullOrEmpty(oldUrl) && oldUrl.IndexOf("http") < 0)
            {
                newUrl = newUrl
                    .Replace("file:///", "")
                    .Replace("/", "\\")
                    .Replace("|", ":");
            }
            return newUrl;
        }

        /// <summary>
        /// 获取宝贝描述中的本地图片地址
        /// </summary>
        /// <param name="content">宝贝描述</param>
        /// <returns>本地图片地址</returns>
        private IList<string> GetContentLocalPictureList(string content)
        {
            // The four patterns are applied in turn. The first finds whole img tags, and the
            // second requires a src attribute. The third pulls a quoted src value into the url
            // group. The fourth accepts only a drive-letter path ending in an image extension.
            string regValue = @"(\<img[^\>]+\>)|(<img(.|\s)>)|(<img>)|(<img/>)";
            string regValue1 = @"<img\b[^<>]*?\bsrc[\s\t\r\n]*=[\s\t\r\n]*[""']?[\s\t\r\n]*(?<imgUrl>[^\s\t\r\n""'<>]*)[^<>]*?/?[\s\t\r\n]*>";
            string regValue2 = @"<img(.|\s)*src=\s*((""(?<url>[^""]*)"")|('(?<url>[^']*)'))";
            string regValue3 = @"[A-Za-z]\:\\[^\:\?\""\>\<\*]*\.([Gg][Ii][Ff]|[Jj][Pp][Gg]|[Bb][Mm][Pp]|[pP][cC][xX]|[tT][iI][fF][fF]|[jJ][pP][eE][gG]|[tT][gG][aA]|[eE][xX][iI][fF]|[fF][pP][xX]|[sS][vV][gG]|[pP][sS][dD]|[cC][dD][rR]|[pP][cC][dD]|[dD][xX][fF]|[uU][fF][oO]|[eE][pP][sS]|[rR][aA][wW]|[hH][dD][rR][iI]|[aA][iI])";

            IList<string> result = new List<string>();

            // Null content makes Regex.Matches throw ArgumentNullException, and empty content
            // gives an empty list.
            MatchCollection mc = Regex.Matches(content, regValue, RegexOptions.IgnoreCase);
            for (int index = 0; index < mc.Count; index++)
            {
                string imgInfo = mc[index].Groups[0].Value;

                MatchCollection mc1 = Regex.Matches(imgInfo, regValue1, RegexOptions.IgnoreCase);
                if (mc1.Count > 0)
                {
                    MatchCollection mc2 = Regex.Matches(imgInfo, regValue2, RegexOptions.IgnoreCase);
                    // An unquoted src passes the second pattern but not this one, so such an image
                    // is not collected.
                    if (mc2.Count > 0)
                    {
                        string img = ChangeUrl(mc2[0].Groups["url"].Value);

                        MatchCollection mc3 = Regex.Matches(img, regValue3, RegexOptions.IgnoreCase);
                        if (mc3.Count > 0)
                        {
                            // The original src text is stored rather than the converted path, and
                            // exact duplicates are kept out.
                            if (!result.Contains(mc2[0].Groups["url"].Value))
                            {
                                result.Add(mc2[0].Groups["url"].Value);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取宝贝描述（网页）
        /// </summary>
        /// <param name="content">商品描述</param>
        /// <param name="shopId">ShopId</param>
        /// <returns>宝贝描述（网页）</returns>
        protected string GetContent(string content, int shopId)
        {
            string result = content;
            result = ClearVedio(content);

            return result;
        }

        /// <summary>
        /// "获取新的手机描述"
        /// </summary>
        /// <param name="wareless">手机版商品描述</param>
        /// <param name="shopId">ShopId</param>
        /// <returns>手机描述（网页）</returns>
        protected string GetNewWareless(string wareless, int shopId)
        {
            string result = wareless;
            // The mobile description is first handed to MovePictureToTaobao with the shop id, and
            // video embeds are then stripped from what it returns.
            result = MovePictureToTaobao.MoveWirelessDesc(wareless, shopId);
            result = ClearVedio(result);
            return result;
        }

        /// <summary>
        /// 不支持视屏，需要去掉淘宝视频
        /// </summary>
        /// <param name="content">描述</param>
        /// <returns>去掉视频后的描述</returns>
        private string ClearVedio(string content)
        {
            // (?is) makes the match case-insensitive and lets it span lines. Only an EMBED tag
            // whose attributes contain video.taobao is removed, together with its closing tag and
            // any whitespace between them. The dot in video.taobao matches any character.
            Regex reg = new Regex(@"(?is)<EMBED[^<>]*video.taobao[^<>]*>\s*?</EMBED>");
            return reg.Replace(content, string.Empty);
        }

        #endregion
    }
}
