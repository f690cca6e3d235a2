// Bill_LogisticsNoCount: the Zhe800 tool's own copy of the order tools' Bill_LogisticsNoCount (an order's waybill numbers; no part of this tool
// holds it), which OrdersPrintLogisticsSingleService (part 095) reads and saves through its dao; after the 1号店 tool's copy, with the table's columns.
using System;
using Renrafen.CommonUtil;

namespace jalrero.Zhe800OrderPrint.DbEntity
{
    public class Bill_LogisticsNoCount : BaseEntity
    {
        private EntityCustom entityCus;

        public Bill_LogisticsNoCount()
        {
            entityCus = new EntityCustom("bill_LogisticsNoCount");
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

        public int ShopId
        {
            get { return DataConvert.ToInt(entityCus["shopId"]); }
            set { entityCus["shopId"] = value; }
        }

        public string ShopName
        {
            get { return DataConvert.ToString(entityCus["shopName"]); }
            set { entityCus["shopName"] = value; }
        }

        public string OrderCode
        {
            get { return DataConvert.ToString(entityCus["orderCode"]); }
            set { entityCus["orderCode"] = value; }
        }

        public string LogisticsNo
        {
            get { return DataConvert.ToString(entityCus["logisticsNo"]); }
            set { entityCus["logisticsNo"] = value; }
        }

        public DateTime ModifyTime
        {
            get { return DataConvert.ToDateTime(entityCus["modifyTime"]); }
            set { entityCus["modifyTime"] = value; }
        }
    }
}
