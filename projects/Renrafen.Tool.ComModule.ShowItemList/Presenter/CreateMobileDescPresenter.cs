/*
 * Coordinates a view and a progress-bar presenter for a batch operation on selected items. Start
 * stores the calling list presenter and shows the view with the item ids, row indexes and edit
 * types. OnNext hands the same three lists to the progress presenter and passes this presenter as
 * the owner. LoadProgress embeds a given progress control into the view. The view and the progress
 * presenter are created lazily on first access, and CloseView drops the view so that the next
 * Start builds a new one.
 */
using System.Collections;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.ShowItemList.View;
using Renrafen.Tool.ComModule.ShowItemList.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;

namespace Renrafen.Tool.ComModule.ShowItemList.Presenter
{
    public class CreateMobileDescPresenter : CommonBasePresenter,ICreateMobileDescPresenter
    {
        private CreateMobileDescView _createMobileDescView = null;

        public CreateMobileDescView CreateMobileDescView
        {
            get
            {
                // The view is created on first access and given a reference back to this
                // presenter, so its actions can call OnNext, LoadProgress and CloseView.
                if (_createMobileDescView == null)
                {
                    _createMobileDescView = new CreateMobileDescView();
                    _createMobileDescView.CreateMobileDescPresenter = this;
                }
                return _createMobileDescView;
            }
        }
#region 属性
        private IProgressBarWithCancelPresenter _progressBarWithCancelPresenter = null;


        private IProgressBarWithCancelPresenter ProgressBarWithCancelPresenter
        {
            get
            {
                if (_progressBarWithCancelPresenter == null) 
                {
                    _progressBarWithCancelPresenter = ObjectGetter.GetPresenter<IProgressBarWithCancelPresenter>();
                    // ToolCode is copied into the progress presenter once, when it is first
                    // fetched from ObjectGetter.
                    _progressBarWithCancelPresenter.ToolCode = this.ToolCode;
                }
                return _progressBarWithCancelPresenter;
            }
            set { _progressBarWithCancelPresenter = value; }
        }


        private IShowItemListPresenter _showItemListPresenter;
        private IShowItemListPresenter ShowItemListPresenter
        {
            get { return _showItemListPresenter;  }
            set { _showItemListPresenter = value; }
        }
        #endregion
        #region 方法

        /// <summary>
        /// 开始
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <param name="rowIndexList"></param>
        /// <param name="batchEditTypeList"></param>
            public void Start(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList, IShowItemListPresenter Presenter)
        {
            this.ShowItemListPresenter = Presenter;
            CreateMobileDescView.ShowView(itemIdList, rowIndexList, batchEditTypeList);
        }

        public void OnNext(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList)
        {
            ProgressBarWithCancelPresenter.Start(itemIdList, rowIndexList, batchEditTypeList, this);
        }


        public void LoadProgress(UserControl progressBarWithCancelView)
        {
            CreateMobileDescView.InitialProgress(progressBarWithCancelView);
        }

        public void CloseView()
        {
            CreateMobileDescView.CloseView();
            // Clearing the field makes the next access to CreateMobileDescView create a new view,
            // so a closed view is never shown again.
            _createMobileDescView = null;
        }

        #endregion
    }
}
