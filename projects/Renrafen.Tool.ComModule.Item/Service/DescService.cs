/*
 * Cleans HTML item descriptions in two ways. RemoveUselessPictures finds each img tag and hands it
 * to CheckPicture. CheckPicture swaps the tag for &nbsp; when it has no usable quoted src, when it
 * names a local drive path to a missing file, or when it points to a web address that fails to
 * answer. The updated text and a removal count go back through ref parameters. ClearATag parses
 * the text with HtmlAgilityPack and passes it to the recursive GetNewHtmlDocument. That method
 * drops href-less links, then removes links or image-map areas together with the table or list
 * containers that MatchParent and GetFinalHtmlNode pick out.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using HtmlAgilityPack;
using System.Net;

namespace Renrafen.Tool.ComModule.Item.Service
{
    public class DescService : CommonBaseService, IDescService
    {
        #region 去除无效图片链接
        /// <summary>
        /// desc is rewritten in place, and removeCount is reset to zero first, so a null or empty
        /// desc returns with a count of zero. Matches are taken from the text before any change,
        /// but each one is checked against the current text. When the same tag occurs twice, the
        /// first Replace already removes every copy, while the later check still adds to the count.
        /// </summary>
        public void RemoveUselessPictures(ref string desc, ref int removeCount)
        {
            removeCount = 0;
            if (string.IsNullOrEmpty(desc))
                return;

            //<img获取集合
            MatchCollection mc = Regex.Matches(desc, imgPatern, RegexOptions.IgnoreCase); 
            if (mc.Count > 0)
            {
                String str = null;
                bool isRemove = false; 
                foreach (Match item in mc)
                {
                    str = item.Groups[0].Value;
                    isRemove = false;
                    desc = CheckPicture(desc, str, out isRemove);
                    if (isRemove)
                    {
                        removeCount++;
                    }
                }
            }
        }

        private String CheckPicture(String content, String strImg, out bool isRemove)
        {
            isRemove = false;

            // First the tag must have a src attribute matching strRight; a bare <img> or <img/>
            // fails here and is replaced.
            MatchCollection mc = Regex.Matches(strImg, strRight, RegexOptions.IgnoreCase);
            if (mc.Count > 0)
            {
                // A quoted src value is also needed: for <img src=a.jpg> strRight matches but
                // srcPatern does not, so the tag falls to the else branch and is removed.
                MatchCollection mc1 = Regex.Matches(strImg, srcPatern, RegexOptions.IgnoreCase);
                if (mc1.Count > 0)
                {
                    var ds = DateTime.Now;
                     
                    // The src is HTML-decoded so that entities such as &amp; in the attribute
                    // become real characters before the file or web lookup.
                    string url = System.Web.HttpUtility.HtmlDecode(mc1[0].Groups["url"].Value);

                    // A drive-letter path with an image extension, such as C:\pics\x.jpg, is
                    // checked on disk; any other value is treated as a web address.
                    MatchCollection mc2 = Regex.Matches(url, localPatten, RegexOptions.IgnoreCase);
                    if (mc2.Count > 0)
                    {
                        bool exists = System.IO.File.Exists(url);
                        if (!exists)
                        {
                            content = content.Replace(strImg, "&nbsp;");
                            isRemove = true;
                        }
                    }
                    else
                    {
                        HttpWebResponse response = null;
                        try
                        {
                            HttpWebRequest request = UrlUtil.GetHttpWebRequest(url);
                            request.Headers.Set("Pragma", "no-cache");
                            // This sets a process-wide flag on ServicePointManager, not just one
                            // for this request, so it also affects other HttpWebRequest calls in
                            // the process.
                            ServicePointManager.Expect100Continue = false;
                            request.Timeout = 5000; //5秒超时 
                            request.ServicePoint.ConnectionLimit = 200;//多线程
                            // GetResponse throws on a timeout, an unreachable host, a malformed
                            // address or an error status code, and every such exception lands in
                            // the catch below, which removes the tag.
                            response = (HttpWebResponse)request.GetResponse();

                            //重定向的地址
                            if (response.ResponseUri.IsAbsoluteUri == false)
                            {
                                content = content.Replace(strImg, "&nbsp;");
                                isRemove = true;
                            }
                        }
                        catch
                        {
                            content = content.Replace(strImg, "&nbsp;");
                            isRemove = true;
                        }
                        finally 
                        {
                            // Closing the response releases the connection whether or not the
                            // check succeeded.
                            if (response != null)
                                response.Close();
                        }
                    }
                }
                else //图片路径有误，则认定为无效图片地址
                {
                    content = content.Replace(strImg, "&nbsp;");
                    isRemove = true;
                }
            }
            else
            {
                content = content.Replace(strImg, "&nbsp;");
                isRemove = true;
            }

            // The text comes back unchanged when the picture is kept; isRemove tells the caller
            // which case happened.
            return content;
        }
        #endregion

        /*
         * 清除A标签
         * html DOM解析第二版
         */
        public void ClearATag(ref string desc)
        {
            // The whole description is parsed, rewritten by GetNewHtmlDocument and serialized back
            // from the document node, so the output is HtmlAgilityPack's rendering rather than the
            // original text.
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(desc);
             
            //需要保留调转的A
            //首先清除没href属性的A标签
            //当一个a里面有2个子元素则同级删
            //当一a标签里面有多个最外层的子元素时，只保留第一个父级节点

            doc = GetNewHtmlDocument(doc);
            desc = doc.DocumentNode.OuterHtml;
        }

        private HtmlDocument GetNewHtmlDocument(HtmlDocument doc)
        {
            // The nodes are copied into a list first, so later Remove calls do not change the tree
            // while it is being walked.
            IEnumerable<HtmlNode> nodesList = doc.DocumentNode.Descendants("a");
            List<HtmlNode> list = new List<HtmlNode>();
            foreach (var item in nodesList)
            {
                HtmlNode node = item;
                list.Add(node);
            }

            //去除没有href的a
            for (int i = list.Count - 1; i >= 0; i--)
            {
                // Walking backwards keeps the indexes of unvisited entries valid as entries are
                // removed. An a with no attributes at all is skipped rather than removed, so it
                // stays in the list and is handled by the pairing below.
                if (list[i].Attributes.Count == 0)//考虑标签为a但不是超链接的情况
                    continue;

                if (!list[i].Attributes.Contains("href"))
                {
                    list[i].Remove();
                    list.Remove(list[i]);
                }
            }


            //这里是为了保存url跳转
            if (list.Count == 0)
            {
                // Area elements are gathered only when no a elements are left, so areas are
                // handled after the links.
                nodesList = doc.DocumentNode.Descendants("area");
                list = new List<HtmlNode>();
                foreach (var item in nodesList)
                {
                    HtmlNode node = item;
                    list.Add(node);
                }
            }

            if (list.Count == 0)
            {
                // An empty list is the only exit from the recursion. Every other branch removes
                // nodes and calls this method again on the same document, so recursion depth grows
                // with the number of links.
                return doc;
            }
            else if (list.Count % 2 == 0)
            {
                // With an even count the first two entries are paired, and MatchParent looks for
                // an element holding both. When it returns null, just the two nodes are removed.
                HtmlNode n1 = list[0];
                HtmlNode n2 = list[1];

                HtmlNode p = MatchParent(n1, n2);
                if (p != null)
                {
                    HtmlNode finalHtmlNode = GetFinalHtmlNode(p);

                    // A node without a parent means the climb reached the document node itself, so
                    // only the first link is detached instead of the whole document.
                    if (finalHtmlNode.ParentNode == null)
                    {
                        n1.Remove();
                        n1.Remove();
                    }
                    else if ((finalHtmlNode.ParentNode != null) && (finalHtmlNode.ParentNode.Name.Equals("map", StringComparison.OrdinalIgnoreCase)) && (finalHtmlNode.ParentNode.PreviousSibling != null))
                    {
                        // When the container sits inside a map, the element before the map is
                        // removed too. A whitespace-only text node in between is skipped by taking
                        // the sibling before it, and then the map itself is removed.
                        if (finalHtmlNode.ParentNode.Name.Equals("map", StringComparison.OrdinalIgnoreCase))
                        {
                            if (string.IsNullOrEmpty(finalHtmlNode.ParentNode.PreviousSibling.OuterHtml.Trim()) && finalHtmlNode.ParentNode.PreviousSibling.PreviousSibling != null)
                            {
                                finalHtmlNode.ParentNode.PreviousSibling.PreviousSibling.Remove();
                            }
                            else
                            {
                                finalHtmlNode.ParentNode.PreviousSibling.Remove();
                            }
                        }

                        finalHtmlNode.ParentNode.Remove();
                    }
                    else
                    {
                        // A container that is itself a map takes its preceding sibling with it;
                        // unlike the map-parent branch, no whitespace text node is skipped here.
                        if (finalHtmlNode.Name.Equals("map", StringComparison.OrdinalIgnoreCase) && finalHtmlNode.PreviousSibling != null)
                        {
                            finalHtmlNode.PreviousSibling.Remove();
                        }
                        finalHtmlNode.Remove();
                    }
                }
                else
                {
                    n1.Remove();
                    n2.Remove();
                }
                return GetNewHtmlDocument(doc);
            }
            else
            {
                //a标签为奇数个：
                HtmlNode n1 = list[0];
                // With an odd count only the first entry is handled in each call.
                HtmlNode p = GetFinalHtmlNode(n1); //查找到最外层的父节
                // If the climb reached the document node, the link itself is used instead, so the
                // removal never targets the document node.
                if (p.ParentNode == null)
                    p = n1;
                // Same map handling as in the even branch, applied to this single link's
                // container.
                if ((p.ParentNode != null) && (p.ParentNode.Name.Equals("map", StringComparison.OrdinalIgnoreCase)) && (p.ParentNode.PreviousSibling != null))
                {
                    if (p.ParentNode.Name.Equals("map", StringComparison.OrdinalIgnoreCase))
                    {
                        if (string.IsNullOrEmpty(p.ParentNode.PreviousSibling.OuterHtml.Trim()) && p.ParentNode.PreviousSibling.PreviousSibling != null)
                        {
                            p.ParentNode.PreviousSibling.PreviousSibling.Remove();
                        }
                        else
                        {
                            p.ParentNode.PreviousSibling.Remove();
                        }
                    }

                    p.ParentNode.Remove();
                }
                else
                {
                    if (p.Name.Equals("map", StringComparison.OrdinalIgnoreCase))
                    {
                        p.PreviousSibling.Remove();
                    }
                    p.Remove();
                }
                return GetNewHtmlDocument(doc);
            }
        }

        /// <summary>
        /// Climbs while the node is a TD, TR or TBODY, or while its parent is an li, ul, TD, TR or
        /// TBODY, so a link is widened to its enclosing list or table. Example: for an a in an li
        /// in a ul in a div, a climbs to li and li climbs to ul. The ul stops there because neither
        /// it nor div is in the list, so ul is returned.
        /// </summary>
        private HtmlNode GetFinalHtmlNode(HtmlNode commonParentNode)
        {
            if (commonParentNode.ParentNode == null)
            {
                return commonParentNode;
            }
            else if (commonParentNode.Name.Equals("TD", StringComparison.OrdinalIgnoreCase) ||
                commonParentNode.Name.Equals("TR", StringComparison.OrdinalIgnoreCase) ||
                commonParentNode.Name.Equals("TBODY", StringComparison.OrdinalIgnoreCase) ||
                commonParentNode.ParentNode.Name.Equals("li", StringComparison.OrdinalIgnoreCase) ||
                commonParentNode.ParentNode.Name.Equals("ul", StringComparison.OrdinalIgnoreCase) ||
                commonParentNode.ParentNode.Name.Equals("TD", StringComparison.OrdinalIgnoreCase) ||
                commonParentNode.ParentNode.Name.Equals("TR", StringComparison.OrdinalIgnoreCase) ||
                commonParentNode.ParentNode.Name.Equals("TBODY", StringComparison.OrdinalIgnoreCase) 
                )
            {
                HtmlNode na = commonParentNode.ParentNode;
                return GetFinalHtmlNode(na);
            }
            return commonParentNode;
        }

        /// <summary>
        /// Compares the serialized HTML of the two nodes, not their identity, and climbs both one
        /// level at a time, so a shared ancestor is found only when they start at the same depth.
        /// Example: two links in neighbouring td cells of one tr differ, and so do their td
        /// parents. Their next parents are both that tr, with equal OuterHtml, so the tr is
        /// returned.
        /// </summary>
        private HtmlNode MatchParent(HtmlNode htmlno1, HtmlNode htmlno2)
        {
            if (htmlno1.OuterHtml == htmlno2.OuterHtml)
            {
                return htmlno1;
            }
            else if (htmlno1.OuterHtml.Contains(htmlno2.OuterHtml))
            {
                return htmlno1;
            }
            else if (htmlno2.OuterHtml.Contains(htmlno1.OuterHtml))
            {
                return htmlno2;
            }
            else if (!htmlno1.ParentNode.Name.Equals("#document", StringComparison.OrdinalIgnoreCase) && !htmlno2.ParentNode.Name.Equals("#document", StringComparison.OrdinalIgnoreCase))
            {
                return MatchParent(htmlno1.ParentNode, htmlno2.ParentNode);
            }
            return null;
        }

        #region 属性
        /// <summary>
        /// Matches a Windows drive path ending in one of the listed image extensions; each letter
        /// is written as a bracket pair, so the extension match ignores case even without the
        /// option.
        /// </summary>
        private readonly String localPatten = @"[A-Za-z]\:\\[^\:\?\""\>\<\*]*\.([Gg][Ii][Ff]|[Jj][Pp][Gg]|[Bb][Mm][Pp]|[pP][cC][xX]|[tT][iI][fF][fF]|[jJ][pP][eE][gG]|[tT][gG][aA]|[eE][xX][iI][fF]|[fF][pP][xX]|[sS][vV][gG]|[pP][sS][dD]|[cC][dD][rR]|[pP][cC][dD]|[dD][xX][fF]|[uU][fF][oO]|[eE][pP][sS]|[rR][aA][wW]|[hH][dD][rR][iI]|[aA][iI])";
        /// <summary>
        /// Finds whole img tags, bare &lt;img&gt; included.
        /// </summary>
        private readonly String imgPatern = @"(\<img[^\>]+\>)|(<img(.|\s)>)|(<img>)|(<img/>)";
        /// <summary>
        /// Captures a double- or single-quoted src value in the url group; an unquoted value does
        /// not match.
        /// </summary>
        private readonly String srcPatern = @"<img(.|\s)*src=\s*((""(?<url>[^""]*)"")|('(?<url>[^']*)'))";
        /// <summary>
        /// Accepts an img tag whose src value may be quoted or unquoted; CheckPicture only tests
        /// for a match and never reads the imgUrl group.
        /// </summary>
        private readonly String strRight = "<img\\b[^<>]*?\\bsrc[\\s\\t\\r\\n]*=[\\s\\t\\r\\n]*[\"']?[\\s\\t\\r\\n]*(?<imgUrl>[^\\s\\t\\r\\n\"'<>]*)[^<>]*?/?[\\s\\t\\r\\n]*>";
        #endregion
    }
}
