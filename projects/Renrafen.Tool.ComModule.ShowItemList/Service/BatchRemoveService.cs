/*
 * Removes anchor and area markup from HTML item descriptions and passes edited content to the
 * data-access object for storage. ClearATag1 parses the text with HtmlAgilityPack. It first looks
 * for the 'bwsoft_promotion_start_AutoLinkGroup' row and, if it finds one, removes that row's
 * parent and then runs a regex pass; otherwise GetNewHtmlDocument deletes link blocks one round at
 * a time. It falls back to the regex helpers on the original text when parsing throws or the
 * result keeps neither an image nor visible text. ClearATag2 is a separate path that removes the
 * table around the first image link while more than two such links remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using Renrafen.Tool.ComModule.ShowItemList.IDao;
using Renrafen.Tool.ComModule.ShowItemList.IService;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ShowItemList.Service
{
    public class BatchRemoveService : CommonBaseService, IBatchRemoveService
    {
        private IBatchRemoveDao _batchRemoveDao;

        /// <summary>
        /// Matches any img tag without regard to case; a non-zero match count is the test for
        /// whether a cleaned result still shows an image.
        /// </summary>
        private readonly string imgPatern = @"(\<img[^\>]+\>)|(<img(.|\s)>)|(<img>)|(<img/>)";
        public BatchRemoveService(IBatchRemoveDao batchRemoveDao)
        {
            this._batchRemoveDao = batchRemoveDao;
            // The same DAO instance is kept in the field and handed to the base class, so Update
            // and the base share one object.
            base.RegisterDao(_batchRemoveDao);
        }

        public void Update(int itemId, string content)
        {
            // Passes the content straight through; no cleaning happens here, so callers run
            // ClearATagMethods1 or ClearATagMethods2 first.
            _batchRemoveDao.Update(itemId, content);
        }

        public string ClearATagMethods1(string itemcontentDesc)
        {
            // ClearATag1 rewrites the string through ref, and this wrapper returns the rewritten
            // value.
            ClearATag1(ref itemcontentDesc);
            return itemcontentDesc;
        }
        public string ClearATagMethods2(string itemcontentDesc)
        {
            return ClearATag2(itemcontentDesc);
        }

        public void ClearATag1(ref string desc)
        {
            // A null or empty description is left unchanged.
            if (string.IsNullOrEmpty(desc)) return;
            HtmlDocument myDoc = new HtmlDocument();
            myDoc.LoadHtml(desc);

            try
            {
                // GetHtmlDocument sets isFool only when it finds and removes the promotion block.
                // That path has already rebuilt the document with the regex helper, so the
                // node-by-node pass is skipped.
                bool isFool = false;
                GetHtmlDocument(myDoc, ref isFool);
                if (!isFool)
                {
                    myDoc = GetNewHtmlDocument(myDoc);
                }
            }
            catch (Exception)
            {
                // Any exception during the DOM edits discards the document, so the regex fallback
                // below runs on the untouched original text.
                myDoc = null;
            }
            if (myDoc == null || myDoc.DocumentNode == null)
            {
                desc = ClearATagUseRegex(desc);
                return;
            }
            string newDesc = myDoc.DocumentNode.OuterHtml;
            if (string.IsNullOrEmpty(newDesc))
            {
                desc = ClearATagUseRegex(desc);
                return;
            }
            // If an image survives, the DOM result is accepted even when it has no text.
            var patremdesc = Regex.Matches(newDesc, imgPatern, RegexOptions.IgnoreCase);
            if (patremdesc.Count > 0)
            {
                desc = newDesc;
                return;
            }
            if (string.IsNullOrEmpty(myDoc.DocumentNode.InnerText))
            {
                desc = ClearATagUseRegex(desc);
                return;
            }
            // With no image left, the DOM result is kept only if visible text remains after
            // dropping &nbsp;. Otherwise the regex pass starts again from the original.
            string innerText = myDoc.DocumentNode.InnerText.Replace("&nbsp;", "").Trim();
            if (string.IsNullOrEmpty(innerText))
            {
                desc = ClearATagUseRegex(desc);
            }
            else
            {
                desc = newDesc;
            }
        }

        /// <summary>
        /// Makes a greedy pass first. For one line "&lt;a href=x&gt;A&lt;/a&gt; mid &lt;a
        /// href=y&gt;B&lt;/a&gt;", the greedy pattern spans from the first &lt;a to the last
        /// &lt;/a&gt; and returns "". That empty result sends the original to the lazy pass, which
        /// returns " mid ". Without RegexOptions.Singleline, '.' stops at line breaks, so each
        /// greedy match stays within one line.
        /// </summary>
        private string ClearATagUseRegex(string desc)
        {
            if (string.IsNullOrEmpty(desc))
                return desc;
            string pattern = "<a\\b[^>]*?>.*</a>";
            Regex re = new Regex(pattern, RegexOptions.IgnoreCase);
            string newDesc = re.Replace(desc, string.Empty);
            if (string.IsNullOrEmpty(newDesc))
            {
                desc = ClearATagUseRegexOnlyRemoveA(desc);
            }
            else
            {
                // The greedy result is kept only if an image remains in it. Otherwise the lazy
                // pass runs on the original input, not on the greedy output.
                var pat = Regex.Matches(newDesc, imgPatern, RegexOptions.IgnoreCase);
                if (pat.Count > 0)
                {
                    desc = newDesc;
                }
                else
                {
                    desc = ClearATagUseRegexOnlyRemoveA(desc);
                }
            }

            return desc;
        }

        private string ClearATagUseRegexOnlyRemoveA(string desc)
        {
            if (string.IsNullOrEmpty(desc))
                return desc;
            // The lazy '.*?' ends each match at the nearest </a>, so every anchor is removed
            // separately and the text between anchors stays.
            string pattern = "<a\\b[^>]*?>.*?</a>";
            Regex re = new Regex(pattern, RegexOptions.IgnoreCase);
            return re.Replace(desc, string.Empty);
        }

        /// <summary>
        /// Only the first matching tr is used, and its parent is removed. The document is then
        /// serialized, cleaned by ClearATagUseRegex and reloaded into the same HtmlDocument. The
        /// caller ignores the return value and relies on this in-place change.
        /// </summary>
        private HtmlDocument GetHtmlDocument(HtmlDocument doc, ref bool isFool)
        {
            HtmlNode pcNode2 = null;
            string xpath = "//tr[@title='bwsoft_promotion_start_AutoLinkGroup']";
            HtmlNode pcNode = doc.DocumentNode.SelectSingleNode(xpath);
            if (pcNode != null)
            {
                pcNode2 = pcNode.ParentNode;
            }

            if (pcNode2 != null)
            {
                pcNode2.Remove();
                isFool = true;

                if (doc != null)
                {
                    string newDoc = ClearATagUseRegex(doc.DocumentNode.OuterHtml);
                    doc.LoadHtml(newDoc);
                }
            }

            return doc;
        }
        /// <summary>
        /// Removes one link block per call and then calls itself on the same document; the
        /// recursion ends when a call collects no anchors and no area elements.
        /// </summary>
        private HtmlDocument GetNewHtmlDocument(HtmlDocument doc)
        {
            var nodes = doc.DocumentNode.Descendants("a");
            List<HtmlNode> htmlNodeList = new List<HtmlNode>();
            foreach (var htmlNode in nodes)
            {
                HtmlNode htmlno = htmlNode;

                // An anchor with no attributes, or with neither href nor src, is left out when its
                // inner HTML holds more than one img. For example, <a name=n><img src=1><img
                // src=2></a> is skipped, while <a><img src=1></a> is collected.
                if (htmlno.Attributes.Count == 0 || (!htmlno.Attributes.Contains("href") && !htmlno.Attributes.Contains("src")))
                {
                    string outerText2 = htmlno.InnerHtml;
                    string pattern2 = @"(?is)<img[^>]*?src=""?.*?""?[^>]*?>";
                    Regex reg2_2 = new Regex(pattern2);
                    var matches2 = reg2_2.Matches(outerText2);
                    if (matches2 != null && matches2.Count > 1)
                    {
                        continue;
                    }
                }
                htmlNodeList.Add(htmlno);
            }

            // Collected anchors that have attributes but no href are removed from the DOM at once.
            // Walking from the end keeps the remaining indices valid while items are dropped from
            // the list.
            for (int i = htmlNodeList.Count - 1; i >= 0; i--)
            {
                if (htmlNodeList[i].Attributes.Count != 0 && !htmlNodeList[i].Attributes.Contains("href"))
                {
                    htmlNodeList[i].Remove();
                    htmlNodeList.Remove(htmlNodeList[i]);
                }
            }

            if (htmlNodeList.Count == 0)
            {
                // Area elements are considered only when no anchors are left to process.
                nodes = doc.DocumentNode.Descendants("area");
                htmlNodeList = new List<HtmlNode>();
                foreach (var htmlNode in nodes)
                {
                    HtmlNode htmlno = htmlNode;
                    htmlNodeList.Add(htmlno);
                }
            }
            if (htmlNodeList.Count == 0)
            {
                return doc;
            }
            else if (htmlNodeList.Count % 2 == 0)
            {
                HtmlNode html1 = htmlNodeList[0];
                HtmlNode html2 = htmlNodeList[1];
                HtmlNode commonParentNoteHtmlNode = MatchParent(html1, html2);
                if (commonParentNoteHtmlNode != null)
                {
                    HtmlNode finalParentNode = GetFinalHtmlNode(commonParentNoteHtmlNode);
                    // A widened node with no parent is detached, so only the two nodes themselves
                    // are removed.
                    if (finalParentNode.ParentNode == null)
                    {
                        html1.Remove();
                        html2.Remove();
                    }
                    else if (finalParentNode.ParentNode != null && finalParentNode.ParentNode.Name.Equals("map", StringComparison.OrdinalIgnoreCase)
                        && finalParentNode.ParentNode.PreviousSibling != null)
                    {
                        // When the block sits directly in a map, the node just before the map goes
                        // with it. If that node is blank, the one before it goes instead.
                        if (finalParentNode.ParentNode.Name.Equals("map", StringComparison.OrdinalIgnoreCase))
                        {
                            if (string.IsNullOrEmpty(finalParentNode.ParentNode.PreviousSibling.OuterHtml.Trim()) && finalParentNode.ParentNode.PreviousSibling.PreviousSibling != null)
                            {
                                finalParentNode.ParentNode.PreviousSibling.PreviousSibling.Remove();
                            }
                            else
                            {
                                finalParentNode.ParentNode.PreviousSibling.Remove();
                            }

                        }
                        finalParentNode.ParentNode.Remove();
                    }
                    else
                    {
                        if (finalParentNode.Name.Equals("map", StringComparison.OrdinalIgnoreCase) && finalParentNode.PreviousSibling != null)
                        {
                            finalParentNode.PreviousSibling.Remove();
                        }
                        finalParentNode.Remove();
                    }
                }
                else
                {
                    // When no shared container is found below the document root, only the two
                    // nodes are removed.
                    html1.Remove();
                    html2.Remove();
                }

                return GetNewHtmlDocument(doc);
            }

            // With an odd count, only the first node is widened and removed in this round.
            HtmlNode one = htmlNodeList[0];
            HtmlNode finalParentNode1 = GetFinalHtmlNode(one);

            if (finalParentNode1.ParentNode != null && finalParentNode1.ParentNode.Name.Equals("map", StringComparison.OrdinalIgnoreCase)
                        && finalParentNode1.ParentNode.PreviousSibling != null)
            {
                if (finalParentNode1.ParentNode.Name.Equals("map", StringComparison.OrdinalIgnoreCase))
                {
                    if (string.IsNullOrEmpty(finalParentNode1.ParentNode.PreviousSibling.OuterHtml.Trim()) && finalParentNode1.ParentNode.PreviousSibling.PreviousSibling != null)
                    {
                        finalParentNode1.ParentNode.PreviousSibling.PreviousSibling.Remove();
                    }
                    else
                    {
                        finalParentNode1.ParentNode.PreviousSibling.Remove();
                    }

                }
                finalParentNode1.ParentNode.Remove();
            }
            else
            {
                if (finalParentNode1.Name.Equals("map", StringComparison.OrdinalIgnoreCase))
                {
                    finalParentNode1.PreviousSibling.Remove();
                }
                finalParentNode1.Remove();
            }
            return GetNewHtmlDocument(doc);
        }
        /// <summary>
        /// Climbs while the node is a TD, TR or TBODY, or while its parent is li, ul, td, tr or
        /// tbody, and stops below the document root. For example, from an anchor inside li inside
        /// ul inside div, it climbs to li and then to ul, which it returns.
        /// </summary>
        private HtmlNode GetFinalHtmlNode(HtmlNode commonParentNode)
        {
            if (commonParentNode.ParentNode == null || commonParentNode.ParentNode.Name.Equals("#Document", StringComparison.OrdinalIgnoreCase))
                return commonParentNode;
            if (commonParentNode.Name.Equals("TD", StringComparison.OrdinalIgnoreCase) ||
                commonParentNode.Name.Equals("TR", StringComparison.OrdinalIgnoreCase) ||
                commonParentNode.Name.Equals("TBODY", StringComparison.OrdinalIgnoreCase) ||
                commonParentNode.ParentNode.Name.Equals("li", StringComparison.OrdinalIgnoreCase) ||
                commonParentNode.ParentNode.Name.Equals("ul", StringComparison.OrdinalIgnoreCase) ||
                commonParentNode.ParentNode.Name.Equals("td", StringComparison.OrdinalIgnoreCase) ||
                commonParentNode.ParentNode.Name.Equals("tr", StringComparison.OrdinalIgnoreCase) ||
                commonParentNode.ParentNode.Name.Equals("tbody", StringComparison.OrdinalIgnoreCase))
            {
                var parentHtmlNode = commonParentNode.ParentNode;
                return GetFinalHtmlNode(parentHtmlNode);
            }
            return commonParentNode;
        }

        /// <summary>
        /// Both nodes climb one level per call, so nodes at different depths are compared with
        /// ancestors at unequal heights. Containment is tested on OuterHtml text, not on node
        /// identity. The method returns null once either side's parent is the document.
        /// </summary>
        private HtmlNode MatchParent(HtmlNode htmlno1, HtmlNode htmlno2)
        {
            if (htmlno1.OuterHtml == htmlno2.OuterHtml)
                return htmlno1;
            if (htmlno1.OuterHtml.Contains(htmlno2.OuterHtml))
                return htmlno1;
            if (htmlno2.OuterHtml.Contains(htmlno1.OuterHtml))
                return htmlno2;
            if (!htmlno1.ParentNode.Name.Equals("#document", StringComparison.OrdinalIgnoreCase) && !htmlno2.ParentNode.Name.Equals("#document", StringComparison.OrdinalIgnoreCase))
                return MatchParent(htmlno1.ParentNode, htmlno2.ParentNode);
            return null;
        }
        /// <summary>
        /// removes all invalid a tag
        /// </summary>
        /// <param name="desc"></param>
        /// <returns></returns>
        public string ClearATag2(string desc)
        {
            // Any exception is logged, and desc is returned as last assigned, which is the input
            // unless a later step changed it.
            try
            {
                if (string.IsNullOrEmpty(desc))
                {
                    // Unlike ClearATag1, a null input comes back as an empty string.
                    return string.Empty;
                }
                HtmlDocument myDoc = new HtmlDocument();
                myDoc.LoadHtml(desc);
                var htmlNodeList = myDoc.DocumentNode.Descendants("a");
                if (htmlNodeList != null)
                {
                    List<HtmlNode> htmlNodeArray = new List<HtmlNode>();
                    foreach (var htmlNode in htmlNodeList)
                    {
                        if (!string.IsNullOrEmpty(htmlNode.InnerHtml))
                        {
                            // A case-insensitive substring test, so any inner HTML containing
                            // "img" anywhere counts as an image link.
                            if (htmlNode.InnerHtml.ToLower().Contains("img"))
                                htmlNodeArray.Add(htmlNode);
                        }
                    }
                    // Up to two image anchors are kept. With more, the table around the first one
                    // is removed, and the method runs again on the new text; when the first one is
                    // in no table, the text is kept as it is.
                    if (htmlNodeArray != null && htmlNodeArray.Count > 2)
                    {
                        HtmlNode htmlNode2 = htmlNodeArray[0];
                        htmlNode2 = GetParentHtmlNode(htmlNode2);
                        // GetParentHtmlNode stops at a node whose parent is not td, tr or tbody.
                        // Only when that parent is a table is the table removed and the method
                        // called again on the new text.
                        if (htmlNode2.ParentNode.Name.ToLower().Equals("table"))
                        {
                            htmlNode2.ParentNode.Remove();
                            desc = myDoc.DocumentNode.InnerHtml;
                            return ClearATag2(desc);
                        }
                    }
                    // Below the threshold, the reserialized document is returned rather than the
                    // original string.
                    desc = myDoc.DocumentNode.InnerHtml;
                }
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog(ex);
            }
            return desc;
        }

        /// <summary>
        /// Unlike GetFinalHtmlNode, this checks only the parent's name. For table&gt;tr&gt;td&gt;a,
        /// it climbs from a to td and then to tr, and returns tr because tr's parent is the table.
        /// </summary>
        private HtmlNode GetParentHtmlNode(HtmlNode htmlNode)
        {
            if (htmlNode.ParentNode == null || htmlNode.ParentNode.Name.Equals("#Document", StringComparison.OrdinalIgnoreCase))
                return htmlNode;
            if (htmlNode.ParentNode.Name.ToLower().Equals("td") || htmlNode.ParentNode.Name.ToLower().Equals("tr") || htmlNode.ParentNode.Name.ToLower().Equals("tbody"))
                return GetParentHtmlNode(htmlNode.ParentNode);
            return htmlNode;
        }
    }
}
