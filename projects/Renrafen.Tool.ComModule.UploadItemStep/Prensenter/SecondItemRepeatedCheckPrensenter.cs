// Renrafen.Tool.ComModule.UploadItemStep.Prensenter.SecondItemRepeatedCheckPrensenter: the Taobao wizard's repeat-check result step, which no part holds; written after the Tmall step's copy (037), without its Taobao-to-Tmall conversion: a Taobao task goes on straight to the item check.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using Renrafen.Tool.ComModule.UploadItemStep.IPrensenter;
using Renrafen.Tool.ComModule.UploadItemStep.IService;
using Renrafen.Tool.ComModule.UploadItemStep.View;
using Renrafen.Tool.ComModule.UploadItemStep.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.UploadItemStep.Prensenter
{
    /// <summary>
    /// C2C重复商品检测结果控制器
    /// </summary>
    public class SecondItemRepeatedCheckPrensenter : CommonBasePresenter, ISecondItemRepeatedCheckPrensenter
    {
        private ISecondItemRepeatedCheckService _secondItemRepeatedCheckService = null;
        private ITaskService _taskService = null;
        private Sp_task _spTask = null;
        private IItemCheckPresenter _checkBarPresenter = null;
        private IThirdItemDetailCheckPrensenter _thirdItemDetailCheckPrensenter = null;
        private SecondItemRepeatedCheckView _secondItemRepeatedCheckView = null;
        private IFirstSetDefaultValuePrensenter _firstSetDefaultValuePrensenter = null;

        public SecondItemRepeatedCheckPrensenter(ISecondItemRepeatedCheckService SecondItemRepeatedCheckService, ITaskService TaskService)
        {
            _secondItemRepeatedCheckService = SecondItemRepeatedCheckService;
            this.RegisterService(_secondItemRepeatedCheckService);
            _taskService = TaskService;
            this.RegisterService(_taskService);
        }

        public IItemCheckPresenter ItemCheckPresenter
        {
            get
            {
                if (_checkBarPresenter == null)
                {
                    _checkBarPresenter = ObjectGetter.GetPresenter<IItemCheckPresenter>();
                    _checkBarPresenter.ToolCode = ToolCode;
                    _checkBarPresenter.CheckFinished += new Renrafen.Tool.ComModule.ItemCheck.IPresenter.CheckFinished(_checkBarPresenter_CheckFinished);
                }
                return _checkBarPresenter;
            }
            set { _checkBarPresenter = value; }
        }

        private void _checkBarPresenter_CheckFinished(IList<int> IdList)
        {
            if (_spTask != null)
            {
                _spTask.Uploadstate = (int)UploadStateEnum.ItemDetailCheck;
                _spTask.Modifytime = System.DateTime.Now;
                _taskService.UpdateSpTask(_spTask);
            }
            ThirdItemDetailCheckPrensenter.Start(_spTask);
        }

        public IThirdItemDetailCheckPrensenter ThirdItemDetailCheckPrensenter
        {
            get
            {
                if (_thirdItemDetailCheckPrensenter == null)
                {
                    _thirdItemDetailCheckPrensenter = ObjectGetter.GetPresenter<IThirdItemDetailCheckPrensenter>();
                    _thirdItemDetailCheckPrensenter.ToolCode = ToolCode;
                }
                return _thirdItemDetailCheckPrensenter;
            }
            set { _thirdItemDetailCheckPrensenter = value; }
        }

        public SecondItemRepeatedCheckView View
        {
            get
            {
                if (_secondItemRepeatedCheckView == null)
                {
                    _secondItemRepeatedCheckView = new SecondItemRepeatedCheckView();
                    _secondItemRepeatedCheckView.SecondItemRepeatedCheckPrensenter = this;
                }
                return _secondItemRepeatedCheckView;
            }
            set { _secondItemRepeatedCheckView = value; }
        }

        public IFirstSetDefaultValuePrensenter FirstSetDefaultValuePrensenter
        {
            get
            {
                if (_firstSetDefaultValuePrensenter == null)
                {
                    _firstSetDefaultValuePrensenter = ObjectGetter.GetPresenter<IFirstSetDefaultValuePrensenter>();
                    _firstSetDefaultValuePrensenter.ToolCode = ToolCode;
                }
                return _firstSetDefaultValuePrensenter;
            }
            set { _firstSetDefaultValuePrensenter = value; }
        }

        /// <summary>
        /// 无重复商品时直接进入下一步，否则显示重复商品由用户处理。
        /// </summary>
        public void Start(Sp_task spTask, IList<CheckRepeatSpitemViewEntity> returnRepeatSpitemList)
        {
            if (spTask == null)
            {
                return;
            }
            _spTask = spTask;
            if (returnRepeatSpitemList == null || returnRepeatSpitemList.Count == 0)
            {
                this.OnNext(spTask);
            }
            else
            {
                this.View.ShowResult(returnRepeatSpitemList, spTask);
            }
        }

        public void Dispose()
        {
            _secondItemRepeatedCheckView.Dispose();
            _secondItemRepeatedCheckView = null;
        }

        /// <summary>
        /// 保存进度后检测商品。
        /// </summary>
        public void OnNext(Sp_task spTask)
        {
            _spTask = spTask;
            if (_spTask != null)
            {
                _spTask.Uploadstate = (int)UploadStateEnum.ItemRepeatedCheckedResult;
                _spTask.Modifytime = System.DateTime.Now;
                _taskService.UpdateSpTask(_spTask);
            }
            this.View.LoadRepeatedCheckView(ItemCheckPresenter.DisplayView);
            ItemCheckPresenter.Start(spTask.Id);
        }

        public void DelOrUpdateSpItem(IList<int> itemDelId, Dictionary<int, string> dicItemIdAndOnlinekey, Dictionary<int, string> dicItemIdAndShowUrl)
        {
            _secondItemRepeatedCheckService.DelOrUpdateSpItem(itemDelId, dicItemIdAndOnlinekey, dicItemIdAndShowUrl);
        }

        public void GoBeforeStep()
        {
            if (_spTask != null)
            {
                _spTask.Uploadstate = (int)UploadStateEnum.None;
                _spTask.Modifytime = System.DateTime.Now;
                _taskService.UpdateSpTask(_spTask);
            }
            this.FirstSetDefaultValuePrensenter.Start(_spTask.Id);
        }

        public void GoHomePage()
        {
            ToolOperate uploadToolOperate = ToolInfo.GetToolOperate(ToolCode);
            if (uploadToolOperate != null)
            {
                uploadToolOperate.GoHomePage();
            }
        }

        public void Stop()
        {
            ItemCheckPresenter.Stop();
        }
    }
}
