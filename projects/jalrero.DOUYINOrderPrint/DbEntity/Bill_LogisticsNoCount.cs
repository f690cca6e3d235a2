// Bill_LogisticsNoCount: this tool's own copy of the order tools' split waybill number record (table bill_LogisticsNoCount, which the shipped
// DzmdInfo module's script makes), with the members this tool's files use; written like the Kuaishou tool's copy.
using Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.DbEntity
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
    }
}
