// Order-database entities that the e-waybill module (part 140, Jalrero.OrderCommon.DzmdInfo) uses and no part holds, written from their callers.
using System;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.Common.DbEntity
{
    /// <summary>
    /// Row of "bill_LogisticsNoCount": the e-waybill number(s) taken for one order (comma-separated when an order was split), kept so a number can be cancelled or reused.
    /// </summary>
    public class Bill_LogisticsNoCounts : BaseEntity
    {
        private EntityCustom entityCus;

        public Bill_LogisticsNoCounts()
        {
            this.entityCus = new EntityCustom("bill_LogisticsNoCount");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public string OrderCode
        {
            get { return DataConvert.ToString(this.entityCus["orderCode"]); }
            set { this.entityCus["orderCode"] = value; }
        }

        public string LogisticsNo
        {
            get { return DataConvert.ToString(this.entityCus["logisticsNo"]); }
            set { this.entityCus["logisticsNo"] = value; }
        }

        public int ShopId
        {
            get { return DataConvert.ToInt(this.entityCus["shopId"]); }
            set { this.entityCus["shopId"] = value; }
        }

        public string ShopName
        {
            get { return DataConvert.ToString(this.entityCus["shopName"]); }
            set { this.entityCus["shopName"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
        }
    }

    /// <summary>
    /// Row of the order database's sender addresses ("bill_deliveryAddress", the table each order tool keeps as Bill_deliveryAddress).
    /// </summary>
    public class Bill_delivery : BaseEntity
    {
        private EntityCustom entityCus;

        public Bill_delivery()
        {
            this.entityCus = new EntityCustom("bill_deliveryAddress");
        }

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

        /// <summary>The sender name printed for this address (a buyer's own sender address is found by contact = buyer nick).</summary>
        public string Deliveryname
        {
            get { return DataConvert.ToString(this.entityCus["deliveryname"]); }
            set { this.entityCus["deliveryname"] = value; }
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

        public bool Isdefault
        {
            get { return DataConvert.ToBoolean(this.entityCus["isdefault"]); }
            set { this.entityCus["isdefault"] = value; }
        }
    }

    /// <summary>
    /// Row of "bill_Express": an e-waybill number waiting to be pushed to the courier-tracking service (sender, receiver and order of the number).
    /// </summary>
    public class Bill_Express : BaseEntity
    {
        private EntityCustom entityCus;

        public Bill_Express()
        {
            this.entityCus = new EntityCustom("bill_Express");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public int LogisticsCompanyId
        {
            get { return DataConvert.ToInt(this.entityCus["logisticscompanyid"]); }
            set { this.entityCus["logisticscompanyid"] = value; }
        }

        public string LogisticCode
        {
            get { return DataConvert.ToString(this.entityCus["logisticCode"]); }
            set { this.entityCus["logisticCode"] = value; }
        }

        public string SendName
        {
            get { return DataConvert.ToString(this.entityCus["sendName"]); }
            set { this.entityCus["sendName"] = value; }
        }

        public string SendPhone
        {
            get { return DataConvert.ToString(this.entityCus["sendPhone"]); }
            set { this.entityCus["sendPhone"] = value; }
        }

        public string SendProvince
        {
            get { return DataConvert.ToString(this.entityCus["sendProvince"]); }
            set { this.entityCus["sendProvince"] = value; }
        }

        public string SendCity
        {
            get { return DataConvert.ToString(this.entityCus["sendCity"]); }
            set { this.entityCus["sendCity"] = value; }
        }

        public string SendArea
        {
            get { return DataConvert.ToString(this.entityCus["sendArea"]); }
            set { this.entityCus["sendArea"] = value; }
        }

        public string SendAddress
        {
            get { return DataConvert.ToString(this.entityCus["sendAddress"]); }
            set { this.entityCus["sendAddress"] = value; }
        }

        public string ReceiveName
        {
            get { return DataConvert.ToString(this.entityCus["receiveName"]); }
            set { this.entityCus["receiveName"] = value; }
        }

        public string ReceivePhone
        {
            get { return DataConvert.ToString(this.entityCus["receivePhone"]); }
            set { this.entityCus["receivePhone"] = value; }
        }

        public string ReceiveProvince
        {
            get { return DataConvert.ToString(this.entityCus["receiveProvince"]); }
            set { this.entityCus["receiveProvince"] = value; }
        }

        public string ReceiveCity
        {
            get { return DataConvert.ToString(this.entityCus["receiveCity"]); }
            set { this.entityCus["receiveCity"] = value; }
        }

        public string ReceiveArea
        {
            get { return DataConvert.ToString(this.entityCus["receiveArea"]); }
            set { this.entityCus["receiveArea"] = value; }
        }

        public string ReceiveAddress
        {
            get { return DataConvert.ToString(this.entityCus["receiveAddress"]); }
            set { this.entityCus["receiveAddress"] = value; }
        }

        public bool IsNew
        {
            get { return DataConvert.ToBoolean(this.entityCus["isNew"]); }
            set { this.entityCus["isNew"] = value; }
        }

        public string OrderCode
        {
            get { return DataConvert.ToString(this.entityCus["orderCode"]); }
            set { this.entityCus["orderCode"] = value; }
        }

        public int ShopId
        {
            get { return DataConvert.ToInt(this.entityCus["shopId"]); }
            set { this.entityCus["shopId"] = value; }
        }

        public string PostFee
        {
            get { return DataConvert.ToString(this.entityCus["postFee"]); }
            set { this.entityCus["postFee"] = value; }
        }
    }
}

namespace Jalrero.OrderCommon.Common.DbEntity.Enum
{
    /// <summary>How the program talks to the local print component (SocketPrinterHelper tries them in this order after All).</summary>
    public enum SocketEnum
    {
        All,
        Kernel32,
        WebSocketNM,
        // the framework's own socket (Socket7Printer), which the Douyin e-waybill print asks for
        Socket7,
        // no component chosen yet (the Douyin tool's single print view starts from it)
        Null
    }

    /// <summary>Font size of a self-defined e-waybill template.</summary>
    public enum FontSize
    {
        Small,
        Middle,
        Big,
        Adaptive
    }

    /// <summary>Kind of the courier's e-waybill service an account has (free trial, paid, ...).</summary>
    public enum DZMDCPType
    {
        Current,
        FreeTrial,
        Payment,
        Mix
    }
}
