/*
 * Runs a base data update for the data types that a tool asks for. Start hands the requested list
 * to the service. Progress events go to the view with a fixed task text, and the finish event
 * shows a message on failure or stops a still running service on success. Unlike the system update
 * presenter, this one neither shows nor closes the view itself.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IService;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Presenter
{
    class ToolBaseDataPresenter : IToolBaseDataPresenter
    {
        private IToolBaseDataView _toolBaseDataView = null;
        
        private IToolBaseDataService _service = null;

        private string _taskInfo = "使用工具前，需要更新该工具所需基础数据，请稍候";

        public ToolBaseDataPresenter(IToolBaseDataService service, IToolBaseDataView toolBaseDataView)
        {
            _toolBaseDataView = toolBaseDataView;
            _toolBaseDataView.Presenter = this;
            _service = service;
            _service.ToolBaseDataProgressChanged += new ToolBaseDataProgressChangedEventHanlder(_service_ToolBaseDataProgressChanged);
            _service.ToolBaseDataProgressFinish += new ToolBaseDataProgressFinishEventHanlder(OnFinish);
        }

        private void _service_ToolBaseDataProgressChanged(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo)
        {
            _toolBaseDataView.SetCurProgressInfo(curProgressInfo, mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue, _taskInfo);
        }

        /// <summary>
        /// The list is passed to the service exactly as given; no check for null or an empty list
        /// is made here.
        /// </summary>
        public void Start(IList<ToolBaseDataTypeEnum> listBaseDataType)
        {
            _service.StartUpdate(listBaseDataType);
        }

        

        public void OnFinish(bool suc, String errMsg)
        {
            if (!suc)    //基础数据更新失败   
            {
                XtraMessageBox.Show("基础数据更新失败，" + errMsg);
            }
            else
            {
                if (_service.InExc)
                {
                    _service.Stop();
                }
            }
        }
    }
}
