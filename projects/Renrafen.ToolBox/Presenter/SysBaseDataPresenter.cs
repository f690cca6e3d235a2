/*
 * Drives the system base data update. Start launches the service update and then shows the
 * progress view. Each service progress event is forwarded to the view together with a fixed task
 * text. The finish event either shows a failure message or stops a still running service, and then
 * closes the view. OnUpdateBackground closes the view without touching the service.
 */
using System;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IService;
using DevExpress.XtraEditors;

namespace Renrafen.ToolBox.Presenter
{
    class SysBaseDataPresenter : ISysBaseDataPresenter
    {
        private ISysBaseDataView _sysBaseDataView = null;

        private ISysBaseDataService _service = null;

        private string _taskInfo = "使用易掌柜前，需要更新系统基础数据，请稍候";

        public SysBaseDataPresenter(ISysBaseDataService service,ISysBaseDataView sysBaseDataView)
        {
            _sysBaseDataView = sysBaseDataView;
            _sysBaseDataView.Presenter = this;
            _service = service;
            // Both handlers stay attached for the presenter's lifetime, and OnFinish itself is
            // bound as the finish handler.
            _service.SysBaseDataProgressChanged += new SysBaseDataProgressChangedEventHanlder(service_SysBaseDataProgressChanged);
            _service.SysBaseDataProgressFinish += new SysBaseDataProgressFinishEventHanlder(OnFinish);
        }

        private void service_SysBaseDataProgressChanged(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo)
        {
            _sysBaseDataView.SetCurProgressInfo(curProgressInfo, mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue, _taskInfo);
        }

        public void Start()
        {
            // The update is started before the view call, so it is already running when the dialog
            // opens.
            _service.StartUpdate();
            _sysBaseDataView.InitialAndShowUseDialog(_taskInfo);
        }

        public void OnFinish(bool suc, String errMsg)
        {
            if (!suc)    //系统基础数据更新失败   
            {
                XtraMessageBox.Show("系统基础数据更新失败，" + errMsg);
            }
            else
            {
                // After a success, the service is stopped only if it still reports running.
                if (_service.InExc)
                {
                    _service.Stop();
                }
            }
            // Reached on both outcomes, so the view closes after either success or failure.
            _sysBaseDataView.CloseView();
        }


        public void OnUpdateBackground()
        {
            _sysBaseDataView.CloseView();
        }
    }
}
