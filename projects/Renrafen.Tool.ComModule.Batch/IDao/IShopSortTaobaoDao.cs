using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IDao
{
    /// <summary>
    /// 淘宝店内分类批量编辑DAO接口
    /// </summary>
    public interface IShopSortTaobaoDao : ICommonDaoBase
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
        /// <param name="spItemAndSpShopSortListDic">宝贝对象和宝贝 - 店内分类对象集合的集合</param>
        void SaveChange(Dictionary<Sp_item, IList<Sp_shopSort>> spItemAndSpShopSortListDic);
    }
}
