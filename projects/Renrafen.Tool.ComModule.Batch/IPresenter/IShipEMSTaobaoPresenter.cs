/*
 * Button callbacks in which preview and save are overloaded, one form with a newPrice string and
 * one with express and value strings. Reset takes only the list.
 */
namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using System.Collections.Generic;
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;

    public interface IShipEMSTaobaoPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void OnBtnCancelClick();

        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string newPrice);

        /// <summary>
        /// Distinguished from the newPrice overload only by its extra string, so callers choose the
        /// overload by argument count.
        /// </summary>
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string express, string value);

        void OnBtnResetClick(IList<BatchItemViewEntity> list);

        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string newPrice);

        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string express, string value);

        void OnShipEMSChange(string selectedValue);
    }
}
