/*
 * Runs the item-list refresh step: Start embeds the shared refresh presenter's display in a local
 * RefreshItemListView, shows it on the CommonForm singleton and starts the refresh for TmpTaskid.
 * When the refresh presenter raises RefreshFinished, the choose-item presenter is started and the
 * refresh presenter and view are disposed, so the flow moves on to item selection. Stop cancels a
 * running refresh, unsubscribes, then disposes and forgets the inner presenter before releasing
 * the view.
 */
using System;
using jalrero.CopyTool.Common;
using jalrero.CopyTool.IPresenter;
using jalrero.CopyTool.View;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.RefreshItemList.IPresenter;
using Renrafen.ToolBox.Common;

namespace jalrero.CopyTool.Presenter
{
    public class RefreshItemListPresente : IRefreshItemListPresente, IPresenterBase
    {
        private IChooseItemPresenter _chooseItemPresenter;
        private IRefreshItemListPresenter _refreshItemListPresenter;
        private RefreshItemListView _refreshItemListView;

        /// <summary>
        /// Only RefreshFinished reads this, so it is resolved only once a refresh has completed.
        /// </summary>
        private IChooseItemPresenter ChooseItemPresenter
        {
            get
            {
                if (_chooseItemPresenter == null)
                {
                    _chooseItemPresenter = ObjectGetter.GetPresenter<IChooseItemPresenter>();
                }
                return _chooseItemPresenter;
            }
        }

        private IRefreshItemListPresenter Presenter
        {
            get
            {
                if (_refreshItemListPresenter == null)
                {
                    // The first read, in Start, creates the presenter, sets its tool code and
                    // hooks RefreshFinished before Start is called on it, so the completion event
                    // is already wired when the refresh begins.
                    _refreshItemListPresenter = ObjectGetter.GetPresenter<IRefreshItemListPresenter>();
                    _refreshItemListPresenter.ToolCode = CommonData.ToolCode;
                    _refreshItemListPresenter.RefreshFinished += RefreshFinished;
                }
                return _refreshItemListPresenter;
            }
        }

        private RefreshItemListView View
        {
            get
            {
                if (_refreshItemListView == null)
                {
                    _refreshItemListView = new RefreshItemListView();
                    _refreshItemListView.Presenter = this;
                }
                return _refreshItemListView;
            }
        }

        public void Start()
        {
            View.LoadView(Presenter.DisplayView);
            CommonForm.GetInstance().LoadView(View);
            Presenter.Start(CommonForm.GetInstance().TmpTaskid);
        }

        public void Stop()
        {
            if (_refreshItemListPresenter != null)
            {
                _refreshItemListPresenter.StopRefresh();
                // Unsubscribing before Dispose keeps a late RefreshFinished from starting item
                // selection after Stop.
                _refreshItemListPresenter.RefreshFinished -= RefreshFinished;
                _refreshItemListPresenter.Dispose();
                _refreshItemListPresenter = null;
            }
            Dispose();
        }

        public void Dispose()
        {
            if (_refreshItemListView != null)
            {
                // Parent is cleared before disposal to detach the view from its container, and the
                // field is nulled so the next Start builds a new view.
                _refreshItemListView.Parent = null;
                _refreshItemListView.Dispose();
                _refreshItemListView = null;
            }
        }

        private void RefreshFinished()
        {
            try
            {
                ChooseItemPresenter.Start();
                Presenter.Dispose();
                Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
    }
}
