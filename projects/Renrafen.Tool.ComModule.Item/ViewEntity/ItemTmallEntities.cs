// Renrafen.Tool.ComModule.Item.ViewEntity: the Tmall item page's entities that ItemTmallView names and no part holds, written
// after their Taobao sisters (PropertyTaobaoViewEntity, ItemTaobaoInitializeInfo), with the members ItemTmallView uses.
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.ViewEntity
{
    /// <summary>
    /// 天猫商品的属性（商品、类目及属性值）
    /// </summary>
    public class PropertyTmallViewEntity : ViewEntityBase
    {
        public int itemId { get; set; }
        public int SysSortId { get; set; }
        public List<PropertyItem> PropertyList { get; set; }
    }

    /// <summary>
    /// 天猫商品编辑页的初始数据（同淘宝）
    /// </summary>
    public class ItemTmallInitializeInfo : ItemTaobaoInitializeInfo
    {
    }
}
