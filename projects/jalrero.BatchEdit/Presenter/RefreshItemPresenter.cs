/*
 * Runs the shared item-list refresh for the current task and moves on to step two when it
 * finishes. Start shows the refresh view in the tool view when one exists and starts the refresh
 * with the id of CommonData.Task. The RefreshFinished event then starts step two and disposes the
 * refresh presenter.
 */
using System;
using Renrafen.Tool.ComModule.RefreshItemList.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.BatchEdit.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using jalrero.BatchEdit.View;
using jalrero.BatchEdit.Common;
using Renrafen.CommonUtil;

namespace jalrero.BatchEdit.Presenter
{
    public class RefreshItemPresenter : IRefreshItemPresenter
    {
        private IRefreshItemListPresenter _refreshItemListPresenter;

        private IRefreshItemListPresenter Presenter 
        {
            get
            {
                // The tool code and the finish handler are attached only when the presenter is
                // first fetched, so the handler is subscribed once.
                if (_refreshItemListPresenter == null)
                {
                    _refreshItemListPresenter = ObjectGetter.GetPresenter<IRefreshItemListPresenter>();
                    _refreshItemListPresenter.ToolCode = CommonData.ToolCode;
                    _refreshItemListPresenter.RefreshFinished += RefreshFinished;
                }
                return _refreshItemListPresenter;
            }
        }

       
        //显示下载下来的商品
        private ISecondStepSelectEditItemPresenter SecondStepSelectEditItemPresenter{
            get { return ObjectGetter.GetPresenter<ISecondStepSelectEditItemPresenter>(); }
        }

       
        public void Start(int taskId)
        {
            //得到显示视图
            ToolViewBase toolView = CommonData.ToolView;
            if (toolView != null)
            {
                //得到显示视图
                toolView.DisplayView(Presenter.DisplayView);
            }

            Presenter.Start(CommonData.Task.Id);
        }

        private void RefreshFinished()
        {
            // Any exception from starting step two or from disposing is logged and not rethrown,
            // so it does not reach the code raising RefreshFinished.
            try
            {
                SecondStepSelectEditItemPresenter.Start();
                Presenter.Dispose();
            }catch(Exception e)
            {
                Log.WriteLog(e);
            }
        }
    }
}
