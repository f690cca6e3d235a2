// Renrafen.Tool.ComModule.DbEntity.Sp_jdSkuPic (ShowItemList half): the picture's address on the marketplace, written from its callers (the main-picture watermark downloads a picture that has no local file from it).
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_jdSkuPic
    {
        /// <summary>
        /// 属性:Url(获取/设置)
        /// </summary>
        public string Url
        {
            get { return DataConvert.ToString(entityCus["url"]); }
            set { entityCus["url"] = value; }
        }
    }
}
