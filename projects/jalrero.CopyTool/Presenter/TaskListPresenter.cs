/*
 * Drives the copy tool's task list screen: it loads tasks and child tasks from ITaskListService
 * into one of two views, starts a copy job, and resumes an upload at the step recorded for a task.
 * OnStartUpload first enforces an upload quota for shops whose OrderVer is not the
 * advanced-edition value. That check combines a local item count with two HTTP GET lookups made
 * through doGet, GetWebRequest and GetResponseAsString, which send the time-derived string from
 * GetSszgpassword. OnStartUpload then routes by upStateId to a step presenter, using the Tmall
 * family when the task's Istmall flag is set and Sysid is 1.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.CopyTool.Common;
using jalrero.CopyTool.IPresenter;
using jalrero.CopyTool.IService;
using jalrero.CopyTool.View;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.UploadItemStep.IPrensenter;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPresenter;
using TmallStep = Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;

namespace jalrero.CopyTool.Presenter
{
    public   class TaskListPresenter : ITaskListPresenter, IPresenterBase
    {

        /// <summary>
        /// Presenters for the generic upload steps. Each stays null until its property is first
        /// read and is then kept for the life of this object; nothing in this class clears them.
        /// </summary>
        private IFifthItemUploadPrensenter _fifthItemUploadPrensenter;
        private IFirstSetDefaultValuePrensenter _firstSetDefaultValuePrensenter;
        private IFourthNextSetItemInfoPrensenter _fourthNextSetItemInfoPrensenter;
        private IFourthPicMoveCheckPrensenter _fourthPicMoveCheckPrensenter;
        private IItemCheckPresenter _itemCheckPresenter;
        private IItemRepeatedCheckBarPrensenter _itemRepeatedCheckBarPrensenter;
        private NoDataView _noDataView;
        private ISecondItemRepeatedCheckPrensenter _secondItemRepeatedCheckPrensenter;
        private TaskListView _taskListView;
        private IThirdItemDetailCheckPrensenter _thirdItemDetailCheckPrensenter;
        private IUploadPresenter _uploadPresenter;


        /// <summary>
        /// Counterparts of the step presenters above from the TmallStep namespace, plus the
        /// complete-check and result presenters, which are used only by the Istmall branch of
        /// OnStartUpload.
        /// </summary>
        private TmallStep.IFirstSetDefaultValuePrensenter _tmallfirstSetDefaultValuePrensenter;
        private TmallStep.IItemRepeatedCheckBarPrensenter _tmallitemRepeatedCheckBarPrensenter;
        private TmallStep.IThirdItemDetailCheckPrensenter _tmallthirdItemDetailCheckPrensenter;
        private TmallStep.IFourthPicMoveCheckPrensenter _tmallfourthPicMoveCheckPrensenter;
        private TmallStep.IFourthNextSetItemInfoPrensenter _tmallfourthNextSetItemInfoPrensenter;
        private TmallStep.IFifthItemUploadPrensenter _tmallfifthItemUploadPrensenter;
        private ITmallProductCompleteCheckPresenter _tmallProductCompleteCheckPresenter;
        private IUploadTmallProductResultPresenter _tmallUploadTmallProductResultPresenter;


        private readonly ITaskListService _taskListService;


         

        /// <summary>
        /// The service supplies tasks, child tasks, item counts and deletion. It is the only
        /// dependency passed in; every other collaborator comes from ObjectGetter.
        /// </summary>
        public TaskListPresenter(ITaskListService taskListService)
        {
            _taskListService = taskListService;
        }

        /// <summary>
        /// Created on first use and given this presenter. Dispose clears it, so the next read after
        /// Dispose builds a new view.
        /// </summary>
        private TaskListView HasDataView
        {
            get
            {
                if (_taskListView == null)
                {
                    _taskListView = new TaskListView();
                    _taskListView.Presenter = this;
                }
                return _taskListView;
            }
        }

        /// <summary>
        /// Shown by Start when the service returns no tasks; built once on first use and then
        /// reused.
        /// </summary>
        private NoDataView NoDataView
        {
            get
            {
                if (_noDataView == null)
                {
                    _noDataView = new NoDataView();
                    _noDataView.Presenter = this;
                }
                return _noDataView;
            }
        }

        /// <summary>
        /// Every step property follows the same pattern: on first read it resolves the interface
        /// through ObjectGetter, sets ToolCode from CommonData and caches the result. Later reads
        /// return the same instance with no further setup.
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
        }

        public ISecondItemRepeatedCheckPrensenter SecondItemRepeatedCheckPrensenter
        {
            get
            {
                if (_secondItemRepeatedCheckPrensenter == null)
                {
                    _secondItemRepeatedCheckPrensenter = ObjectGetter.GetPresenter<ISecondItemRepeatedCheckPrensenter>();
                    _secondItemRepeatedCheckPrensenter.ToolCode = CommonData.ToolCode;
                }
                return _secondItemRepeatedCheckPrensenter;
            }
        }

        public IThirdItemDetailCheckPrensenter ThirdItemDetailCheckPrensenter
        {
            get
            {
                if (_thirdItemDetailCheckPrensenter == null)
                {
                    _thirdItemDetailCheckPrensenter = ObjectGetter.GetPresenter<IThirdItemDetailCheckPrensenter>();
                    _thirdItemDetailCheckPrensenter.ToolCode = CommonData.ToolCode;
                }
                return _thirdItemDetailCheckPrensenter;
            }
        }

        public IFourthPicMoveCheckPrensenter FourthPicMoveCheckPrensenter
        {
            get
            {
                if (_fourthPicMoveCheckPrensenter == null)
                {
                    _fourthPicMoveCheckPrensenter = ObjectGetter.GetPresenter<IFourthPicMoveCheckPrensenter>();
                    _fourthPicMoveCheckPrensenter.ToolCode = CommonData.ToolCode;
                }
                return _fourthPicMoveCheckPrensenter;
            }
        }

        public IFourthNextSetItemInfoPrensenter FourthNextSetItemInfoPrensenter
        {
            get
            {
                if (_fourthNextSetItemInfoPrensenter == null)
                {
                    _fourthNextSetItemInfoPrensenter = ObjectGetter.GetPresenter<IFourthNextSetItemInfoPrensenter>();
                    _fourthNextSetItemInfoPrensenter.ToolCode = CommonData.ToolCode;
                }
                return _fourthNextSetItemInfoPrensenter;
            }
        }

        public IFifthItemUploadPrensenter FifthItemUploadPrensenter
        {
            get
            {
                if (_fifthItemUploadPrensenter == null)
                {
                    _fifthItemUploadPrensenter = ObjectGetter.GetPresenter<IFifthItemUploadPrensenter>();
                    _fifthItemUploadPrensenter.ToolCode = CommonData.ToolCode;
                }
                return _fifthItemUploadPrensenter;
            }
        }

        public IItemRepeatedCheckBarPrensenter ItemRepeatedCheckBarPrensenter
        {
            get
            {
                if (_itemRepeatedCheckBarPrensenter == null)
                {
                    _itemRepeatedCheckBarPrensenter = ObjectGetter.GetPresenter<IItemRepeatedCheckBarPrensenter>();
                    _itemRepeatedCheckBarPrensenter.ToolCode = CommonData.ToolCode;
                }
                return _itemRepeatedCheckBarPrensenter;
            }
        }

        public IItemCheckPresenter ItemCheckPresenter
        {
            get
            {
                if (_itemCheckPresenter == null)
                {
                    _itemCheckPresenter = ObjectGetter.GetPresenter<IItemCheckPresenter>();
                    _itemCheckPresenter.ToolCode = CommonData.ToolCode;
                }
                return _itemCheckPresenter;
            }
        }

        public IUploadPresenter UploadPresenter
        {
            get
            {
                if (_uploadPresenter == null)
                {
                    _uploadPresenter = ObjectGetter.GetPresenter<IUploadPresenter>();
                    _uploadPresenter.ToolCode = CommonData.ToolCode;
                }
                return _uploadPresenter;
            }
        }


        public TmallStep.IFirstSetDefaultValuePrensenter TimallFirstSetDefaultValuePrensenter
        {
            get
            {
                if (_tmallfirstSetDefaultValuePrensenter == null)
                {
                    _tmallfirstSetDefaultValuePrensenter = ObjectGetter.GetPresenter<TmallStep.IFirstSetDefaultValuePrensenter>();
                    _tmallfirstSetDefaultValuePrensenter.ToolCode = CommonData.ToolCode;
                }
                return _tmallfirstSetDefaultValuePrensenter;
            }
        }

        public TmallStep.IItemRepeatedCheckBarPrensenter TmallItemRepeatedCheckBarPrensenter
        {
            get
            {
                if (_tmallitemRepeatedCheckBarPrensenter == null)
                {
                    _tmallitemRepeatedCheckBarPrensenter = ObjectGetter.GetPresenter<TmallStep.IItemRepeatedCheckBarPrensenter>();
                    _tmallitemRepeatedCheckBarPrensenter.ToolCode = CommonData.ToolCode;
                }
                return _tmallitemRepeatedCheckBarPrensenter;
            }
        }

        public TmallStep.IThirdItemDetailCheckPrensenter TmallThirdItemDetailCheckPrensenter
        {
            get
            {
                if (_tmallthirdItemDetailCheckPrensenter == null)
                {
                    _tmallthirdItemDetailCheckPrensenter = ObjectGetter.GetPresenter<TmallStep.IThirdItemDetailCheckPrensenter>();
                    _tmallthirdItemDetailCheckPrensenter.ToolCode = CommonData.ToolCode;
                }
                return _tmallthirdItemDetailCheckPrensenter;
            }
        }

        public TmallStep.IFourthPicMoveCheckPrensenter TmallFourthPicMoveCheckPrensenter
        {
            get
            {
                if (_tmallfourthPicMoveCheckPrensenter == null)
                {
                    _tmallfourthPicMoveCheckPrensenter = ObjectGetter.GetPresenter<TmallStep.IFourthPicMoveCheckPrensenter>();
                    _tmallfourthPicMoveCheckPrensenter.ToolCode = CommonData.ToolCode;
                }
                return _tmallfourthPicMoveCheckPrensenter;
            }
        }

        public TmallStep.IFourthNextSetItemInfoPrensenter TmallFourthNextSetItemInfoPrensenter
        {
            get
            {
                if (_tmallfourthNextSetItemInfoPrensenter == null)
                {
                    _tmallfourthNextSetItemInfoPrensenter = ObjectGetter.GetPresenter<TmallStep.IFourthNextSetItemInfoPrensenter>();
                    _tmallfourthNextSetItemInfoPrensenter.ToolCode = CommonData.ToolCode;
                }
                return _tmallfourthNextSetItemInfoPrensenter;
            }
        }

        public TmallStep.IFifthItemUploadPrensenter TmallFifthItemUploadPrensenter
        {
            get
            {
                if (_tmallfifthItemUploadPrensenter == null)
                {
                    _tmallfifthItemUploadPrensenter = ObjectGetter.GetPresenter<TmallStep.IFifthItemUploadPrensenter>();
                    _tmallfifthItemUploadPrensenter.ToolCode = CommonData.ToolCode;
                }
                return _tmallfifthItemUploadPrensenter;
            }
        }

        public ITmallProductCompleteCheckPresenter TmallProductCompleteCheckPresenter
        {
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

        public IUploadTmallProductResultPresenter TmallUploadTmallProductResultPresenter
        {
            get
            {
                if (_tmallUploadTmallProductResultPresenter == null)
                {
                    _tmallUploadTmallProductResultPresenter = ObjectGetter.GetPresenter<IUploadTmallProductResultPresenter>();
                    _tmallUploadTmallProductResultPresenter.ToolCode = CommonData.ToolCode;
                }
                return _tmallUploadTmallProductResultPresenter;
            }
        }

        #region Method

        /// <summary>
        /// 启动程序
        /// </summary>
        public void Start()
        {
            // A null or empty list selects NoDataView and returns before child tasks are fetched;
            // otherwise both lists go to the task list view together.
            var taskList = _taskListService.GetTaskList();
            if (taskList == null || taskList.Count <= 0)
            {
                NoDataView.ShowView();
                return;
            }
            var childTasks = _taskListService.GetChildTasksList();
            HasDataView.ShowView(taskList, childTasks);
        }


        /// <summary>
        /// Detaches and disposes only the task list view and clears its field, so a later Start
        /// rebuilds it; the cached step presenters stay alive.
        /// </summary>
        public void Dispose()
        {
            if (_taskListView != null)
            {
                _taskListView.Parent = null;
                _taskListView.Dispose();
                _taskListView = null;
            }
        }

        /// <summary>
        /// 开始拷贝
        /// </summary>
        public void OnStartCopy()
        {
            // taskId starts at 0 and StartCopyItem fills it through the out parameter; only a
            // positive id goes on to upload.
            var taskId = 0;
            var startCopyPresenter = ObjectGetter.GetPresenter<IStartCopyItemPresenter>();
            startCopyPresenter.StartCopyItem(out taskId);
            // The list is reloaded before the upload begins, and the upload then starts at step
            // "0", which is the first case in both branches.
            Start();
            if (taskId > 0)
            {
                OnStartUpload(taskId, "0");
            }
        }

        /// <summary>
        /// 删除任务
        /// </summary>
        /// <param name="taskId"></param>
        public void OnDeleteTask(int taskId)
        {
            // Deletion is delegated to the service; the displayed list is not reloaded here.
            _taskListService.DeleteTask(taskId);
        }

        /// <summary>
        /// 开始上传
        /// </summary>
        /// <param name="taskId"></param>
        /// <param name="upStateId"></param>
        public void OnStartUpload(int taskId, string upStateId)
        {
            // The task is loaded first because its Shopid, Id, Istmall and Sysid drive both the
            // quota check and the choice of step.
            Sp_task task = _taskListService.GetTaskById(taskId);


            //验证上传数量
            Sys_shop shop = ToolServer.ShopData.GetShopById( task.Shopid );
      
            // Shops whose OrderVer equals the advanced-edition value skip the quota check entirely
            // and go straight to step dispatch.
            if(shop.OrderVer!="高级版")
            {
                // bct is the number of items in this task, which is the amount the upload would
                // add to the shop's total.
                int bct = _taskListService.GetSpItemCount( task.Id );
           
                // The limit starts at 10000, or at 5 for the trial-edition value, and the
                // whitelist lookup below may replace it.
                int max = 10000;
                if (shop.OrderVer == "试用版")
                {
                    max = 5;
                }
            
                // First lookup: the shop name and the string from GetSszgpassword go as query
                // parameters to ask for the shop's whitelist entry.
                string url = "http://quota.example/UploadItemCount/GetWhiteListUser?username=" + shop.Name + "&pwd=" + GetSszgpassword();
                string json = doGet( url );
                // An empty reply, which is what doGet returns on any failure, leaves the edition
                // limit unchanged instead of aborting.
                if (!string.IsNullOrEmpty( json ))
                {
                 
                    JObject a = JObject.Parse( json );
                    bool isSuccess = DataConvert.ToBoolean( a[ "isSuccess" ] );
                    if (isSuccess && a[ "entity" ] != null)
                    {
                        try
                        {
                            // For an explicit JSON null, Newtonsoft returns a null-typed token
                            // rather than a C# null, so the raw text is checked as well. Errors
                            // inside this block are swallowed and keep the current limit.
                            if(json.IndexOf( "\"entity\":null" )<0)
                            {
                                // Status 1 sets the limit to 10000 and status 2 sets it to
                                // 1000000, replacing even the trial limit of 5; any other status
                                // leaves it as it was.
                                int status = DataConvert.ToInt( a[ "entity" ][ "Status" ] );
                                if (status == 1)
                                { max = 10000; }
                                else if (status == 2)
                                {
                                    max = 1000000;
                                }
                            }
                        }
                        catch (Exception)
                        { }
                    }
                }
              
                // count is the number already uploaded for the shop, as reported by the second
                // lookup; a missing entity counts as 0.
                int count = 0;

                string url2 = "http://quota.example/UploadItemCount/GetCountEntity?username=" + shop.Name + "&pwd=" + GetSszgpassword();
                string json2 = doGet( url2 );
                // Unlike the whitelist lookup, an empty reply here stops the upload: the user is
                // told to retry and no step starts.
                if (!string.IsNullOrEmpty( json2 ))
                {
             
                    JObject a = JObject.Parse( json2 );
                    bool isSuccess = DataConvert.ToBoolean( a[ "isSuccess" ] );
                    // A reply whose isSuccess is false is shown to the user verbatim and stops the
                    // upload.
                    if (!isSuccess)
                    {
                        XtraMessageBox.Show( "获取可上传数量失败，错误原因:" + json2 );
                        return;
                    }
                    if (a[ "entity" ] == null)
                    {
                        count = 0;
                    }
                    else {

                        count = DataConvert.ToInt( a[ "entity" ][ "count" ] );
                    }
                    
                    // Worked example: a trial shop with limit 5, count 3 and a task of 4 items
                    // gives 5 < 7, so the upload is refused and the message offers 5 - 3 = 2 more.
                    // With count 1 and 4 items, 5 < 5 is false and the upload goes ahead.
                    if (max < count + bct)
                    {
                        XtraMessageBox.Show( "上传商品数量超出上限。当前店铺最多再上传" + (max - count) + "条" );
                        return;
                    }
                }
                else
                {
                    XtraMessageBox.Show( "获取可上传数量失败，请重试" );
                    return;
                }
            }


        
            // The Istmall branch applies only when the flag converts to true and Sysid is 1; every
            // other task uses the generic step presenters.
            if (DataConvert.ToBoolean( task.Istmall ) && task.Sysid == 1)
            {
                // upStateId is the task's saved progress, and several consecutive values map to
                // the same presenter. A value with no case, such as "17", matches nothing and the
                // method ends without starting anything.
                switch (upStateId)
                {
                    // In this branch step "0" begins with the complete-check presenter, and step
                    // "5" restarts default values from the task id rather than the task object.
                    case "0":
                        TmallProductCompleteCheckPresenter.Start( task );
                        break;
                    case "1":
                    case "2":
                        TmallProductCompleteCheckPresenter.ShowTmallProductResult( task );
                        break;
                    case "3":
                        TmallProductCompleteCheckPresenter.UploadTmallProduct(  task, true );
                        break;
                    case "4":
                        TmallUploadTmallProductResultPresenter.Start( task );
                        break;
                    case "5":
                        TimallFirstSetDefaultValuePrensenter.Start( taskId );
                        break;
                    case "6":
                    case "7":
                        TmallItemRepeatedCheckBarPrensenter.Start( task );
                        break;
                    case "8":
                    case "9":
                        TmallThirdItemDetailCheckPrensenter.ReOpenShowResult( task );
                        break;
                    case "10":
                    case "11":
                        TmallFourthPicMoveCheckPrensenter.ReOpenShowResult( task );
                        break;
                    case "12":
                        TmallFourthNextSetItemInfoPrensenter.Start( task );
                        break;
                    case "13":
                    case "14":
                    case "15":
                    case "16":
                        TmallFifthItemUploadPrensenter.ReOpenShowResult( task );
                        break;
                }
            }
            else
            {
                // Generic numbering runs from "0" to "11"; for example "8" through "11" all go to
                // the fifth upload presenter's ReOpenShowResult. Unlisted values do nothing.
                switch (upStateId)
                {
                    // Only this first step receives the bare task id; the later steps take the
                    // Sp_task object.
                    case "0":
                        FirstSetDefaultValuePrensenter.Start( taskId );
                        break;
                    case "1":
                    case "2":
                        ItemRepeatedCheckBarPrensenter.Start( task );
                        break;
                    case "3":
                    case "4":
                        ThirdItemDetailCheckPrensenter.ReOpenShowResult( task );

                        break;
                    case "5":
                    case "6":
                        FourthPicMoveCheckPrensenter.ReOpenShowResult( task );

                        break;
                    case "7":
                        FourthNextSetItemInfoPrensenter.Start( task );
                        break;
                    case "8":
                    case "9":
                    case "10":
                    case "11":
                        FifthItemUploadPrensenter.ReOpenShowResult( task );
                        break;
                }
            }
        }

        /// <summary>
        /// 打开帮助
        /// </summary>
        public void OnOpenHelp()
        {
            // The help address comes from system configuration with an empty default, so nothing
            // opens when the setting is absent or empty.
            string url = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig( "AppConfig", "Help", "HowToCopy", "" );
            if (!string.IsNullOrEmpty( url ))
            {
                Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser( url );
            }
         
        }

        /// <summary>
        /// Returns the service's item count for a task; OnStartUpload asks the service directly for
        /// the same number.
        /// </summary>
        public int GetSpItemCount(int taskId)
        {
            return _taskListService.GetSpItemCount(taskId);
        }


        /// <summary>
        /// Performs a GET and returns the body text. When anything fails it logs and returns an
        /// empty string; this covers timeouts and error status codes, for which GetResponse throws.
        /// </summary>
        private  string doGet(string url) {
            try
            {
                HttpWebRequest request = GetWebRequest( url, "GET" );
                request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                // This 15-second timeout replaces the 3000000 ms (50 minutes) set in
                // GetWebRequest, so it is the one in effect.
                request.Timeout = 15000;
                using (HttpWebResponse rsp = (HttpWebResponse)request.GetResponse())
                {
                    // Decodes with the charset the response declares and falls back to UTF-8 when
                    // none is given. An unknown charset name makes GetEncoding throw, which lands
                    // in the catch and yields an empty string.
                    string charSet = rsp.CharacterSet;
                    if (string.IsNullOrEmpty( charSet ))
                    {
                        charSet = "UTF-8";
                    }
                    Encoding encoding = Encoding.GetEncoding( charSet );

                    return GetResponseAsString( rsp, encoding );
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog( ex );
                return "";
            }
        }


        /// <summary>
        /// Builds the request used by doGet: method, keep-alive, a fixed user agent and a default
        /// timeout that doGet overrides.
        /// </summary>
        private HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create( url );
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            req.Timeout = 3000000;
    
            return req;
        }


        /// <summary>
        /// Reads the whole response stream into one string. The finally block closes the reader,
        /// the stream and the response whether or not reading succeeded, so the caller's using
        /// block disposes a response that is already closed.
        /// </summary>
        private string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            Stream stream = null;
            StreamReader reader = null;

            try
            {
                // 以字符流的方式读取HTTP响应
                stream = rsp.GetResponseStream();
                reader = new StreamReader( stream, encoding );

                return reader.ReadToEnd();
            }
            finally
            {
                // 释放资源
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

        #endregion
        /// <summary>
        /// Builds the credential sent to the quota service: the fixed seed followed by the minutes
        /// elapsed since midnight of the Taobao server time. TaobaoTime is read twice, once for the
        /// date and once for the difference.
        /// </summary>
        public string GetSszgpassword() {
            string seed = "PASSWORD_SEED_PLACEHOLDER";
            DateTime currentTime = ToolServer.Taobao.TaobaoTime;
            // Midnight is rebuilt by formatting the date and parsing it back, which gives the
            // current day at 00:00:00.
            string strTodayMiddlenight = currentTime.ToString( "yyyy-MM-dd" ) + " 00:00:00"; // 今天的0点
            DateTime todayMiddlenight = DateTime.Parse( strTodayMiddlenight );
            TimeSpan ts = ToolServer.Taobao.TaobaoTime.Subtract( todayMiddlenight );

            // The double is appended with default formatting, so fractions appear: 01:30:00
            // appends 90, and 01:30:30 appends 90.5.
            return seed   + ts.TotalMinutes;
        }
    }
}
