/*
 * Service contract for the batch food-safety property edit.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    /// <summary>
    /// Loading returns view rows, but Save takes Sp_foodSecurity database entities, so the caller
    /// must turn rows into entities before saving. GetSysSort and GetSpFoodSecurity each look up
    /// one item by a single id.
    /// </summary>
    public interface IFoodPropertyTaobaoService:ICommonServiceBase 
    {
        /// <summary>
        /// 获取食品安全批量修改界面需要显示的数据源集合
        /// </summary>
        IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds);
        /// <summary>
        /// 保存
        /// </summary>
        void Save(IList<Sp_foodSecurity> foodList);
        /// <summary>
        /// 根据宝贝id返回对应的系统分类
        /// </summary>
        Sp_sysSort GetSysSort(int itemid);
        /// <summary>
        /// 根据宝贝Id查找食品属性表
        /// </summary>
        Sp_foodSecurity GetSpFoodSecurity(int itemId);
    }
}
