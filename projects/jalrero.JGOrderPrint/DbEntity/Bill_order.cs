// Bill_order: this tool's order record (no part of this tool holds it), after the other order tools' Bill_order, with the columns that its
// Daos (DownLoadOrderDetailDao, OrderListDao) read and write.
using System;
using Renrafen.CommonUtil;

namespace jalrero.JGOrderPrint.DbEntity
{
    /// <summary>
    /// 订单：绑定到 bill_order 表的 EntityCustom，各属性按列名读写
    /// </summary>
    public class Bill_order : BaseEntity
    {
        EntityCustom entityCus;
        public Bill_order()
        {
            this.entityCus = new EntityCustom("bill_order");
        }

        public override EntityCustom EntityCustom
        {
            get
            {
                return this.entityCus;
            }
        }

        public int Id
        {
            set { this.entityCus["id"] = value; }
            get { return DataConvert.ToInt(this.entityCus["id"]); }
        }
        public int Shopid
        {
            set { this.entityCus["shopid"] = value; }
            get { return DataConvert.ToInt(this.entityCus["shopid"]); }
        }
        public string Ordercode
        {
            set { this.entityCus["ordercode"] = value; }
            get { return DataConvert.ToString(this.entityCus["ordercode"]); }
        }
        /// <summary>
        /// 订单状态（OrderProductStatusEnum）
        /// </summary>
        public int State
        {
            set { this.entityCus["state"] = value; }
            get { return DataConvert.ToInt(this.entityCus["state"]); }
        }
        public DateTime Tradetime
        {
            set { this.entityCus["tradetime"] = value; }
            get { return DataConvert.ToDateTime(this.entityCus["tradetime"]); }
        }
        public DateTime Paytime
        {
            set { this.entityCus["paytime"] = value; }
            get { return DataConvert.ToDateTime(this.entityCus["paytime"]); }
        }
        public decimal Payment
        {
            set { this.entityCus["payment"] = value; }
            get { return DataConvert.ToDecimal(this.entityCus["payment"]); }
        }
        public string Receivername
        {
            set { this.entityCus["receivername"] = value; }
            get { return DataConvert.ToString(this.entityCus["receivername"]); }
        }
        public string Receivermobile
        {
            set { this.entityCus["receivermobile"] = value; }
            get { return DataConvert.ToString(this.entityCus["receivermobile"]); }
        }
        public string Buyeraddress
        {
            set { this.entityCus["buyeraddress"] = value; }
            get { return DataConvert.ToString(this.entityCus["buyeraddress"]); }
        }
        public string Buyermessage
        {
            set { this.entityCus["buyermessage"] = value; }
            get { return DataConvert.ToString(this.entityCus["buyermessage"]); }
        }
        public DateTime Modifytime
        {
            set { this.entityCus["modifytime"] = value; }
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
        }
    }
}
