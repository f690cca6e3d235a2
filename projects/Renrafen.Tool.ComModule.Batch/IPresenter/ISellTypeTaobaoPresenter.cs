/*
 * Save takes one more string than preview, a value placed between name and priceRise.
 * OnSellTypeChange passes the selected name, and reset takes only the list.
 */
namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using System.Collections.Generic;
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;

    public interface ISellTypeTaobaoPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void OnBtnCancelClick();

        void OnBtnPreviewClick(IList<BatchItemViewEntity> list, string name, string priceRise);

        void OnBtnResetClick(IList<BatchItemViewEntity> list);

        void OnBtnSaveClick(IList<BatchItemViewEntity> list, string name, string value, string priceRise);

        void OnSellTypeChange(string name);
    }
}
