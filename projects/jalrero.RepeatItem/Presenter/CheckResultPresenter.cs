/*
 * Shows the result of a duplicate check for one task and sends the user's actions on it to other
 * presenters. Start stores the task id, shows the view and loads that task's duplicate records;
 * LoadRepeatItemDetail then loads the items of one record. Deletes go to the delete presenter,
 * edits go to the edit presenter, and a restart goes back to the shop-choice presenter. The delete
 * and edit presenters are fetched lazily and given a reference back to this presenter, so that
 * when they finish they can call RefreshRepeatItemList or Start.
 */
using System.Collections.Generic;
using jalrero.RepeatItem.IPresenter;
using jalrero.RepeatItem.IService;
using jalrero.RepeatItem.View;
using Renrafen.ToolBox.Common;
using jalrero.RepeatItem.DbEntity;

namespace jalrero.RepeatItem.Presenter
{
    public class CheckResultPresenter : ICheckResultPresenter
    {
        private ICheckResultService _checkResultService;
        private CheckResultView _checkResultView;
        private int _taskId;
        private IChooseShopPresenter _chooseShopPresenter;
        private IDeleteRepeatProductPresenter _deleteRepeatProductPresenter;
        private IProductEditPresenter _productEditPresenter;

        /// <summary>
        /// Created on first use. Setting CheckResultPresenter here is what lets the edit presenter
        /// remove a saved item from this view through RefreshRepeatItemList.
        /// </summary>
        private IProductEditPresenter ProductEditPresenter
        {
            get
            {
                if (_productEditPresenter == null)
                {
                    _productEditPresenter = ObjectGetter.GetPresenter<IProductEditPresenter>();
                    _productEditPresenter.CheckResultPresenter = this;
                }
                return _productEditPresenter;
            }
        }

        /// <summary>
        /// Created on first use with a reference back to this presenter. Its completion handler
        /// needs that reference to reload this view or refresh its item list.
        /// </summary>
        private IDeleteRepeatProductPresenter DeleteRepeatProductPresenter
        {
            get
            {
                if (_deleteRepeatProductPresenter == null)
                {
                    _deleteRepeatProductPresenter = ObjectGetter.GetPresenter<IDeleteRepeatProductPresenter>();
                    _deleteRepeatProductPresenter.CheckResultPresenter = this;
                }
                return _deleteRepeatProductPresenter;
            }
        }
        /// <summary>
        /// The view is created once, and every later Start reuses the same instance.
        /// </summary>
        private CheckResultView CheckResultView
        {
            get
            {
                if (_checkResultView == null)
                {
                    _checkResultView = new CheckResultView();
                    _checkResultView.CheckResultPresenter = this;
                }
                return _checkResultView;
            }
        }

        /// <summary>
        /// No back-reference is set here, because this presenter only calls DeleteSpTask and Start
        /// on it.
        /// </summary>
        private IChooseShopPresenter ChooseShopPresenter
        {
            get
            {
                if (_chooseShopPresenter == null)
                {
                    _chooseShopPresenter = ObjectGetter.GetPresenter<IChooseShopPresenter>();
                }
                return _chooseShopPresenter;
            }
        }


        public CheckResultPresenter(ICheckResultService checkResultService)
        {
            _checkResultService =checkResultService;
        }

        /// <summary>
        /// _taskId is kept so that AutoDelete can pass it on and reload the same task afterwards.
        /// </summary>
        public void Start(int taskId)
        {
            _taskId = taskId;

            CheckResultView.ShowView();

            //1.1加载重复类别
            IList<Sp_repeatRecord> sp_repeatRecordList = _checkResultService.GetRepeatRecordListByTaskId(taskId);
            CheckResultView.LoadRepeatRecord(sp_repeatRecordList);

        }

        /// <summary>
        /// 加载商品记录
        /// </summary>
        /// <param name="recordId"></param>
        public void LoadRepeatItemDetail(int recordId)
        {
            IList<Sp_repeatItem> sp_repeatItemList = _checkResultService.GetRepeatRecordListByRecordId(recordId);
            CheckResultView.LoadRepeatItemList(sp_repeatItemList);
        }

        /// <summary>
        /// 重新检测
        /// </summary>
        public void OnRestart()
        {
            //删除sp_Task
            ChooseShopPresenter.DeleteSpTask();

            //重新开始
            ChooseShopPresenter.Start();
        }

        /// <summary>
        /// 自动删除
        /// </summary>
        /// <param name="IdList"></param>
        public void AutoDelete(IList<int> IdList)
        {
            // Start(_taskId) runs only after the delete presenter's Start has returned, and that
            // includes its ShowDialog call. It then reloads the records of the same task.
            DeleteRepeatProductPresenter.Start(_taskId, IdList);
            Start(_taskId);

        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="idList"></param>
        public void BatchDelete(IList<int> idList)
        {
            // This overload leaves the delete presenter's stored task id unchanged. If that id is
            // still 0, its completion handler removes only these ids through RefreshRepeatItemList
            // and does not reload the task.
            DeleteRepeatProductPresenter.Start(idList);
        }


        /// <summary>
        /// 修改重复商品
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="eidtType">1名称，2编码</param>
        public void EditNameOrCode(int itemId, int eidtType)
        {
            // eidtType 1 opens the name editor, and any other value opens the code editor.
            ProductEditPresenter.Start(itemId,eidtType);
        }

        /// <summary>
        /// 刷新重复商品
        /// </summary>
        /// <param name="idList"></param>
        public void RefreshRepeatItemList(IList<int> idList)
        {
            // idList holds item ids: either the ids just deleted or the single id of an item just
            // saved.
            CheckResultView.DeleteItem(idList);//同时会减少重复商品数
        }
    }
}
