/*
 * Button callbacks in which preview and save each have two overloads, one with a newPrice string
 * and one with express and value strings. Reset needs only the list.
 */
namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using System.Collections.Generic;
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;

    public interface IPriceRiseTaobaoPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void OnBtnCancelClick();

        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string newPrice);

        /// <summary>
        /// Differs from the newPrice overload only in having an extra string parameter, so the
        /// argument count decides which one is called.
        /// </summary>
        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string express, string value);

        void OnBtnResetClick(IList<BatchItemViewEntity> list);

        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string newPrice);

        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string express, string value);

        void OnPriceRiseChange(string selectedValue);
    }
}
