// Renrafen.Tool.ComModule.DbEntity.Historydata (CopyTool half): the target shop of a copied item, written from jalrero.CopyTool's callers (the history is kept per source and target shop).
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Historydata
    {
        /// <summary>
        /// 属性:ToSysid(获取/设置) 复制到的平台
        /// </summary>
        public int ToSysid
        {
            get { return DataConvert.ToInt(entityCus["tosysid"]); }
            set { entityCus["tosysid"] = value; }
        }

        /// <summary>
        /// 属性:ToShopid(获取/设置) 复制到的店铺
        /// </summary>
        public int ToShopid
        {
            get { return DataConvert.ToInt(entityCus["toshopid"]); }
            set { entityCus["toshopid"] = value; }
        }
    }
}
