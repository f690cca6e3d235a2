// Rows of the order database that the split/single express-slip printing of this module reads and writes and no part holds for it, written from its Dao (columns it names only).
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.LogisticsTmp.DbEntity
{
    /// <summary>Row of "bill_deliveryAddress": a sender address of a shop.</summary>
    public class Bill_deliveryAddress : BaseEntity
    {
        private EntityCustom entityCus = new EntityCustom("bill_deliveryAddress");

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public int Shopid
        {
            get { return DataConvert.ToInt(this.entityCus["shopid"]); }
            set { this.entityCus["shopid"] = value; }
        }
    }

    /// <summary>Row of "sys_ShopDefault": the sender address a shop prints with by default.</summary>
    public class Sys_ShopDefault : BaseEntity
    {
        private EntityCustom entityCus = new EntityCustom("sys_ShopDefault");

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public int Shopid
        {
            get { return DataConvert.ToInt(this.entityCus["shopid"]); }
            set { this.entityCus["shopid"] = value; }
        }

        public int DeliveryAddressId
        {
            get { return DataConvert.ToInt(this.entityCus["deliveryAddressId"]); }
            set { this.entityCus["deliveryAddressId"] = value; }
        }
    }

    /// <summary>Row of "bill_orderProduct": one product line of an order.</summary>
    public class Bill_orderProduct : BaseEntity
    {
        private EntityCustom entityCus = new EntityCustom("bill_orderProduct");

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public int Bill_order_id
        {
            get { return DataConvert.ToInt(this.entityCus["bill_order_id"]); }
            set { this.entityCus["bill_order_id"] = value; }
        }

        public string Ordercode
        {
            get { return DataConvert.ToString(this.entityCus["ordercode"]); }
            set { this.entityCus["ordercode"] = value; }
        }
    }

    /// <summary>Row of "bill_itemShortName": the short title printed for an item (by its online key).</summary>
    public class Bill_itemShortName : BaseEntity
    {
        private EntityCustom entityCus = new EntityCustom("bill_itemShortName");

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public string Onlinekey
        {
            get { return DataConvert.ToString(this.entityCus["onlinekey"]); }
            set { this.entityCus["onlinekey"] = value; }
        }

        public string Itemshortname
        {
            get { return DataConvert.ToString(this.entityCus["itemshortname"]); }
            set { this.entityCus["itemshortname"] = value; }
        }
    }
}
