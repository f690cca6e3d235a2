/*
 * Declares a setting screen contract whose setup takes a source list of batch items and whose
 * update takes a target list. It also has a presenter slot, result display and closing, but no
 * reset or prompt.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.IView
{
    /// <summary>
    /// Screen for the picture and price setting on Ixvonex items.
    /// </summary>
    public interface IIsPicAndPriceIxvonexView:ToolBox.Common.IViewBase
    {
        IIsPicAndPriceIxvonexPresenter IsPicAndPriceIxvonexPresenter { get; set; }

        void IntialView(IList<BatchItemViewEntity> sourceViewEntityList);
        void ShowView();

        void UpdateView(IList<BatchItemViewEntity> targetViewEntityList);

        void ShowChangeResult(string errorInfo);
        void CloseView();
    }
}
