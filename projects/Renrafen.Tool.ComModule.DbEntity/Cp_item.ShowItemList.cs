// Renrafen.Tool.ComModule.DbEntity.Cp_item: the product picture address that the ShowItemList module's Tmall product list reads, written from its caller.
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Cp_item
    {
        /// <summary>
        /// 属性:Url(获取/设置) 产品图片地址，非空时优先于 Picurl
        /// </summary>
        public string Url
        {
            get { return DataConvert.ToString(EntityCustom["url"]); }
            set { EntityCustom["url"] = value; }
        }
    }
}
