/*
 * Synchronises platform data into local storage on a background thread and reports progress in a
 * modal view. StartUpdate stores the date range, gets the platforms to process, sizes the progress
 * bar and starts a thread. That thread deletes data older than three months and then asks the
 * service to update each platform. The service's events drive the view: count, progress and
 * finished. The finished handler closes out the view and aborts the worker thread if it is still
 * running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.View;
using jalrero.OrderSaleCount.IView;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using System.Threading;
using jalrero.OrderSaleCount.IService;
using Renrafen.CommonUtil;
using jalrero.OrderSaleCount.Common;
using jalrero.Tool;
using jalrero.OrderSaleCount.DbEntity;
using System.Data;

namespace jalrero.OrderSaleCount.Presenter
{
    public class UpdateSysDataPresenter : jalrero.OrderSaleCount.IPresenter.IUpdateSysDatePresenter, IPresenterBase
    {
        #region 变量
        private DateTime _startTime;
        private DateTime _endTime;
       
        #endregion

        private IUpdateSysDataService _updateSysDataService;

       

        #region 属性
        private UpdateSysDataView _updateSysDataView;//修改产品信息view
        /// <summary>
        /// Created on first use with a back-reference so the view can call StartUpdate and
        /// InitPropress.
        /// </summary>
        private UpdateSysDataView View
        {
            get 
            {
                if (_updateSysDataView == null)
                {
                    _updateSysDataView = new UpdateSysDataView();
                    _updateSysDataView.Presenter = this;
                }
                return _updateSysDataView;
            }

        }
        public UpdateSysDataPresenter()
        {
            
        }
        #endregion
        /// <summary>
        /// 更新系统数据服务
        /// </summary>
        private IUpdateSysDataService updateSysDataService
        {
            get 
            {
                if (_updateSysDataService == null)
                {
                    _updateSysDataService = ObjectGetter.GetService<IUpdateSysDataService>();
                    // The three event handlers are attached only when the service is first
                    // created, so later reads share one subscription.
                    _updateSysDataService.CheckProgressChanged += 
                        new ProgressChanged(_updateSysDataService_CheckProgressChanged);
                    _updateSysDataService.UpdateFiniShed +=
                        new UpdateDataFinished(_updateSysDataService_UpdateFinished);
                    _updateSysDataService.UpdateCountMessge += new UpdateCount(_updateSysDataService_UpdateCountMessge);//当前更新总数
                }
                return _updateSysDataService;
            }
        }

        void _updateSysDataService_UpdateCountMessge(int curValue, string progressInfo)
        {
            View.SetNowProgress(curValue, progressInfo);
        }
        /// <summary>
        /// 数据更新成功将调用该方法
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="progressInfo"></param>
        void _updateSysDataService_UpdateFinished(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
            // After the final progress value is shown, a worker thread that is still alive is
            // aborted.
            View.UpdateFinish();
            if (thread != null && thread.IsAlive)
            {
                thread.Abort();
            }
        }
        /// <summary>
        /// 从平台上获取系统数据完成后将调用此方法将进度条的进度推进
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="progressInfo"></param>
        void _updateSysDataService_CheckProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        /// <summary>
        /// The countdown and automatic-update mode are set before the modal dialog opens; the
        /// dialog result is returned to the caller.
        /// </summary>
        public DialogResult Start(bool isAutomationUpdate)
        {
            View.InitDoawnTime();
            View.initView(isAutomationUpdate);
            return View.ShowDialog();
           
        }

        public void InitPropress(int value)
        {
            // value is the maximum of the progress bar and 0 its starting point; StartUpdate
            // passes the number of platforms.
            View.initProgress(value, 0, "正在同步各平台数据。。。");
        }


        public void StartUpdate( DateTime startTime,DateTime endTime)
        {
            _startTime = startTime;
            _endTime = endTime;
            // Reading through the property creates the service and its event subscriptions, which
            // DeleteData on the worker thread later depends on.
            Dictionary<int, int> platformInfos = updateSysDataService.GetData();
            InitPropress(platformInfos.Count);
            // The thread field is kept so UpdateFinished and Dispose can abort it.
            thread = new Thread(StartThread);
            thread.Start(platformInfos);
        }

        public Thread thread;

        private void StartThread(object ob)
        {
            Dictionary<int, int> platformInfos = ob as Dictionary<int, int>;
            // The first bound passed to UpdateSysData is _startTime at midnight; the second is the
            // day after _endTime at midnight, so the whole last day is included.
            string endTime = _startTime.ToString("yyyy-MM-dd 00:00:00");
            string startTime = _endTime.AddDays(1).ToString("yyyy-MM-dd 00:00:00"); ;
            if (string.IsNullOrEmpty(endTime))
            {
                endTime = System.DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd") + " 00:00:00";
            }
            else
            {
                // A lower bound older than three months is raised to midnight three months ago;
                // today 2 months back stays, 5 months back becomes 3.
                if (DataConvert.ToDateTime(System.DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00") > DataConvert.ToDateTime(endTime))
                {
                    endTime = System.DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00";
                }
            }
            // Rows before the three-month cutoff are removed before the new data is fetched.
            DeleteData(System.DateTime.Now.AddMonths(-3).ToString("yyyy-MM-dd") + " 00:00:00");
            updateSysDataService.UpdateSysData(platformInfos, endTime, startTime);
        }

        private void DeleteData(string updateTimeNow)
        {
            // Uses the field directly, so it relies on StartUpdate having created the service
            // through the property.
            _updateSysDataService.DeleteData(updateTimeNow);
        }

        #region IDisposable 成员

        public void Dispose()
        {
            // Aborts a running sync so no worker keeps reporting into a view being dropped.
            if (thread != null && thread.IsAlive)
            {
                thread.Abort();
            }
            if (_updateSysDataView != null)
            {
                _updateSysDataView = null;
            }
        }

        #endregion
    }
}
