/*
 * Shows the download result screen. It embeds the shared item-list presenter's display view in a
 * lazily created DownLoadResultView, turns on its picture-move feature and starts it for the
 * current task. Collaborators come from ObjectGetter: the item-list and picture-check presenters
 * are cached on first use, and the shop-selection presenter is fetched again on each access.
 * StartCheck records a state change on the task first. It passes the task to the picture-check
 * presenter only if the item list reports a usable selection.
 */
using System;
using System.Collections.Generic;
using jalrero.ToTaoBaoDataPackage.IPresenter;
using jalrero.ToTaoBaoDataPackage.View;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using jalrero.ToTaoBaoDataPackage.Common;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.ToTaoBaoDataPackage.IService;
using jalrero.ToTaoBaoDataPackage.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.Presenter
{
    public class DownLoadResultPresenter : IDownLoadResultPresenter, IPresenterBase
    {
        #region 字段
        private IShowItemListPresenter _showItemListPresenter;
        private DownLoadResultView _downLoadResultView;
        private IList<Sp_item> _listItem;

        private IPicMoveCheckService picMoveCheckService;
        private IPicMoveCheckPrensenter _picMoveCheckPresenter;

        private ISPTaskService _spTaskService;
        private Sp_task _spTask;
        #endregion

        #region 构造
        public DownLoadResultPresenter(ISPTaskService spTaskService)
        {
            _spTaskService = spTaskService;
        }
        #endregion
        #region 启动页面
        public void Start()
        {
            // The getter creates the item-list presenter on first access, so its display view
            // exists before it is embedded here.
            DownLoadResultView.ShowView(ShowItemListPresenter.DisplayView);
            ShowItemListPresenter.ShowPicMove();
            ShowItemListPresenter.Start(CommonData.Task, true);
        }
        #endregion

        #region 属性
        private DownLoadResultView DownLoadResultView
        {
            get
            {
                if (_downLoadResultView == null)
                {
                    _downLoadResultView = new DownLoadResultView();
                    // The view gets its reference back to this presenter once, when it is first
                    // created.
                    _downLoadResultView.DownLoadResultPresenter = this;
                }
                return _downLoadResultView;
            }
        }
        #endregion

        #region 回到首页
        //回到首页
        public void GoHomePage()
        {
            this.SelectShopAndItemPresenter.ShowView();
        }

        private ISelectShopAndItemPresenter SelectShopAndItemPresenter
        {
            get
            {
                // Not cached: every access asks ObjectGetter again.
                return ObjectGetter.GetPresenter<ISelectShopAndItemPresenter>();
            }
        }
        #endregion
        #region 显示商品结果列表
        private IShowItemListPresenter ShowItemListPresenter
        {
            get
            {
                if (_showItemListPresenter == null)
                {
                    _showItemListPresenter = ObjectGetter.GetPresenter<IShowItemListPresenter>();
                    // ToolCode is copied only when the presenter is first fetched, so a later
                    // change to CommonData.ToolCode is not picked up.
                    _showItemListPresenter.ToolCode = CommonData.ToolCode;
                }
                return _showItemListPresenter;
            }
        }
        #endregion

        #region 得到当前表格选中的商品
        public IList<Sp_item> GetItemCheck()
        {
            return _listItem;
        }
        #endregion

        #region 图片审核
        public IPicMoveCheckPrensenter PicMoveCheckPrensenter
        {
            get
            {
                if (_picMoveCheckPresenter == null)
                {
                    _picMoveCheckPresenter = ObjectGetter.GetPresenter<IPicMoveCheckPrensenter>();
                }
                return _picMoveCheckPresenter;
            }
        }

        //开始审核
        public void StartCheck()
        {
            // The task is saved with Uploadstate 5 before the selection check below, so the stored
            // state changes even when the check returns false and no picture check starts.
            Sp_task task = CommonData.Task ?? _spTaskService.GetSpTask();
            task.Uploadstate = 5;
            task.Modifytime = DateTime.Now;
            _spTaskService.UpdateTask(task);

            // Like the line above, this prefers the shared CommonData.Task and falls back to the
            // service; the result is kept in _spTask for StartCK.
            Sp_task spTask = CommonData.Task;
            if (spTask == null)
            {
                spTask = _spTaskService.GetSpTask();
            }
            _spTask = spTask;
            if (ShowItemListPresenter.SelectItemCKCondition() == false)
            {
                return;
            }
            this.PicMoveCheckPrensenter.StartCK(_spTask);
        }
        #endregion
    }
}
