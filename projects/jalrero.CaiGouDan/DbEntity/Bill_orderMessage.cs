// Bill_orderMessage: a purchase order's message (buyer's or distributor's, as the distribution download saves them per order); no part holds it,
// its members are those that DownloadOfTaobaoFenxiaoOrderDetailDao sets, kept in table bill_orderMessage.
using System;
using Renrafen.CommonUtil;

namespace jalrero.CaiGouDan.DbEntity
{
    public class Bill_orderMessage : BaseEntity
    {
        private EntityCustom entityCus = new EntityCustom("bill_orderMessage");

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int OrderId
        {
            get { return DataConvert.ToInt(entityCus["orderId"]); }
            set { entityCus["orderId"] = value; }
        }

        public string OrderCode
        {
            get { return DataConvert.ToString(entityCus["orderCode"]); }
            set { entityCus["orderCode"] = value; }
        }

        public string MessageTitle
        {
            get { return DataConvert.ToString(entityCus["messageTitle"]); }
            set { entityCus["messageTitle"] = value; }
        }

        public string MessageContent
        {
            get { return DataConvert.ToString(entityCus["messageContent"]); }
            set { entityCus["messageContent"] = value; }
        }

        public DateTime MessageTime
        {
            get { return DataConvert.ToDateTime(entityCus["messageTime"]); }
            set { entityCus["messageTime"] = value; }
        }

        public string PicUrl
        {
            get { return DataConvert.ToString(entityCus["picUrl"]); }
            set { entityCus["picUrl"] = value; }
        }
    }
}
