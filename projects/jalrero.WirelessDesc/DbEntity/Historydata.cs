// jalrero.WirelessDesc.DbEntity.Historydata: entity of table historydata of the tool's database, written from its callers.
using System;
using Renrafen.CommonUtil;

namespace jalrero.WirelessDesc.DbEntity
{
    /// <summary>
    /// 已生成手机详情的商品(历史)
    /// </summary>
    public class Historydata : BaseEntity
    {
        private EntityCustom entityCus = new EntityCustom("historydata");

        public override EntityCustom EntityCustom { get { return entityCus; } }

        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        public string Onlinekey
        {
            get { return DataConvert.ToString(entityCus["onlinekey"]); }
            set { entityCus["onlinekey"] = value; }
        }

        public string Itemcode
        {
            get { return DataConvert.ToString(entityCus["itemcode"]); }
            set { entityCus["itemcode"] = value; }
        }

        public string Itemname
        {
            get { return DataConvert.ToString(entityCus["itemname"]); }
            set { entityCus["itemname"] = value; }
        }

        public string Detailurl
        {
            get { return DataConvert.ToString(entityCus["detailurl"]); }
            set { entityCus["detailurl"] = value; }
        }

        public string Sszgusername
        {
            get { return DataConvert.ToString(entityCus["sszgusername"]); }
            set { entityCus["sszgusername"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
    }
}
