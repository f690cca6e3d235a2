// jalrero.WirelessDesc.DbEntity.Sp_wirelessDesc: entity of table sp_wirelessDesc of the tool's database, written from its callers.
using System;
using Renrafen.CommonUtil;

namespace jalrero.WirelessDesc.DbEntity
{
    /// <summary>
    /// 商品的手机详情
    /// </summary>
    public class Sp_wirelessDesc : BaseEntity
    {
        private EntityCustom entityCus = new EntityCustom("sp_wirelessDesc");

        public override EntityCustom EntityCustom { get { return entityCus; } }

        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        public int Itemid
        {
            get { return DataConvert.ToInt(entityCus["itemid"]); }
            set { entityCus["itemid"] = value; }
        }

        public string Wireless_desc
        {
            get { return DataConvert.ToString(entityCus["wireless_desc"]); }
            set { entityCus["wireless_desc"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
    }
}
