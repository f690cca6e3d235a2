// jalrero.ToTaoBaoDataPackage.DbEntity.Historydata: entity of table Historydata of the tool's database, written from its callers.
using System;
using Renrafen.CommonUtil;

namespace jalrero.ToTaoBaoDataPackage.DbEntity
{
    /// <summary>
    /// 已生成过的商品（按网店），选择商品时可排除它们
    /// </summary>
    public class Historydata : BaseEntity
    {
        private EntityCustom entityCus = null;

        public Historydata()
        {
            entityCus = new EntityCustom("Historydata");
        }

        public override EntityCustom EntityCustom { get { return entityCus; } }

        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopId"]); }
            set { entityCus["shopId"] = value; }
        }

        public string Onlinekey
        {
            get { return DataConvert.ToString(entityCus["onlineKey"]); }
            set { entityCus["onlineKey"] = value; }
        }

        public DateTime Createtime
        {
            get { return DataConvert.ToDateTime(entityCus["createtime"]); }
            set { entityCus["createtime"] = value; }
        }
    }
}
