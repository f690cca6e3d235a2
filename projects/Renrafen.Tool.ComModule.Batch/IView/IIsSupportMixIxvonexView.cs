/*
 * Declares a setting screen contract with the same member set as IIsPicAndPriceIxvonexView: a
 * source list for setup, a target list for update, result display and closing. It has its own
 * presenter type.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// Screen for the mixed-support setting on Ixvonex items.
    /// </summary>
    public interface IIsSupportMixIxvonexView : ToolBox.Common.IViewBase
    {
        IIsSupportMixIxvonexPresenter IsSupportMixIxvonexPresenter { get; set; }
        void IntialView(IList<BatchItemViewEntity> sourceViewEntityList);
        void ShowView();
        void UpdateView(IList<BatchItemViewEntity> targetViewEntityList);
        void ShowChangeResult(string errorInfo);
        void CloseView();
    }
}
