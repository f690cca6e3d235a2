// Renrafen.Tool.ComModule.UploadTmallItemStep.Prensenter.FourthPicMoveCheckPrensenter: the Tmall wizard's picture step (items whose pictures must move to the shop's picture space, then the task's upload rows), which no part holds; written from its interface, its view (FourthPicMoveCheckView) and the steps beside it, after the Taobao steps' copy (UploadItemStep).
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.PicMove.IPresenter;
using Renrafen.Tool.ComModule.PicMove.ViewEntity;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IService;
using Renrafen.Tool.ComModule.UploadTmallItemStep.View;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Prensenter
{
    /// <summary>
    /// 图片搬家检测控制器
    /// </summary>
    public class FourthPicMoveCheckPrensenter : CommonBasePresenter, IFourthPicMoveCheckPrensenter
    {
        private IFourthPicMoveCheckService _fourthPicMoveCheckService = null;
        private ITaskService _taskService = null;
        private Sp_task _spTask = null;
        private IPicMovePresenter _picMovePresenter = null;
        private FourthPicMoveCheckView _fourthPicMoveCheckView = null;

        public FourthPicMoveCheckPrensenter(IFourthPicMoveCheckService FourthPicMoveCheckService, ITaskService TaskService)
        {
            _fourthPicMoveCheckService = FourthPicMoveCheckService;
            RegisterService(_fourthPicMoveCheckService);
            _taskService = TaskService;
            RegisterService(_taskService);
        }

        public FourthPicMoveCheckView View
        {
            get
            {
                if (_fourthPicMoveCheckView == null)
                {
                    _fourthPicMoveCheckView = new FourthPicMoveCheckView();
                    _fourthPicMoveCheckView.FourthPicMoveCheckPrensenter = this;
                }
                return _fourthPicMoveCheckView;
            }
            set { _fourthPicMoveCheckView = value; }
        }

        public IPicMovePresenter PicMovePresenter
        {
            get
            {
                if (_picMovePresenter == null)
                {
                    _picMovePresenter = ObjectGetter.GetPresenter<IPicMovePresenter>();
                    _picMovePresenter.ToolCode = ToolCode;
                }
                return _picMovePresenter;
            }
            set { _picMovePresenter = value; }
        }

        /// <summary>
        /// 检测需要搬家图片的商品；没有则直接进入下一步。
        /// </summary>
        public void Start(Sp_task spTask)
        {
            _spTask = spTask;
            IList<int> itemIds = _fourthPicMoveCheckService.GetItemIdForTaskId(spTask);
            Dictionary<int, string> dicItemIdAndNeedMovePicCount = PicMovePresenter.GetDicItemIdAndCount(itemIds, PicMoveViewEntity.PicSpaceTypeEnum.PicMove_TaobaoSpace);
            if (dicItemIdAndNeedMovePicCount.Count == 0)
            {
                OnNext();
                return;
            }
            View.ShowNeedMovePicList(spTask, dicItemIdAndNeedMovePicCount);
        }

        public void ReOpenShowResult(Sp_task spTask)
        {
            Start(spTask);
        }

        public void FromBeforeStepStart(Sp_task spTask)
        {
            Start(spTask);
        }

        public Dictionary<int, Sp_item> GetDicItemIdAndSpItem(Dictionary<int, string> dicItemIdAndNeedMovePicCount)
        {
            return _fourthPicMoveCheckService.GetDicItemIdAndSpItem(dicItemIdAndNeedMovePicCount);
        }

        public void MovePic(IList<int> itemIdList)
        {
            PicMovePresenter.MoveItemsPics(itemIdList, 0);
        }

        /// <summary>
        /// 生成任务的上传明细后进入设置商品信息。
        /// </summary>
        public void OnNext()
        {
            if (_spTask != null)
            {
                _spTask.Uploadstate = (int)Common.UploadStateEnum.PicMoveCheckResutl;
                _spTask.Modifytime = System.DateTime.Now;
                _taskService.UpdateSpTask(_spTask);
            }
            _fourthPicMoveCheckService.InsertUploadTaskDetailList(_spTask.Id);
            IFourthNextSetItemInfoPrensenter fourthNextSetItemInfoPrensenter = ObjectGetter.GetPresenter<IFourthNextSetItemInfoPrensenter>();
            fourthNextSetItemInfoPrensenter.ToolCode = ToolCode;
            fourthNextSetItemInfoPrensenter.Start(_spTask);
        }

        public void GoBeforeStep()
        {
            IThirdItemDetailCheckPrensenter thirdItemDetailCheckPrensenter = ObjectGetter.GetPresenter<IThirdItemDetailCheckPrensenter>();
            thirdItemDetailCheckPrensenter.ToolCode = ToolCode;
            thirdItemDetailCheckPrensenter.ReOpenShowResult(_spTask);
        }

        public void GoHomePage()
        {
            ToolOperate toolOperate = ToolInfo.GetToolOperate(ToolCode);
            if (toolOperate != null)
            {
                toolOperate.GoHomePage();
            }
        }

        public void Stop()
        {
            PicMovePresenter.StopMove();
        }

        public void Dispose()
        {
            if (_fourthPicMoveCheckView != null)
            {
                _fourthPicMoveCheckView.Dispose();
                _fourthPicMoveCheckView = null;
            }
        }
    }
}
