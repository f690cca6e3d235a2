/*
 * Runs a data sync with a progress dialog. StartUpdate fetches a dictionary of work items, sizes
 * the progress bar and runs the service's UpdateSysData for a time range on a background thread.
 * Three service events send progress to the view. On the finish event, the view is marked done, a
 * still-running worker is stopped, and member grades and groups are recalculated under a progress
 * bar with a result message. The service is resolved lazily through ObjectGetter, and its events
 * are subscribed once on first access.
 */
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace jalrero.OrderCRM.Presenter
{
    public class UpdateSysDataPresenter:IUpdateSysDatePresenter
    {
        private DateTime _startTime;
        private DateTime _endTime;
        /// <summary>
        /// Holds the worker from the most recent StartUpdate; the finish handler and Dispose check
        /// whether it is still alive.
        /// </summary>
        public Thread thread;
        private IUpdateSysDataService _updateSysDataService;
        private UpdateSysDataView _updateSysDataView;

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

        /// <summary>
        /// The field is assigned and the events are wired only in this getter. DeleteData and
        /// UpdateMemberGrade read the field directly, so they depend on this property having been
        /// used first, as StartUpdate does.
        /// </summary>
        private IUpdateSysDataService updateSysDataService
        {
            get
            {
                if (_updateSysDataService == null)
                {
                    _updateSysDataService = ObjectGetter.GetService<IUpdateSysDataService>();
                    _updateSysDataService.CheckProgressChanged += _updateSysDataService_CheckProgressChanged;
                   _updateSysDataService.UpdateFiniShed += _updateSysDataService_UpdateFinished;
                   _updateSysDataService.UpdateCountMessge += _updateSysDataService_UpdateCountMessge;

                }
                return _updateSysDataService;
            }
        }

        /// <summary>
        /// UpdateCountMessge goes to SetNowProgress, while CheckProgressChanged and UpdateFinished
        /// go to SetProgress.
        /// </summary>
        void _updateSysDataService_UpdateCountMessge(int curValue, string progressInfo)
        {
            View.SetNowProgress(curValue, progressInfo);
        }

        void _updateSysDataService_UpdateFinished(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
            View.UpdateFinish();
            // The worker is aborted if it is still running when the finish event arrives, unless the
            // finish event is raised on that same thread.
            if (thread != null && thread.IsAlive == true && thread != Thread.CurrentThread)
            {
                thread.Abort();
            }
            // Runs UpdateMemberGrade through ExcuteUseProgessBar under the given label and
            // converts its result with DataConvert.ToBoolean to pick the success or failure
            // message.
            bool ret = DataConvert.ToBoolean(ExcuteUseProgessBar.Excute("更新会员等级及会员分组信息", new ExcuteDelegate(UpdateMemberGrade), new object[0]));

            if (ret)
            {
                View.ShowMessage("更新会员等级及会员分组信息信息成功！");
            }
            else
            {
                View.ShowMessage("更新会员等级及会员分组信息信息失败！");
            }
        }

        void _updateSysDataService_CheckProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        public DialogResult Start(bool isAutomationUpdate)
        {
            // Resets the view's countdown before configuring it for automatic or manual mode; the
            // dialog's result is returned to the caller.
            View.InitDoawnTime();
            View.initView(isAutomationUpdate);
             return View.ShowDialog();
         
        }

        public void InitPropress(int value)
        {
            // Receives the number of entries returned by GetData, together with 0 and a status
            // text, before the worker starts.
            View.initProgress(value, 0, "正在更新各平台会员信息。。。");
        }

        public void StartUpdate(DateTime startTime,DateTime endTime)
        {
            _startTime = startTime;
            _endTime = endTime;
            // GetData runs on the calling thread, so the progress bar is set up before the worker
            // can raise any events.
            Dictionary<int, int> dic = updateSysDataService.GetData();
            
            InitPropress(dic.Count);
            // The dictionary is passed as the thread start argument, and StartThread casts it back
            // with "as".
            thread = new Thread(StartThread);
            thread.Start(dic);
        }


        /// <summary>
        /// Runs on the worker thread and reads _startTime and _endTime, which StartUpdate assigns
        /// before starting the thread. Both are formatted as "yyyy-MM-dd HH:mm:ss" strings for the
        /// service.
        /// </summary>
        private void StartThread(object ob)
        {
            Dictionary<int, int> dic = ob as Dictionary<int, int>;
            string startTime = _startTime.ToString("yyyy-MM-dd HH:mm:ss");//方法内统一有判断，此处不在重复判断
            string endTime = _endTime.ToString("yyyy-MM-dd HH:mm:ss");
     
            if (string.IsNullOrEmpty(startTime))
            {
                DateTime dt = DateTime.Now;
                startTime = dt.AddMonths(-1).ToString("yyyy-MM-dd HH:mm:ss");
            }

            updateSysDataService.UpdateSysData(dic,startTime, endTime);
        }

        private void DeleteData(string updateTimeNow)
        {
            _updateSysDataService.DeleteData(updateTimeNow);
        }

        /// <summary>
        /// Aborts a running worker first, then detaches and releases the view. Nulling the field
        /// makes a later View access build a new view.
        /// </summary>
        public void Dispose()
        {
            if (thread != null && thread.IsAlive==true)
            {
                thread.Abort();
            }
            if (_updateSysDataView != null)
            {
                _updateSysDataView.Presenter = null;
                _updateSysDataView.Dispose();
                _updateSysDataView = null;
            }
        }


        /// <summary>
        /// Matches the ExcuteDelegate shape; parms is ignored and the service is called with
        /// (false, false).
        /// </summary>
        private object UpdateMemberGrade(params object[] parms)
        {
            return _updateSysDataService.UpdateMemberGrade(false, false);
        }



       
    }
}
