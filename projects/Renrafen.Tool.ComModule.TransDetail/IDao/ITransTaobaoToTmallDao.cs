/*
 * Declares data access for the Taobao-to-Tmall conversion: reading an item's properties, sell
 * properties and category, batch inserts and deletes, and listing item ids by task.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.TransDetail.IDao
{
    public interface ITransTaobaoToTmallDao : ICommonDaoBase
    {
        IList<Sp_property> GetSpPropertyList(int itemId);
        IList<Sp_sellProperty> GetSpSellPropertyList(int itemId);
        Sp_item GetItem(int itemId);
        void InsertSpPro(IList<Sp_property> proList);
        void InsertSpSellPro(IList<Sp_sellProperty> sellProList);
        /// <summary>
        /// Removes both property kinds for one item in a single call.
        /// </summary>
        void DeleteSpProAndSellPro(int itemId);
        IList<int> GetItemIdListByTaskId(int taskId);

        void DeleteNotSellProperty(int itemId);
        Sp_sysSort GetItemSysSort(int itemId);
    }
}
