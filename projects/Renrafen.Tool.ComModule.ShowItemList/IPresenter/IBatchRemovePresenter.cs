/*
 * Declares the presenter contract for a batch edit over Sp_itemContentDescViewEntity rows. Start
 * receives the rows, selection changes arrive with both the entity and its index, and Update
 * writes content for one item id. The two ClearATagMethods each take a description string and
 * return a string, matching the same pair on IBatchRemoveService.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.ShowItemList.View;
using Renrafen.Tool.ComModule.Commom;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.IPresenter
{
    public interface IBatchRemovePresenter : ICommonPresenterBase
    {
        void Start(IList<Sp_itemContentDescViewEntity> spcontentdesc);
        void OnItemSelectedChanged(Sp_itemContentDescViewEntity selectedViewEntity, int selectedIndex);

        void Update(int itemId, string content);

        bool CheckItem(IList<Sp_itemContentDescViewEntity> _viewEntityList);

        Dictionary<int, Sp_itemContentDescViewEntity> OnReturnProductDesc(int itemId, IList<Sp_itemContentDescViewEntity> _viewEntityList);
        Sp_itemContentDescViewEntity GetSp_itemContentDescViewEntity(int itemId, IList<Sp_itemContentDescViewEntity> _viewEntityList);

        string ClearATagMethods1(string itemcontentDesc);

        string ClearATagMethods2(string itemcontentDesc);
    }
}
