/*
 * Shows the finished-import panel for one task and then either starts the upload or defers it to
 * the task list. Start stores the task id and loads a lazily built view into the shared
 * ImportPackageForm. ImportNow closes that form and, for shops whose OrderVer is not "高级版", checks
 * a quota against two HTTP endpoints before handing the task to the Tmall check presenter or the
 * default-value presenter. ImportLater closes the form and opens the task list. Collaborating
 * presenters are fetched on first use through ObjectGetter and cached in fields.
 */
using jalrero.ImportTool.IPresenter;
using jalrero.ImportTool.IService;
using jalrero.ImportTool.View;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.UploadItemStep.IPrensenter;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Net;
using TopSdk;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using jalrero.ImportTool.Common;

namespace jalrero.ImportTool.Presenter
{

    public class ImportFinishedPresenter : IImportFinishedPresenter, IPresenterBase
    {
        #region 视图

        /// <summary>
        /// Created on first read of ImportFinishedView and cleared by Dispose, so each Start gets a
        /// new view.
        /// </summary>
        private ImportFinishedView _importFinishedView;

        private TransSortView _transSortView;
        #endregion 视图

        #region 服务

        /// <summary>
        /// Stored by the constructor but not called in this class.
        /// </summary>
        private ISelectImportpackageService _selectImportpackageService;

        #endregion 服务

        public ImportFinishedPresenter(ISelectImportpackageService selectImportpackageService, ITaskListService taskListService)
        {
            this._selectImportpackageService = selectImportpackageService;
            this._taskListService = taskListService;

        }

        /// <summary>
        /// Set by Start; ImportNow reads it, so Start must run before ImportNow.
        /// </summary>
        private int _taskId;

        private ITaskListService _taskListService;

        #region 组件引用

        #region 类目属性

        private IShowItemListPresenter _showItemListPresenter;

        /// <summary>
        /// Built on first read and cached; ToolCode is set only when the getter creates the
        /// instance, not when a value is assigned through the setter.
        /// </summary>
        public IShowItemListPresenter ShowItemListPresenter
        {
            get
            {
                if (_showItemListPresenter == null)
                {
                    _showItemListPresenter = ObjectGetter.GetPresenter<IShowItemListPresenter>();
                    _showItemListPresenter.ToolCode = CommonData.ToolCode;
                }
                return _showItemListPresenter;
            }
            set
            {
                _showItemListPresenter = value;
            }
        }

        #endregion 类目属性

        #region 商品详情引用

        private IFirstSetDefaultValuePrensenter _firstSetDefaultValuePrensenter;

        /// <summary>
        /// Same lazy pattern as ShowItemListPresenter; ImportNow uses it for non-Tmall tasks.
        /// </summary>
        public IFirstSetDefaultValuePrensenter FirstSetDefaultValuePrensenter
        {
            get
            {
                if (_firstSetDefaultValuePrensenter == null)
                {
                    _firstSetDefaultValuePrensenter = ObjectGetter.GetPresenter<IFirstSetDefaultValuePrensenter>();
                    _firstSetDefaultValuePrensenter.ToolCode = CommonData.ToolCode;
                }
                return _firstSetDefaultValuePrensenter;
            }
            set
            {
                _firstSetDefaultValuePrensenter = value;
            }
        }

        #endregion 商品详情引用

        #region 完成视图

        private ImportFinishedView ImportFinishedView
        {
            get
            {
                if (_importFinishedView == null)
                {
                    _importFinishedView = new ImportFinishedView();
                    // Gives the view a back reference so its buttons can call ImportNow and
                    // ImportLater on this presenter.
                    _importFinishedView.ImportFinishedPresenter = this;
                }
                return _importFinishedView;
            }

        }

        #endregion 完成视图

        #region 任务列表
        ITaskListPresenter _taskListPresnter;

        /// <summary>
        /// Cached on first read; unlike the other presenters it gets no ToolCode here.
        /// </summary>
        public ITaskListPresenter TaskListPresenter
        {
            get
            {
                if (_taskListPresnter == null)
                {
                    _taskListPresnter = ObjectGetter.GetPresenter<ITaskListPresenter>();
                }
                return _taskListPresnter;
            }
        }
        #endregion

        #region 上传完成检查(上传天猫的依赖)

        private ITmallProductCompleteCheckPresenter _tmallProductCompleteCheckPresenter;

        /// <summary>
        /// 上传完成检查
        /// </summary>
        public ITmallProductCompleteCheckPresenter TmallProductCompleteCheckPresenter
        {
            // ImportNow uses this only when the task's Istmall flag converts to true.
            get
            {
                if (_tmallProductCompleteCheckPresenter == null)
                {
                    _tmallProductCompleteCheckPresenter = ObjectGetter.GetPresenter<ITmallProductCompleteCheckPresenter>();
                    _tmallProductCompleteCheckPresenter.ToolCode = CommonData.ToolCode;
                }
                return _tmallProductCompleteCheckPresenter;
            }
        }

        #endregion

        #endregion 组件引用

        #region 完成面板

        public void Start(int taskId, int totalCount, int successCount)
        {
            // Releases any view left from an earlier Start, so the ImportFinishedView getter below
            // builds a new one.
            Dispose();
            _taskId = taskId;
            ImportFinishedView.ShowView(totalCount, successCount);
            ImportPackageForm.GetInstance().LoadView(ImportFinishedView);
        }

        #endregion 完成面板


        #region 导入(立即/稍后)

        public void ImportNow()
        {
            // The view is disposed and the form closed before the quota check, so a rejected check
            // leaves the user with a message box and no open import form.
            Dispose();
            ImportPackageForm.GetInstance().Close();
            #region 校验

            // The task's Shopid picks the shop whose OrderVer and Name drive the quota check.
            Sp_task task = _taskListService.GetTastById(_taskId);

            Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(task.Shopid);
            // Shops with OrderVer "高级版" skip both HTTP calls and go straight to the jump below.
            if (shop.OrderVer != "高级版")
            {
                IList<Sp_item> chList = _taskListService.getItemidsByTaskId(_taskId);
                int uploadCount = chList.Count;//当前上传数量
                // Default limit; the trial version lowers it to 5, but a whitelist Status below
                // can raise it again.
                int totalidCount = 10000;//总的可上传长度
                if (shop.OrderVer == "试用版")
                {
                    totalidCount = 5;  //试用版只能上传5条数据
                }


                // Both requests send the shop name and the value from GetSszgpassword, escaped for
                // the query string.
                string httpUrl = "http://upload-quota.example/UploadItemCount/GetWhiteListUser?username=" + Uri.EscapeDataString(shop.Name ?? string.Empty) + "&pwd=" + Uri.EscapeDataString(GetSszgpassword());
                string resultString = doGet(httpUrl);

                if (!string.IsNullOrEmpty(resultString))
                {
                    JObject jObj = (JObject)JsonConvert.DeserializeObject(resultString);
                    bool issuccess = DataConvert.ToBoolean(jObj["isSuccess"]);//判断是否服务端处理成功
                    // If this call fails, returns empty text, or reports isSuccess false, the
                    // limit set above stays in place and the check goes on.
                    if (issuccess && jObj["entity"] != null)
                    {
                        try
                        {
                            if (resultString.IndexOf("\"entity\":null") < 0)
                            {
                                // Status 1 sets 10000 and Status 2 sets 1000000; any other value
                                // keeps the limit chosen above.
                                int type = DataConvert.ToInt(jObj["entity"]["Status"]);//10000  100万
                                if (type == 1)
                                {
                                    totalidCount = 10000;
                                }
                                else if (type == 2)
                                {
                                    totalidCount = 1000000;
                                }
                            }
                        }
                        catch (Exception ex)
                        { }

                    }
                }
                // Number of items the shop has already uploaded, as reported by the count
                // endpoint.
                int uploadedcount = 0;
                string httpUrl2 = "http://upload-quota.example/UploadItemCount/GetCountEntity?username=" + Uri.EscapeDataString(shop.Name ?? string.Empty) + "&pwd=" + Uri.EscapeDataString(GetSszgpassword());
                string resultString2 = doGet(httpUrl2);
                if (!string.IsNullOrEmpty(resultString2))
                {

                    JObject jObj = (JObject)JsonConvert.DeserializeObject(resultString2);
                    bool issuccess = DataConvert.ToBoolean(jObj["isSuccess"]);//判断是否服务端处理成功
                    // Unlike the whitelist call, a failed count call stops the upload and shows
                    // the raw response text.
                    if (!issuccess)
                    {

                        XtraMessageBox.Show("获取可上传数量失败，错误原因:" + resultString2);
                        return;
                    }
                    // A missing or JSON null entity means nothing has been uploaded yet.
                    if (jObj["entity"] == null || jObj["entity"].Type == JTokenType.Null)
                    {
                        uploadedcount = 0;
                    }
                    else
                    {
                        uploadedcount = DataConvert.ToInt(jObj["entity"]["count"]);
                    }
                    // Example: trial limit 5, 3 already uploaded, 3 items in this task gives 5 <
                    // 6, so upload is refused and the message says 2 more are allowed.
                    if (totalidCount < uploadedcount + uploadCount)
                    {

                        XtraMessageBox.Show("上传商品数量超出上限。当前店铺最多再上传" + (totalidCount - uploadedcount) + "条");
                        return;
                    }
                }
                else
                {

                    // doGet returns empty text when the request throws, so network errors end
                    // here.
                    XtraMessageBox.Show("获取可上传数量失败，请重试");


                    return;
                }
            }
            #endregion 校验

            #region 跳转（天猫跳天猫检测页，淘宝跳默认值页）

            // Tmall tasks get the completeness check first; other tasks go to the default-value
            // step with the task id.
            if (DataConvert.ToBoolean(task.Istmall))
            {
                TmallProductCompleteCheckPresenter.Start(task);
            }
            else
            {
                FirstSetDefaultValuePrensenter.Start(_taskId);
            }

            #endregion 跳转（天猫跳天猫检测页，淘宝跳默认值页）
        }

        #region 调用网络接口



        /// <summary>
        /// GET方式请求一个URL，默认utf-8
        /// </summary>
        private string doGet(string url)
        {
            // Any exception from creating the request, reading the response, or decoding the
            // charset is logged and turned into an empty string, which callers treat as failure.
            string result;
            try
            {
                HttpWebRequest webRequest = GetWebRequest(url, "GET");
                webRequest.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // This overrides the timeout set in GetWebRequest, so the effective limit is 15
                // seconds.
                webRequest.Timeout = 15000;
                HttpWebResponse httpWebResponse = (HttpWebResponse)webRequest.GetResponse();
                string text = httpWebResponse.CharacterSet;
                // When the response names no charset, the body is decoded as UTF-8.
                if (string.IsNullOrEmpty(text))
                {
                    text = "UTF-8";
                }
                var encoding = System.Text.Encoding.GetEncoding(text);
                result = GetResponseAsString(httpWebResponse, encoding);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                result = "";
            }
            return result;
        }
        /// <summary>
        /// Shared setup for requests; doGet replaces the timeout set here.
        /// </summary>
        private HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Method = method;
            httpWebRequest.KeepAlive = true;
            httpWebRequest.UserAgent = "Top4Net";
            httpWebRequest.Timeout = 3000000;
            return httpWebRequest;
        }

        /// <summary>
        /// Reads the whole body with the given encoding; the finally block closes the reader,
        /// stream and response even if the read throws, and the exception then goes up to doGet.
        /// </summary>
        private string GetResponseAsString(HttpWebResponse rsp, System.Text.Encoding encoding)
        {
            System.IO.Stream stream = null;
            System.IO.StreamReader streamReader = null;
            string result;
            try
            {
                stream = rsp.GetResponseStream();
                streamReader = new System.IO.StreamReader(stream, encoding);
                result = streamReader.ReadToEnd();
            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Close();
                    streamReader.Dispose();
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
            return result;
        }

        /// <summary>
        /// Builds the pwd query value from a fixed prefix plus the minutes elapsed since midnight
        /// of the current Taobao time.
        /// </summary>
        public string GetSszgpassword()
        {

            string headchar = "PASSWORD_PREFIX_PLACEHOLDER";
            // Formatting the date and appending midnight, then parsing it back, gives the start of
            // the same day.
            string dateformat = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime datetime0 = DateTime.Parse(dateformat);
            TimeSpan ts = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(datetime0);
            // Example: a time of 10:30:15 is 630.25 minutes after midnight, so the prefix is
            // followed by "630.25" in the default number format.
            return headchar + ts.TotalMinutes;
        }



        #endregion

        #endregion 导入


        /// <summary>
        /// Detaches the view from its parent before disposing it, then clears the field so the next
        /// read of ImportFinishedView builds a new one.
        /// </summary>
        public void Dispose()
        {
            if (_importFinishedView != null)
            {
                _importFinishedView.Parent = null;
                _importFinishedView.Dispose();
                _importFinishedView = null;
            }
        }

        /// <summary>
        /// Deferring skips the quota check and goes straight to the task list.
        /// </summary>
        public void ImportLater()
        {
            Dispose();
            ImportPackageForm.GetInstance().Close();
            TaskListPresenter.Start();
        }
    }
}
