// Renrafen.Tool.ComModule.DbEntity.Historydata: entity of table historydata of the batch-edit tool's database (the shop items that a batch edit has changed), written from its callers (jalrero.BatchEdit's ShopItemDao, UploadDao).
using System;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 已修改过的网店商品（选择商品时可排除）
    /// </summary>
    public partial class Historydata : BaseEntity
    {
        private EntityCustom entityCus = null;

        public Historydata()
        {
            entityCus = new EntityCustom("historydata");
        }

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

        public string Itemname
        {
            get { return DataConvert.ToString(entityCus["itemname"]); }
            set { entityCus["itemname"] = value; }
        }

        public string Itemcode
        {
            get { return DataConvert.ToString(entityCus["itemcode"]); }
            set { entityCus["itemcode"] = value; }
        }

        public string Detailurl
        {
            get { return DataConvert.ToString(entityCus["detailurl"]); }
            set { entityCus["detailurl"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
    }
}
