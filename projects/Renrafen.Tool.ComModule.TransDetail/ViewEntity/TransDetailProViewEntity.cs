// Renrafen.Tool.ComModule.TransDetail.ViewEntity.TransDetailProViewEntity: the parts of a target item built by a transfer service and saved by the Dao, written from its callers.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.TransDetail.ViewEntity
{
    /// <summary>
    /// 转换后的目标商品(商品、描述、图片、类目、属性、销售属性及各平台附加信息)
    /// </summary>
    public class TransDetailProViewEntity
    {
        public Sp_item SpItem { get; set; }
        public Sp_itemContent SpItemContent { get; set; }
        public IList<Sp_pictures> SpPicturesList { get; set; }
        public Sp_sysSort SpSysSort { get; set; }
        public IList<Sp_shopSort> SpShopSortList { get; set; }
        public IList<Sp_property> SpPropertyList { get; set; }
        public IList<Sp_sellProperty> SpSellPropertyList { get; set; }
        public IList<Sp_customProperty> SpCustomPropertyList { get; set; }
        public IList<Sp_customPropertyValue> SpCustomPropertyValueList { get; set; }
        public Sp_foodSecurity SpFoodSecurity { get; set; }
        public Sp_ixvonexItem SpAliItem { get; set; }
        public Sp_jdItem SpJdItem { get; set; }
        public List<Sp_jdSkuPic> SpJdSkuPicList { get; set; }
    }
}
