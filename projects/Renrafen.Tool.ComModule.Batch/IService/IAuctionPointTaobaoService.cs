/*
 * Service contract for batch-editing a per-item point value.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// Works on Sp_item database entities directly, not on view rows. The caller loads them by id,
    /// changes them, then passes the same kind of list back to save.
    /// </summary>
    public interface IAuctionPointTaobaoService : ICommonServiceBase
    {
        /// <summary>
        /// 根据条件查询宝贝对象结果集
        /// </summary>
        IList<Sp_item> GetSpItemByIds(IList<int> listItemId);
        /// <summary>
        /// 保存结果
        /// </summary>
        void SaveAuctionPoint(IList<Sp_item> listItems);
    }
}
