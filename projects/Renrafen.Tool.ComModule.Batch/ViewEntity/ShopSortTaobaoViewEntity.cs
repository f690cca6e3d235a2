using System.Collections.Generic;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// 淘宝平台添加分类的ViewEntity
    /// </summary>
    public class ShopSortTaobaoViewEntity : ViewEntityBase
    {
        /// <summary>
        /// 源数据名称，为添加前的原始数据
        /// </summary>
        public IList<BatchItemViewEntity> SourceViewEntityList { get; set; }
        /// <summary>
        /// 本地分类列表
        /// </summary>
        public IList<Sys_shopSort> SysShopSortList { get; set; }
        /// <summary>
        /// 商品店铺Id
        /// </summary>
        public int ShopId { get; set; }
    }
}
