/*
 * BatchItem applies one edit value to a list of item ids. Save takes Sp_foodSecurity records,
 * which GetSpFoodSecurity returns one item id at a time.
 */
namespace Renrafen.Tool.ComModule.Batch.IPresenter
{
    using System.Collections.Generic;
    using Renrafen.Tool.ComModule.Batch.ViewEntity;
    using Renrafen.ToolBox.Common;
    using Renrafen.Tool.ComModule.DbEntity;

    public interface IFoodPropertyTaobaoPresenter : IBatchItemPresenter, ICommonPresenterBase, IPresenterBase
    {
        void BatchItem(IList<int> itemIds,string editValue);

        /// <summary>
        /// Reset works on view entities while save works on Sp_foodSecurity records, so the two
        /// calls take different list types.
        /// </summary>
        void OnBtnResetClick(IList<BatchItemViewEntity> list);

        void OnBtnSaveClick(IList<Sp_foodSecurity> foodList);

        Sp_foodSecurity GetSpFoodSecurity(int itemId);
    }
}
