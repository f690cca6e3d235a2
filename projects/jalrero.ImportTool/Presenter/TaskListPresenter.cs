/*
 * Drives the task list screen of an import tool and the upload of a task's items through a chain
 * of step presenters. Start loads tasks from ITaskListService and either binds them to a lazily
 * created TaskListView or hands over to a no-data presenter. The view then calls back into
 * ExecUpload, DeleteTask and the help-link methods. ExecUpload checks a per-shop upload quota
 * against two HTTP endpoints, may rewrite an item's sell properties, and then routes the task to
 * one step presenter chosen by the task's platform flags and an upload-state string. Step
 * presenters are fetched from ObjectGetter only on first use and stamped with CommonData.ToolCode,
 * and the string-normalization helpers are reached only through TransProperty.
 */
namespace jalrero.ImportTool.Presenter
{
    using DevExpress.XtraEditors;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Renrafen.CommonUtil;
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
    using Renrafen.Tool.ComModule.PicMove.IPresenter;
    using Renrafen.Tool.ComModule.Upload.IPresenter;
    using Renrafen.Tool.ComModule.UploadItemStep.IPrensenter;
    using Renrafen.Tool.ComModule.UploadTmallItemStep.IPresenter;
    using TmallStep = Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Top.Api.Request;
    using jalrero.ImportTool.Common;
    using jalrero.ImportTool.IPresenter;
    using jalrero.ImportTool.IService;
    using jalrero.ImportTool.View;

    /// <summary>
    /// Keeps one cached instance per step presenter, two parallel sets for the Tmall and non-Tmall
    /// flows, plus the view it owns and disposes.
    /// </summary>
    public class TaskListPresenter : ITaskListPresenter, IPresenterBase
    {
        /// <summary>
        /// Service used for every task, item and property read or write in this presenter.
        /// </summary>
        private ITaskListService _taskListService;
        /// <summary>
        /// Backing field for View; null until first access and again after Dispose.
        /// </summary>
        private TaskListView _view;
        private IFirstSetDefaultValuePrensenter _firstSetDefaultValuePrensenter;
        private IItemRepeatedCheckBarPrensenter _itemRepeatedCheckBarPrensenter;
        private ISecondItemRepeatedCheckPrensenter _secondItemRepeatedCheckPrensenter;
        private IThirdItemDetailCheckPrensenter _thirdItemDetailCheckPrensenter;
        private IFourthNextSetItemInfoPrensenter _fourthNextSetItemInfoPrensenter;
        private IFourthPicMoveCheckPrensenter _fourthPicMoveCheckPrensenter;
        private IFifthItemUploadPrensenter _fifthItemUploadPrensenter;
        private IItemCheckPresenter _itemCheckPresenter;
        private IPicMovePresenter _picMovePresenter;
        private IUploadPresenter _uploadPresenter;
        /// <summary>
        /// Fields from here on hold the Tmall-flow counterparts, typed through the TmallStep alias;
        /// several share simple names with the fields above but are distinct interfaces.
        /// </summary>
        private TmallStep.IFirstSetDefaultValuePrensenter _tmallfirstSetDefaultValuePrensenter;
        private TmallStep.IItemRepeatedCheckBarPrensenter _tmallitemRepeatedCheckBarPrensenter;
        private TmallStep.IThirdItemDetailCheckPrensenter _tmallthirdItemDetailCheckPrensenter;
        private TmallStep.IFourthNextSetItemInfoPrensenter _tmallfourthNextSetItemInfoPrensenter;
        private TmallStep.IFourthPicMoveCheckPrensenter _tmallfourthPicMoveCheckPrensenter;
        private TmallStep.IFifthItemUploadPrensenter _tmallfifthItemUploadPrensenter;
        private ITmallProductCompleteCheckPresenter _tmallProductCompleteCheckPresenter;
        private IUploadTmallProductResultPresenter _tmallUploadTmallProductResultPresenter;
        /// <summary>
        /// Unlike the step presenters, resolved eagerly when this presenter is constructed and
        /// exposed as a public field.
        /// </summary>
        public ISelectImportPackagePresenter SelectImportPackagePresenter = ObjectGetter.GetPresenter<ISelectImportPackagePresenter>();

        /// <summary>
        /// Only stores the service; no view or step presenter exists until first needed.
        /// </summary>
        public TaskListPresenter(ITaskListService taskListService)
        {
            this._taskListService = taskListService;
        }

        /// <summary>
        /// Resolves the presenter on first access and sets its ToolCode once; later reads return
        /// the same instance. Every presenter property below follows the same pattern.
        /// </summary>
        public IFirstSetDefaultValuePrensenter FirstSetDefaultValuePrensenter
        {
            get
            {
                if (this._firstSetDefaultValuePrensenter == null)
                {
                    this._firstSetDefaultValuePrensenter = ObjectGetter.GetPresenter<IFirstSetDefaultValuePrensenter>();
                    this._firstSetDefaultValuePrensenter.ToolCode = CommonData.ToolCode;
                }
                return this._firstSetDefaultValuePrensenter;
            }
        }

        public ISecondItemRepeatedCheckPrensenter SecondItemRepeatedCheckPrensenter
        {
            get
            {
                if (this._secondItemRepeatedCheckPrensenter == null)
                {
                    this._secondItemRepeatedCheckPrensenter = ObjectGetter.GetPresenter<ISecondItemRepeatedCheckPrensenter>();
                    this._secondItemRepeatedCheckPrensenter.ToolCode = CommonData.ToolCode;
                }
                return this._secondItemRepeatedCheckPrensenter;
            }
        }

        public IThirdItemDetailCheckPrensenter ThirdItemDetailCheckPrensenter
        {
            get
            {
                if (this._thirdItemDetailCheckPrensenter == null)
                {
                    this._thirdItemDetailCheckPrensenter = ObjectGetter.GetPresenter<IThirdItemDetailCheckPrensenter>();
                    this._thirdItemDetailCheckPrensenter.ToolCode = CommonData.ToolCode;
                }
                return this._thirdItemDetailCheckPrensenter;
            }
        }

        public IFourthPicMoveCheckPrensenter FourthPicMoveCheckPrensenter
        {
            get
            {
                if (this._fourthPicMoveCheckPrensenter == null)
                {
                    this._fourthPicMoveCheckPrensenter = ObjectGetter.GetPresenter<IFourthPicMoveCheckPrensenter>();
                    this._fourthPicMoveCheckPrensenter.ToolCode = CommonData.ToolCode;
                }
                return this._fourthPicMoveCheckPrensenter;
            }
        }

        public IFourthNextSetItemInfoPrensenter FourthNextSetItemInfoPrensenter
        {
            get
            {
                if (this._fourthNextSetItemInfoPrensenter == null)
                {
                    this._fourthNextSetItemInfoPrensenter = ObjectGetter.GetPresenter<IFourthNextSetItemInfoPrensenter>();
                    this._fourthNextSetItemInfoPrensenter.ToolCode = CommonData.ToolCode;
                }
                return this._fourthNextSetItemInfoPrensenter;
            }
        }

        public IFifthItemUploadPrensenter FifthItemUploadPrensenter
        {
            get
            {
                if (this._fifthItemUploadPrensenter == null)
                {
                    this._fifthItemUploadPrensenter = ObjectGetter.GetPresenter<IFifthItemUploadPrensenter>();
                    this._fifthItemUploadPrensenter.ToolCode = CommonData.ToolCode;
                }
                return this._fifthItemUploadPrensenter;
            }
        }

        public IItemRepeatedCheckBarPrensenter ItemRepeatedCheckBarPrensenter
        {
            get
            {
                if (this._itemRepeatedCheckBarPrensenter == null)
                {
                    this._itemRepeatedCheckBarPrensenter = ObjectGetter.GetPresenter<IItemRepeatedCheckBarPrensenter>();
                    this._itemRepeatedCheckBarPrensenter.ToolCode = CommonData.ToolCode;
                }
                return this._itemRepeatedCheckBarPrensenter;
            }
        }

        public IItemCheckPresenter ItemCheckPresenter
        {
            get
            {
                if (this._itemCheckPresenter == null)
                {
                    this._itemCheckPresenter = ObjectGetter.GetPresenter<IItemCheckPresenter>();
                    this._itemCheckPresenter.ToolCode = CommonData.ToolCode;
                }
                return this._itemCheckPresenter;
            }
        }

        public IPicMovePresenter PicMovePresenter
        {
            get
            {
                if (this._picMovePresenter == null)
                {
                    this._picMovePresenter = ObjectGetter.GetPresenter<IPicMovePresenter>();
                    this._picMovePresenter.ToolCode = CommonData.ToolCode;
                }
                return this._picMovePresenter;
            }
        }

        public IUploadPresenter UploadPresenter
        {
            get
            {
                if (this._uploadPresenter == null)
                {
                    this._uploadPresenter = ObjectGetter.GetPresenter<IUploadPresenter>();
                    this._uploadPresenter.ToolCode = CommonData.ToolCode;
                }
                return this._uploadPresenter;
            }
        }

        /// <summary>
        /// Tmall counterpart of FirstSetDefaultValuePrensenter, used for upload state "5" in the
        /// Tmall branch of ExecUpload.
        /// </summary>
        public TmallStep.IFirstSetDefaultValuePrensenter TimallFirstSetDefaultValuePrensenter
        {
            get
            {
                if (this._tmallfirstSetDefaultValuePrensenter == null)
                {
                    this._tmallfirstSetDefaultValuePrensenter = ObjectGetter.GetPresenter<TmallStep.IFirstSetDefaultValuePrensenter>();
                    this._tmallfirstSetDefaultValuePrensenter.ToolCode = CommonData.ToolCode;
                }
                return this._tmallfirstSetDefaultValuePrensenter;
            }
        }

        public TmallStep.IItemRepeatedCheckBarPrensenter TmallItemRepeatedCheckBarPrensenter
        {
            get
            {
                if (this._tmallitemRepeatedCheckBarPrensenter == null)
                {
                    this._tmallitemRepeatedCheckBarPrensenter = ObjectGetter.GetPresenter<TmallStep.IItemRepeatedCheckBarPrensenter>();
                    this._tmallitemRepeatedCheckBarPrensenter.ToolCode = CommonData.ToolCode;
                }
                return this._tmallitemRepeatedCheckBarPrensenter;
            }
        }

        public TmallStep.IThirdItemDetailCheckPrensenter TmallThirdItemDetailCheckPrensenter
        {
            get
            {
                if (this._tmallthirdItemDetailCheckPrensenter == null)
                {
                    this._tmallthirdItemDetailCheckPrensenter = ObjectGetter.GetPresenter<TmallStep.IThirdItemDetailCheckPrensenter>();
                    this._tmallthirdItemDetailCheckPrensenter.ToolCode = CommonData.ToolCode;
                }
                return this._tmallthirdItemDetailCheckPrensenter;
            }
        }

        public TmallStep.IFourthPicMoveCheckPrensenter TmallFourthPicMoveCheckPrensenter
        {
            get
            {
                if (this._tmallfourthPicMoveCheckPrensenter == null)
                {
                    this._tmallfourthPicMoveCheckPrensenter = ObjectGetter.GetPresenter<TmallStep.IFourthPicMoveCheckPrensenter>();
                    this._tmallfourthPicMoveCheckPrensenter.ToolCode = CommonData.ToolCode;
                }
                return this._tmallfourthPicMoveCheckPrensenter;
            }
        }

        public TmallStep.IFourthNextSetItemInfoPrensenter TmallFourthNextSetItemInfoPrensenter
        {
            get
            {
                if (this._tmallfourthNextSetItemInfoPrensenter == null)
                {
                    this._tmallfourthNextSetItemInfoPrensenter = ObjectGetter.GetPresenter<TmallStep.IFourthNextSetItemInfoPrensenter>();
                    this._tmallfourthNextSetItemInfoPrensenter.ToolCode = CommonData.ToolCode;
                }
                return this._tmallfourthNextSetItemInfoPrensenter;
            }
        }

        public TmallStep.IFifthItemUploadPrensenter TmallFifthItemUploadPrensenter
        {
            get
            {
                if (this._tmallfifthItemUploadPrensenter == null)
                {
                    this._tmallfifthItemUploadPrensenter = ObjectGetter.GetPresenter<TmallStep.IFifthItemUploadPrensenter>();
                    this._tmallfifthItemUploadPrensenter.ToolCode = CommonData.ToolCode;
                }
                return this._tmallfifthItemUploadPrensenter;
            }
        }

        /// <summary>
        /// Handles Tmall upload states "0" through "3" in ExecUpload.
        /// </summary>
        public ITmallProductCompleteCheckPresenter TmallProductCompleteCheckPresenter
        {
            get
            {
                if (this._tmallProductCompleteCheckPresenter == null)
                {
                    this._tmallProductCompleteCheckPresenter = ObjectGetter.GetPresenter<ITmallProductCompleteCheckPresenter>();
                    this._tmallProductCompleteCheckPresenter.ToolCode = CommonData.ToolCode;
                }
                return this._tmallProductCompleteCheckPresenter;
            }
        }

        /// <summary>
        /// Handles Tmall upload state "4" in ExecUpload.
        /// </summary>
        public IUploadTmallProductResultPresenter TmallUploadTmallProductResultPresenter
        {
            get
            {
                if (this._tmallUploadTmallProductResultPresenter == null)
                {
                    this._tmallUploadTmallProductResultPresenter = ObjectGetter.GetPresenter<IUploadTmallProductResultPresenter>();
                    this._tmallUploadTmallProductResultPresenter.ToolCode = CommonData.ToolCode;
                }
                return this._tmallUploadTmallProductResultPresenter;
            }
        }

        /// <summary>
        /// Forwards to the view, creating it first if it was never built or Dispose cleared it.
        /// </summary>
        public void AutoExecUpload()
        {
            this.View.AutoExecUpload();
        }

        /// <summary>
        /// Start calls this only with a non-empty list, which the trailing-comma trim below depends
        /// on: with no tasks LastIndexOf returns -1 and Substring would throw.
        /// </summary>
        private void GetDateAndBindView(IList<Sp_task> taskList)
        {
            StringBuilder builder = new StringBuilder();
            foreach (Sp_task task in taskList)
            {
                builder.Append(task.Id.ToString() + ",");
            }
            string id = builder.ToString();
            id = id.Substring(0, id.LastIndexOf(','));
            this.View.BindGridView(taskList);
        }

        /// <summary>
        /// Accepts the rewritten value only when CheckTxb finds that the whole result fits its
        /// slash-separated token patterns; otherwise the input comes back unchanged. Example:
        /// "S/M/L" becomes "S/M" in GetNewInfo1, which CheckTxb accepts through its two-part
        /// alternative.
        /// </summary>
        private string GetNewInfo(string OldInfo)
        {
            if (this.CheckTxb(this.GetNewInfo1(OldInfo)))
            {
                return this.GetNewInfo1(OldInfo);
            }
            return OldInfo;
        }

        /// <summary>
        /// Rewrites a size-like value in stages: strip CJK characters, expand "2X" to "5X" into
        /// repeated X, map full-width parentheses to ASCII, drop dotted slash segments, then pick
        /// the text inside or outside one pair of parentheses, or cut to two slash-separated parts.
        /// </summary>
        private string GetNewInfo1(string OldInfo)
        {
            // Keeps the untouched input for the early return in the dotted-segment block.
            string oldStr = OldInfo;
            OldInfo = this.GetEnglishStr(OldInfo);
            // For example "5XL" becomes "XXXXXL".
            OldInfo = OldInfo.Replace("5X", "XXXXX").Replace("4X", "XXXX").Replace("3X", "XXX").Replace("2X", "XX");
            // Full-width brackets are normalized so the "(" and ")" searches below also catch
            // them.
            OldInfo = OldInfo.Replace("（", "(").Replace("）", ")");
            string newInfoStr = "";
            // When both a dot and a slash appear, segments after the first that contain a dot are
            // dropped: "36/36.5/37" becomes "36/37". The first segment is kept even if dotted,
            // since the loop stops at index 1.
            if ((OldInfo.IndexOf(".") >= 0) && (OldInfo.IndexOf("/") >= 0))
            {
                string[] strArray = OldInfo.Split(new char[] { '/' });
                IList<string> list = new List<string>();
                foreach (string info in strArray)
                {
                    list.Add(info);
                }
                for (int i = list.Count - 1; i > 0; i--)
                {
                    if (list[i].IndexOf(".") >= 0)
                    {
                        list.Remove(list[i]);
                    }
                }
                if (list.Count == 0)
                {
                    return oldStr;
                }
                OldInfo = "";
                foreach (string info in list)
                {
                    OldInfo = OldInfo + info + "/";
                }
                // Trim removes the separator appended after the last segment.
                OldInfo = OldInfo.Trim(new char[] { '/' });
            }
            // From here on, the fallback value is the cleaned text, not the caller's input.
            oldStr = OldInfo;
            if (OldInfo.IndexOf("/") >= 0)
            {
                // Only the first "(" and first ")" are used. outsideText is the text before "("
                // when there is any, otherwise the text after ")".
                if ((OldInfo.IndexOf("(") >= 0) && (OldInfo.IndexOf(")") >= 0))
                {
                    string outsideText = "";
                    string insideText = "";
                    if (OldInfo.IndexOf("(") > 0)
                    {
                        if (OldInfo.IndexOf("(") != 0)
                        {
                            outsideText = OldInfo.Substring(0, OldInfo.IndexOf("("));
                        }
                    }
                    else if ((OldInfo.Length - OldInfo.IndexOf(")")) - 1 != 0)
                    {
                        // When "(" is at index 0, the outside text is what follows ")": for
                        // "(165/88A)M", IndexOf(")") is 8, the length is 10, so Substring(9, 1)
                        // gives "M".
                        outsideText = OldInfo.Substring(OldInfo.IndexOf(")") + 1, (OldInfo.Length - OldInfo.IndexOf(")")) - 1);
                    }
                    if ((OldInfo.IndexOf(")") - OldInfo.IndexOf("(")) - 1 != 0)
                    {
                        // Text strictly between the parentheses; stays empty when they are
                        // adjacent.
                        insideText = OldInfo.Substring(OldInfo.IndexOf("(") + 1, (OldInfo.IndexOf(")") - OldInfo.IndexOf("(")) - 1);
                    }
                    string outsideFirst = "";
                    string insideFirst = "";
                    if (!string.IsNullOrEmpty(outsideText))
                    {
                        outsideFirst = outsideText.Substring(0, 1);
                    }
                    if (!string.IsNullOrEmpty(insideText))
                    {
                        insideFirst = insideText.Substring(0, 1);
                    }
                    if (insideText.IndexOf(".") >= 0)
                    {
                        newInfoStr = outsideText;
                    }
                    else
                    {
                        newInfoStr = insideText;
                    }
                    // The final choice depends on whether DataConvert.ToInt gives a positive value
                    // for the first character of each part. If both are positive or both are zero,
                    // only the inside text is kept, with spaces turned into slashes. Otherwise the
                    // numeric-led part comes first. For "M(165/88A)", if "M" converts to 0 and "1"
                    // to 1, the result is "165/88A/M".
                    if (((DataConvert.ToInt(outsideFirst) == 0) && (DataConvert.ToInt(insideFirst) == 0)) || ((DataConvert.ToInt(outsideFirst) > 0) && (DataConvert.ToInt(insideFirst) > 0)))
                    {
                        newInfoStr = insideText.Trim().Replace(" ", "/");
                    }
                    else if (DataConvert.ToInt(outsideFirst) > 0)
                    {
                        newInfoStr = outsideText.Trim() + "/" + insideText.Trim();
                    }
                    else
                    {
                        newInfoStr = insideText.Trim() + "/" + outsideText.Trim();
                    }
                }
                else
                {
                    // Without parentheses, the value is cut to its first two slash-separated
                    // parts.
                    newInfoStr = this.getStringOutLength(OldInfo);
                }
            }
            else if ((OldInfo.IndexOf("(") >= 0) && (OldInfo.IndexOf(")") >= 0))
            {
                // With parentheses but no slash, the inside text is used, or the outside text when
                // the inside has a dot. If that choice is empty, whichever part is non-empty is
                // used instead. For "M(165)" this gives "165", and for "M(36.5)" it gives "M".
                string outsideText = "";
                string insideText = "";
                if (OldInfo.IndexOf("(") > 0)
                {
                    if (OldInfo.IndexOf("(") != 0)
                    {
                        outsideText = OldInfo.Substring(0, OldInfo.IndexOf("("));
                    }
                }
                else if ((OldInfo.Length - OldInfo.IndexOf(")")) - 1 != 0)
                {
                    outsideText = OldInfo.Substring(OldInfo.IndexOf(")") + 1, (OldInfo.Length - OldInfo.IndexOf(")")) - 1);
                }
                if ((OldInfo.IndexOf(")") - OldInfo.IndexOf("(")) - 1 != 0)
                {
                    insideText = OldInfo.Substring(OldInfo.IndexOf("(") + 1, (OldInfo.IndexOf(")") - OldInfo.IndexOf("(")) - 1);
                }
                if (!string.IsNullOrEmpty(outsideText))
                {
                    outsideText.Substring(0, 1);
                }
                if (!string.IsNullOrEmpty(insideText))
                {
                    insideText.Substring(0, 1);
                }
                if (insideText.IndexOf(".") >= 0)
                {
                    newInfoStr = outsideText;
                }
                else
                {
                    newInfoStr = insideText;
                }
                if (string.IsNullOrEmpty(newInfoStr))
                {
                    if (string.IsNullOrEmpty(outsideText) || string.IsNullOrEmpty(insideText))
                    {
                        if (string.IsNullOrEmpty(outsideText))
                        {
                            newInfoStr = insideText;
                        }
                        else
                        {
                            newInfoStr = outsideText;
                        }
                    }
                }
            }
            // When nothing was chosen, as for a plain "XL" with no slash or parentheses, the
            // cleaned text is returned.
            if (string.IsNullOrEmpty(newInfoStr))
            {
                return oldStr;
            }
            return newInfoStr;
        }

        /// <summary>
        /// Recursively drops the last slash segment until fewer than three remain: "S/M/L/XL"
        /// becomes "S/M/L", then "S/M". A string with no slash is returned as is.
        /// </summary>
        private string getStringOutLength(string Oldstr)
        {
            string[] strArray = Oldstr.Split(new char[] { '/' });
            if (strArray.Length >= 3)
            {
                Oldstr = Oldstr.Substring(0, Oldstr.LastIndexOf("/"));
                return this.getStringOutLength(Oldstr);
            }
            return Oldstr;
        }

        /// <summary>
        /// Removes country and region codes in upper and lower case, anywhere in the string and not
        /// only as whole words. "AUS" is removed before "US", so it leaves no stray "A". "EUR42"
        /// becomes "42". If nothing is left, as with "US", the original string is returned.
        /// </summary>
        private string GetNewStr(string str)
        {
            string stripped = "";
            stripped = str.Replace("AUS", "").Replace("EUR", "").Replace("DE", "").Replace("DK", "").Replace("FR", "").Replace("IT", "").Replace("JP", "").Replace("RU", "").Replace("UK", "").Replace("US", "").Replace("aus", "").Replace("eur", "").Replace("de", "").Replace("dk", "").Replace("fr", "").Replace("it", "").Replace("jp", "").Replace("ru", "").Replace("uk", "").Replace("us", "");
            if (string.IsNullOrEmpty(stripped))
            {
                return str;
            }
            return stripped;
        }

        /// <summary>
        /// Null or empty input yields an empty string, so callers can chain string methods on the
        /// result.
        /// </summary>
        private string GetEnglishStr(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            return this.GetNoChineseStr(str);
        }

        private string GetNoChineseStr(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            // Removes runs of characters in U+4E00 to U+9FA5, the basic CJK unified ideograph
            // block; Latin letters, digits and punctuation remain.
            Regex regex = new Regex("[\\u4E00-\\u9FA5]+");
            return regex.Replace(str, "");
        }

        /// <summary>
        /// Opens the configured help page in the default browser; an empty config value does
        /// nothing.
        /// </summary>
        public void LinkUse()
        {
            string urlpath = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "HowToImport", "");
            if (!string.IsNullOrEmpty(urlpath))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(urlpath);
            }
        }

        /// <summary>
        /// Same as LinkUse, but reads a different config key.
        /// </summary>
        public void GetImportPackage()
        {
            string urlpath = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "HowToGetAndImportData", "");
            if (!string.IsNullOrEmpty(urlpath))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(urlpath);
            }
        }

        /// <summary>
        /// Entry point for uploading a task from the list. upStateId selects which step presenter
        /// handles the task. A value outside the listed cases falls through with no action.
        /// </summary>
        public void ExecUpload(int tId, string upStateId)
        {
            Sp_task spTask = this._taskListService.GetTastById(tId);
            Sys_shop shopById = ToolServer.ShopData.GetShopById(spTask.Shopid);
            // Shops whose OrderVer equals this literal skip the quota check entirely.
            if (shopById.OrderVer != "高级版")
            {
                // num is the number of items this upload would add.
                IList<Sp_item> list = this._taskListService.getItemidsByTaskId(tId);
                int num = list.Count;
                // Default cap is 10000, lowered to 5 for the second OrderVer literal below.
                int num2 = 10000;
                if (shopById.OrderVer == "试用版")
                {
                    num2 = 5;
                }
                // Whitelist query. The password parameter is rebuilt on each call from the current
                // platform time.
                string url = "http://upload-count.example/UploadItemCount/GetWhiteListUser?username=" + Uri.EscapeDataString(shopById.Name ?? string.Empty) + "&pwd=" + this.GetSszgpassword();
                string str2 = this.doGet(url);
                // An empty reply leaves the default cap in place; doGet returns an empty string on
                // any failure.
                if (!string.IsNullOrEmpty(str2))
                {
                    JObject obj3 = (JObject)JsonConvert.DeserializeObject(str2);
                    bool flag = DataConvert.ToBoolean(obj3["isSuccess"]);
                    if (flag && (obj3["entity"] != null))
                    {
                        try
                        {
                            // The raw-text check and the empty catch guard against an entity
                            // without a Status; any failure there keeps the cap as it is. Status 1
                            // sets the cap to 10000 and Status 2 to 1000000, whatever the
                            // OrderVer.
                            if (str2.IndexOf("\"entity\":null") < 0)
                            {
                                int num3 = DataConvert.ToInt(obj3["entity"]["Status"]);
                                if (num3 == 1)
                                {
                                    num2 = 0x2710;
                                }
                                else if (num3 == 2)
                                {
                                    num2 = 0xf4240;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                int num4 = 0;
                // Count query for items already uploaded. Unlike the whitelist query, an empty or
                // unsuccessful reply here stops the upload with a message.
                string str3 = "http://upload-count.example/UploadItemCount/GetCountEntity?username=" + Uri.EscapeDataString(shopById.Name ?? string.Empty) + "&pwd=" + this.GetSszgpassword();
                string str4 = this.doGet(str3);
                if (!string.IsNullOrEmpty(str4))
                {
                    JObject obj4 = (JObject)JsonConvert.DeserializeObject(str4);
                    bool flag2 = DataConvert.ToBoolean(obj4["isSuccess"]);
                    if (!flag2)
                    {
                        XtraMessageBox.Show("获取可上传数量失败，错误原因:" + str4);
                        return;
                    }
                    // A missing entity counts as zero items used.
                    if (obj4["entity"] == null)
                    {
                        num4 = 0;
                    }
                    else
                    {
                        num4 = DataConvert.ToInt(obj4["entity"]["count"]);
                    }
                    // Example: with a cap of 5, 3 items already uploaded and 4 items in the task,
                    // 5 < 7, so the message offers 2 more and the upload stops.
                    if (num2 < (num4 + num))
                    {
                        XtraMessageBox.Show("上传商品数量超出上限。当前店铺最多再上传" + (num2 - num4) + "条");
                        return;
                    }
                }
                else
                {
                    XtraMessageBox.Show("获取可上传数量失败，请重试");
                    return;
                }
            }
            // For Sysid 1 the seller info is requested first, then Istmall is copied from the shop
            // record when one exists, so the branch below reads the shop's flag.
            if (spTask.Sysid == 1)
            {
                UserSellerGetRequest request = new UserSellerGetRequest();
                request.Fields = "user_id,nick";
                ToolServer.Taobao.UserSellerGet(request, spTask.Shopid);
                if (ToolServer.ShopData.GetShopById(spTask.Shopid) != null)
                {
                    spTask.Istmall = ToolServer.ShopData.GetShopById(spTask.Shopid).Istmall;
                }
            }
            string str5 = upStateId;
            if (DataConvert.ToBoolean(spTask.Istmall) && (spTask.Sysid == 1))
            {
                // Only tasks whose Remark contains this marker get their sell properties
                // rewritten, and only for items whose category is found and has IsNewSellPro
                // false.
                if (spTask.Remark.IndexOf("isFromRenrafen") >= 0)
                {
                    IList<Sp_item> list2 = this._taskListService.getItemidsByTaskId(spTask.Id);
                    if (list2 != null)
                    {
                        foreach (Sp_item item in list2)
                        {
                            Sys_sysSort sortById = ToolServer.ProductData.GetSortById(item.Syssortid);
                            if ((sortById != null) && !sortById.IsNewSellPro)
                            {
                                this.TransProperty(item);
                            }
                        }
                    }
                }
                // Tmall states map to steps, with several states sharing one presenter; "0" starts
                // the completeness check.
                if (str5 != null)
                {
                    switch (str5)
                    {
                        case "0":
                            this.TmallProductCompleteCheckPresenter.Start(spTask);
                            return;

                        case "1":
                        case "2":
                            this.TmallProductCompleteCheckPresenter.ShowTmallProductResult(spTask);
                            return;

                        case "3":
                            this.TmallProductCompleteCheckPresenter.UploadTmallProduct(spTask, true);
                            return;

                        case "4":
                            this.TmallUploadTmallProductResultPresenter.Start(spTask);
                            return;

                        case "5":
                            this.TimallFirstSetDefaultValuePrensenter.Start(tId);
                            return;

                        case "6":
                        case "7":
                            this.TmallItemRepeatedCheckBarPrensenter.Start(spTask);
                            return;

                        case "8":
                        case "9":
                            this.TmallThirdItemDetailCheckPrensenter.ReOpenShowResult(spTask);
                            return;

                        case "10":
                        case "11":
                            this.TmallFourthPicMoveCheckPrensenter.ReOpenShowResult(spTask);
                            return;

                        case "12":
                            this.TmallFourthNextSetItemInfoPrensenter.Start(spTask);
                            return;

                        case "13":
                        case "14":
                        case "15":
                        case "16":
                            this.TmallFifthItemUploadPrensenter.ReOpenShowResult(spTask);
                            return;
                    }
                }
            }
            else if (str5 != null)
            {
                // The non-Tmall branch uses its own numbering: "0" starts default values and "8"
                // to "11" reopen the upload result.
                switch (str5)
                {
                    case "0":
                        this.FirstSetDefaultValuePrensenter.Start(tId);
                        return;

                    case "1":
                    case "2":
                        this.ItemRepeatedCheckBarPrensenter.Start(spTask);
                        return;

                    case "3":
                    case "4":
                        this.ThirdItemDetailCheckPrensenter.ReOpenShowResult(spTask);
                        return;

                    case "5":
                    case "6":
                        this.FourthPicMoveCheckPrensenter.ReOpenShowResult(spTask);
                        return;

                    case "7":
                        this.FourthNextSetItemInfoPrensenter.Start(spTask);
                        return;

                    case "8":
                    case "9":
                    case "10":
                    case "11":
                        this.FifthItemUploadPrensenter.ReOpenShowResult(spTask);
                        return;
                }
            }
        }

        /// <summary>
        /// Returns the response body, or an empty string when the request or the read throws; the
        /// exception is logged. The 15-second timeout replaces the longer one set in GetWebRequest.
        /// The encoding comes from the response charset, defaulting to UTF-8.
        /// </summary>
        private string doGet(string url)
        {
            try
            {
                HttpWebRequest webRequest = this.GetWebRequest(url, "GET");
                webRequest.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                webRequest.Timeout = 15000;
                HttpWebResponse rsp = (HttpWebResponse)webRequest.GetResponse();
                string characterSet = rsp.CharacterSet;
                if (string.IsNullOrEmpty(characterSet))
                {
                    characterSet = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(characterSet);
                return this.GetResponseAsString(rsp, encoding);
            }
            catch (Exception exception)
            {
                Log.WriteLog(exception);
                return "";
            }
        }

        /// <summary>
        /// Builds a keep-alive request with a 3,000,000 ms timeout, which doGet then replaces.
        /// </summary>
        private HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.KeepAlive = true;
            request.UserAgent = "Top4Net";
            request.Timeout = 0x2dc6c0;
            return request;
        }

        /// <summary>
        /// Closes the reader, the stream and the response in finally, so they are released even
        /// when reading throws.
        /// </summary>
        private string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            Stream stream = null;
            StreamReader reader = null;
            try
            {
                stream = rsp.GetResponseStream();
                reader = new StreamReader(stream, encoding);
                return reader.ReadToEnd();
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
                if (rsp != null)
                {
                    rsp.Close();
                }
            }
        }

        /// <summary>
        /// Builds the query password as a fixed prefix plus the minutes elapsed since midnight of
        /// the platform time, fractions included. At 09:30:15 that is 570.25, giving the prefix
        /// followed by "570.25". The number is formatted with the current culture.
        /// </summary>
        public string GetSszgpassword()
        {
            string str = "YOUR_SERVICE_PASSWORD_PREFIX";
            // Rebuilding the date string with a zero time gives midnight of the same day.
            string time = ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime time3 = DateTime.Parse(time);
            TimeSpan span = ToolServer.Taobao.TaobaoTime.Subtract(time3);
            return (str + span.TotalMinutes);
        }

        /// <summary>
        /// Rebuilds an item's sell properties. Each one is copied with a fresh Modifytime and gets
        /// an Aliasname, and possibly a new PicUrl, from the item's other sell properties. The
        /// item's whole set is then replaced by the copies.
        /// </summary>
        private void TransProperty(Sp_item item)
        {
            IList<Sp_property> spIsSellProList = this.GetSpIsSellProList(item.Id);
            IList<Sp_property> newProperties = new List<Sp_property>();
            foreach (Sp_property property in spIsSellProList)
            {
                string valueKey = "";
                string sortPropertyName = "";
                // valueKey is the text before the first colon, taken only when that colon is not
                // at index 0. For "20:30" it is "20".
                if (property.Value.IndexOf(":") > 0)
                {
                    valueKey = property.Value.Substring(0, property.Value.IndexOf(":"));
                }
                // When that key converts to a positive number, the category's property table is
                // searched for a row with that key and its Name is kept. sortPropertyName later
                // decides whether size normalization applies.
                if (DataConvert.ToInt(valueKey) > 0)
                {
                    DataTable propertyTable = ToolServer.ProductData.GetPropertyDtBySortId(item.Syssortid);
                    if (propertyTable.Rows.Count > 0)
                    {
                        DataRow[] rowArray = propertyTable.Select("keys = '" + valueKey + "'");
                        if (rowArray.Length > 0)
                        {
                            sortPropertyName = rowArray[0]["Name"].ToString();
                        }
                    }
                }
                // Aliasname is not copied; only the matching loop below sets it.
                Sp_property copy = new Sp_property();
                copy.PicUrl = property.PicUrl;
                copy.Itemid = property.Itemid;
                copy.Sysid = property.Sysid;
                copy.Propertykeys = property.Propertykeys;
                copy.Propertyid = property.Propertyid;
                copy.Value = property.Value;
                copy.Name = property.Name;
                copy.Issellpro = property.Issellpro;
                copy.Modifytime = DateTime.Now;
                copy.Shopid = property.Shopid;
                Sp_property newProperty = copy;
                // Every sell property of the item, including this one, is compared, and a later
                // match overwrites an earlier one.
                foreach (Sp_property otherProperty in spIsSellProList)
                {
                    if (!string.IsNullOrEmpty(otherProperty.Propertykeys))
                    {
                        // With keys present, a match means the other property's Propertykeys equal
                        // this Value with colons removed, and the alias becomes this property's
                        // own Name.
                        if (property.Value.Replace(":", "") == otherProperty.Propertykeys)
                        {
                            newProperty.Aliasname = property.Name;
                        }
                    }
                    else
                    {
                        // Without keys, the system property definition decides. For Valuetype 2
                        // with the same Name, the alias is the other property's Value after code
                        // stripping, plus GetNewInfo when the category property name contains
                        // either of the two characters checked. For Valuetype 3 with the same
                        // Name, the other property's Value becomes PicUrl.
                        Sys_sysProperty propertyById = ToolServer.ProductData.GetPropertyById(otherProperty.Propertyid);
                        if ((propertyById.Valuetype == 2) && (propertyById.Name == property.Name))
                        {
                            if ((sortPropertyName.IndexOf("码") < 0) && (sortPropertyName.IndexOf("尺") < 0))
                            {
                                newProperty.Aliasname = this.GetNewStr(otherProperty.Value);
                            }
                            else
                            {
                                newProperty.Aliasname = this.GetNewInfo(this.GetNewStr(otherProperty.Value));
                            }
                        }
                        else if ((propertyById.Valuetype == 3) && (propertyById.Name == property.Name))
                        {
                            newProperty.PicUrl = otherProperty.Value;
                        }
                    }
                }
                newProperties.Add(newProperty);
            }
            // The old sell-property rows for the item are deleted before the rebuilt list is
            // inserted.
            this._taskListService.DeleteIsSellProperty(item.Id);
            this._taskListService.InsertSpPro(newProperties);
        }

        /// <summary>
        /// Keeps only properties whose Issellpro equals 1, in the order the service returns them.
        /// </summary>
        public IList<Sp_property> GetSpIsSellProList(int itemId)
        {
            IList<Sp_property> properties = this._taskListService.GetSpPropertyList(itemId);
            IList<Sp_property> sellProperties = new List<Sp_property>();
            foreach (Sp_property property in properties)
            {
                if (property.Issellpro == 1)
                {
                    sellProperties.Add(property);
                }
            }
            return sellProperties;
        }

        /// <summary>
        /// Returns true only when the first regex match spans the whole input. The alternatives
        /// allow three slash parts led by digits, two slash parts, or one run of letters, digits
        /// and spaces. "165/88A" and "S/M" pass; "S-M" matches only "S" and fails.
        /// </summary>
        private bool CheckTxb(string str)
        {
            Match match = new Regex(@"(\d+)/(\d+|[a-z A-Z]+|\d+[a-z A-Z]+)/(\d+|[a-z A-Z]+)|((\d+|[a-z A-Z]+)/(\d+[a-z A-Z]+|\d+|[a-z A-Z]+))|((\d|[a-z A-Z])+)").Match(str);
            if (!match.Success)
            {
                return false;
            }
            string matched = match.Value;
            if (matched.Length == str.Length)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Detaches and disposes the view and clears the field, so the next View access builds a
        /// new one.
        /// </summary>
        public void Dispose()
        {
            if (this._view != null)
            {
                this._view.Parent = null;
                this._view.Dispose();
                this._view = null;
            }
        }

        /// <summary>
        /// With no tasks, whether the list is null or empty, the list screen is skipped and the
        /// import flow starts instead.
        /// </summary>
        public void Start()
        {
            IList<Sp_task> taskList = this._taskListService.GetTaskList();
            if ((taskList != null) && (taskList.Count > 0))
            {
                this.GetDateAndBindView(taskList);
                this.View.ShowView();
            }
            else
            {
                this.StartImport();
            }
        }

        /// <summary>
        /// Tears down this presenter's view before handing control to the no-data presenter.
        /// </summary>
        public void StartImport()
        {
            this.Dispose();
            INoDataPresenter presenter = ObjectGetter.GetPresenter<INoDataPresenter>();
            presenter.Start();
        }

        /// <summary>
        /// Deletes only through the service; the grid is not rebound here.
        /// </summary>
        public void DeleteTask(int taskId)
        {
            this._taskListService.DeleteTask(taskId);
        }

        /// <summary>
        /// Creates the view on first use and gives it a reference back to this presenter.
        /// </summary>
        private TaskListView View
        {
            get
            {
                if (this._view == null)
                {
                    this._view = new TaskListView();
                    this._view.Presenter = this;
                }
                return this._view;
            }
        }
    }
}
