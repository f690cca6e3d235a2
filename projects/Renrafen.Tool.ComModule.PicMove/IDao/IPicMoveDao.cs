/*
 * Declares the data-access contract for moving item pictures: it reads an item, its content and
 * its shop, and writes changed items and content back.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.PicMove.IDao
{
    public interface IPicMoveDao : ICommonDaoBase
    {
        Sp_itemContent GetItemContent(int itemId);
        
        /// <summary>
        /// The return value and the out value swap roles compared with IPicMoveService.GetSysId,
        /// which returns the sys id and puts the shop id in its out parameter.
        /// </summary>
        int GetItemShopId(int itemId, out int sysId);

        IList<Sp_item> GetItemList(IList<int> itemIds);

        void UpdateItemContent(Sp_itemContent itemContent);

        Sp_item GetItem(int itemId);

        void UpdateItem(Sp_item spItem);
    }
}
