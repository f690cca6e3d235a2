// Bill_LogisticsNoCount: the waybill numbers an order has had (table bill_LogisticsNoCount, numbers comma-separated), which the ship reads for
// a parcel's sub-packages (BatchSendItemDao.GetLogisticNo) and the e-waybill cancel edits (OrdersPrintPresenter); after the other order tools'
// copy of the same name, with the members those callers use (no part of this tool holds it).
using System;
using Renrafen.CommonUtil;

namespace jalrero.BRINERENOrderPrint.DbEntity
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

        /// <summary>
        /// 订单用过的运单号（逗号分隔）
        /// </summary>
        public string LogisticsNo
        {
            get { return DataConvert.ToString(entityCus["logisticsNo"]); }
            set { entityCus["logisticsNo"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
    }
}
