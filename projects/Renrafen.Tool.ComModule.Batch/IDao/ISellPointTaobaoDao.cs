using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
   /// <summary>
    /// 淘宝卖点批量编辑DAO接口
    /// </summary>
    public interface ISellPointTaobaoDao : ICommonDaoBase
    {
        /// <summary>
        /// 获取宝贝对象
        /// </summary>
        /// <param name="itemIdList">宝贝Id集合</param>
        /// <returns>宝贝集合</returns>
        IList<Sp_item> GetSpItemList(IList<int> itemIdList);

        /// <summary>
        /// 执行批量编辑
        /// </summary>
        /// <param name="sp_itemList">宝贝对象集合</param>
        void SaveChange(IList<Sp_item> sp_itemList);
    }
}
