// Bill_column: the columns of the tool's order list that its sort setting (BillOrderSortSettingService, BillOrderSortSettingDao) lists and
// keeps by code, after the Pinduoduo tool's entity of the same name (part 173), with the members they read; no part of this tool holds it.
using System;
using Renrafen.CommonUtil;

namespace jalrero.XPOrderPrint.DbEntity
{
    /// <summary>
    /// 订单列表的列：列名、列编码、宽度
    /// </summary>
    public class Bill_column : BaseEntity
    {
        private EntityCustom entityCus;

        public Bill_column()
        {
            entityCus = new EntityCustom("bill_column");
        }

        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        public int Width
        {
            get { return DataConvert.ToInt(entityCus["width"]); }
            set { entityCus["width"] = value; }
        }

        public string Columnname
        {
            get { return DataConvert.ToString(entityCus["columnname"]); }
            set { entityCus["columnname"] = value; }
        }

        public string Columncode
        {
            get { return DataConvert.ToString(entityCus["columncode"]); }
            set { entityCus["columncode"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
    }
}
