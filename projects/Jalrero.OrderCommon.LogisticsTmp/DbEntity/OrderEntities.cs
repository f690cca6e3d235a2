// Rows of the order database that the split/single express-slip printing of this module reads and writes and no part holds for it, written from its Dao and LogisticsSplitSinglePrintService (columns they name only).
using System;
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

        public string Contact
        {
            get { return DataConvert.ToString(this.entityCus["contact"]); }
            set { this.entityCus["contact"] = value; }
        }

        public string Telephone
        {
            get { return DataConvert.ToString(this.entityCus["telephone"]); }
            set { this.entityCus["telephone"] = value; }
        }

        public string Mobile
        {
            get { return DataConvert.ToString(this.entityCus["mobile"]); }
            set { this.entityCus["mobile"] = value; }
        }

        public string Companyname
        {
            get { return DataConvert.ToString(this.entityCus["companyname"]); }
            set { this.entityCus["companyname"] = value; }
        }

        public string Province
        {
            get { return DataConvert.ToString(this.entityCus["province"]); }
            set { this.entityCus["province"] = value; }
        }

        public string City
        {
            get { return DataConvert.ToString(this.entityCus["city"]); }
            set { this.entityCus["city"] = value; }
        }

        public string District
        {
            get { return DataConvert.ToString(this.entityCus["district"]); }
            set { this.entityCus["district"] = value; }
        }

        public string Streetaddress
        {
            get { return DataConvert.ToString(this.entityCus["streetaddress"]); }
            set { this.entityCus["streetaddress"] = value; }
        }

        public string Zip
        {
            get { return DataConvert.ToString(this.entityCus["zip"]); }
            set { this.entityCus["zip"] = value; }
        }

        public string Custom1
        {
            get { return DataConvert.ToString(this.entityCus["custom1"]); }
            set { this.entityCus["custom1"] = value; }
        }

        public string Custom2
        {
            get { return DataConvert.ToString(this.entityCus["custom2"]); }
            set { this.entityCus["custom2"] = value; }
        }

        public string Custom3
        {
            get { return DataConvert.ToString(this.entityCus["custom3"]); }
            set { this.entityCus["custom3"] = value; }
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

        public string Shopname
        {
            get { return DataConvert.ToString(this.entityCus["shopname"]); }
            set { this.entityCus["shopname"] = value; }
        }

        public string Peopleinfo
        {
            get { return DataConvert.ToString(this.entityCus["peopleinfo"]); }
            set { this.entityCus["peopleinfo"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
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

        public string ChildOrderCode
        {
            get { return DataConvert.ToString(this.entityCus["childordercode"]); }
            set { this.entityCus["childordercode"] = value; }
        }

        public string Productname
        {
            get { return DataConvert.ToString(this.entityCus["productname"]); }
            set { this.entityCus["productname"] = value; }
        }

        public int Nums
        {
            get { return DataConvert.ToInt(this.entityCus["nums"]); }
            set { this.entityCus["nums"] = value; }
        }

        public string Outercode
        {
            get { return DataConvert.ToString(this.entityCus["outercode"]); }
            set { this.entityCus["outercode"] = value; }
        }

        public string Skuoutercode
        {
            get { return DataConvert.ToString(this.entityCus["skuoutercode"]); }
            set { this.entityCus["skuoutercode"] = value; }
        }

        public string Shorttitle
        {
            get { return DataConvert.ToString(this.entityCus["shorttitle"]); }
            set { this.entityCus["shorttitle"] = value; }
        }

        public string Productsellproperty
        {
            get { return DataConvert.ToString(this.entityCus["productsellproperty"]); }
            set { this.entityCus["productsellproperty"] = value; }
        }

        public string Productonlinekey
        {
            get { return DataConvert.ToString(this.entityCus["productonlinekey"]); }
            set { this.entityCus["productonlinekey"] = value; }
        }

        public int Refundstate
        {
            get { return DataConvert.ToInt(this.entityCus["refundstate"]); }
            set { this.entityCus["refundstate"] = value; }
        }

        public int Productstate
        {
            get { return DataConvert.ToInt(this.entityCus["productstate"]); }
            set { this.entityCus["productstate"] = value; }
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
