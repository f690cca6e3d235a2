/*
 * Wraps one keyed value store, an EntityCustom created with the name "bill_order", and exposes
 * each stored column as a typed property. Getters look a value up by a fixed key and convert it
 * with DataConvert; setters write the typed value back under the same key. All state lives in that
 * one store, so the properties, the EntityCustom accessor and the values written by SetValue
 * during table loading all read and write the same data. Instances are built empty through the
 * constructor or in bulk from a DataTable, where each column name becomes a key. Clone copies the
 * store into a new instance, and ConnectValuesWithChar joins one field across many orders by
 * handing their stores to ValuesConnectUtil.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;

namespace jalrero.DDDDOrderPrint.DbEntity
{
    /// <summary>
    /// Overrides BaseEntity's EntityCustom accessor. Every property below is a thin typed view over
    /// that accessor's store, and the class keeps no per-instance data besides the entityCus field.
    /// </summary>
    public class Bill_order : BaseEntity
    {
        /// <summary>
        /// The single backing store for every column value. Only Clone replaces it as a whole;
        /// otherwise it is created once per instance and changed in place by the setters and by
        /// SetValue.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// Starts with an empty store under the name "bill_order", so a new order holds no column
        /// values until a setter or SetValue writes one. What a getter returns for a column that
        /// was never written is up to EntityCustom and DataConvert.
        /// </summary>
        public Bill_order()
        {
            entityCus = new EntityCustom("bill_order");
        }
        /// <summary>
        /// Returns the field itself rather than a copy. Callers such as TransDataTableToEntityList
        /// and ConnectValuesWithChar therefore use the same store the typed properties read and
        /// write.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }
        /// <summary>
        /// Every property follows this pattern: the getter looks up a fixed key and passes the
        /// stored object through the matching DataConvert method, and the setter stores the typed
        /// value under that key. For example, setting Id to 42 stores 42 under "id", and a later
        /// read returns DataConvert.ToInt of that 42. Renaming a property changes nothing in
        /// storage, but editing its key string changes which column it reads and writes.
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            // The value is stored as given and converted only on read, so the store holds whatever
            // was last written, whether by this setter or by a DataTable load.
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// String getters go through DataConvert.ToString. What they yield for a missing key or a
        /// database null depends on that helper, so a non-empty result should not be assumed.
        /// </summary>
        public string Productname
        {
            get { return DataConvert.ToString(entityCus["productname"]); }
            set { entityCus["productname"] = value; }
        }
        public int Nums
        {
            get { return DataConvert.ToInt(entityCus["nums"]); }
            set { entityCus["nums"] = value; }
        }
        public string Outercode
        {
            get { return DataConvert.ToString(entityCus["outercode"]); }
            set { entityCus["outercode"] = value; }
        }
        /// <summary>
        /// Type and state codes such as this one and State are plain ints. No range or named set of
        /// values is enforced here, so any int can be stored.
        /// </summary>
        public int Billtype
        {
            get { return DataConvert.ToInt(entityCus["billtype"]); }
            set { entityCus["billtype"] = value; }
        }
        /// <summary>
        /// This shop id, PrintedShopId and CN_ShopID sit under three separate keys; writing one
        /// never changes the others.
        /// </summary>
        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }
        /// <summary>
        /// The key "printedshopId" has an uppercase letter, unlike most keys here. Code that
        /// reaches this column through EntityCustom or a DataTable column name must use the same
        /// spelling unless EntityCustom compares keys without regard to case.
        /// </summary>
        public int PrintedShopId
        {
            get { return DataConvert.ToInt(entityCus["printedshopId"]); }
            set { entityCus["printedshopId"] = value; }
        }
        /// <summary>
        /// Code and name are two independent columns; setting one does not look up or fill in the
        /// other.
        /// </summary>
        public string PackageCenterCode
        {
            get { return DataConvert.ToString(entityCus["packagecentercode"]); }
            set { entityCus["packagecentercode"] = value; }
        }
        public string PackageCenterName
        {
            get { return DataConvert.ToString(entityCus["packagecentername"]); }
            set { entityCus["packagecentername"] = value; }
        }
        /// <summary>
        /// Kept under "ordercode". OrderCodes further down uses the separate key "ordercodes", and
        /// the two are never synchronised.
        /// </summary>
        public string Ordercode
        {
            get { return DataConvert.ToString(entityCus["ordercode"]); }
            set { entityCus["ordercode"] = value; }
        }
        public int State
        {
            get { return DataConvert.ToInt(entityCus["state"]); }
            set { entityCus["state"] = value; }
        }
        /// <summary>
        /// Date columns return a non-nullable DateTime through DataConvert.ToDateTime, so the type
        /// alone does not show whether a date was ever stored.
        /// </summary>
        public DateTime Tradetime
        {
            get { return DataConvert.ToDateTime(entityCus["tradetime"]); }
            set { entityCus["tradetime"] = value; }
        }
        /// <summary>
        /// The key "lastShipTime" is camel-cased and has to be matched exactly as written when
        /// addressed by name.
        /// </summary>
        public DateTime LastShipTime
        {
            get { return DataConvert.ToDateTime(entityCus["lastShipTime"]); }
            set { entityCus["lastShipTime"] = value; }
        }
        /// <summary>
        /// Buyer columns are stored apart from the receiver columns further down; the class never
        /// copies values from one set into the other.
        /// </summary>
        public string Buyeraccount
        {
            get { return DataConvert.ToString(entityCus["buyeraccount"]); }
            set { entityCus["buyeraccount"] = value; }
        }
        public string Buyernick
        {
            get { return DataConvert.ToString(entityCus["buyernick"]); }
            set { entityCus["buyernick"] = value; }
        }
        public string Buyername
        {
            get { return DataConvert.ToString(entityCus["buyername"]); }
            set { entityCus["buyername"] = value; }
        }
        public string Buyeraddress
        {
            get { return DataConvert.ToString(entityCus["buyeraddress"]); }
            set { entityCus["buyeraddress"] = value; }
        }
        public string Buyerphone
        {
            get { return DataConvert.ToString(entityCus["buyerphone"]); }
            set { entityCus["buyerphone"] = value; }
        }
        public string Buyeremail
        {
            get { return DataConvert.ToString(entityCus["buyeremail"]); }
            set { entityCus["buyeremail"] = value; }
        }
        public int Buyerimtype
        {
            get { return DataConvert.ToInt(entityCus["buyerimtype"]); }
            set { entityCus["buyerimtype"] = value; }
        }
        public string Buyerimaccount
        {
            get { return DataConvert.ToString(entityCus["buyerimaccount"]); }
            set { entityCus["buyerimaccount"] = value; }
        }
        public string Buyermessage
        {
            get { return DataConvert.ToString(entityCus["buyermessage"]); }
            set { entityCus["buyermessage"] = value; }
        }
        public int Shippingtype
        {
            get { return DataConvert.ToInt(entityCus["shippingtype"]); }
            set { entityCus["shippingtype"] = value; }
        }
        /// <summary>
        /// Money columns are decimal on both the getter and setter side. The class computes nothing
        /// from them, so any relation between Totalfee, Postfee, Discountfee and Payment holds only
        /// if the code that sets them keeps it.
        /// </summary>
        public decimal Postfee
        {
            get { return DataConvert.ToDecimal(entityCus["postfee"]); }
            set { entityCus["postfee"] = value; }
        }
        public decimal Totalfee
        {
            get { return DataConvert.ToDecimal(entityCus["totalfee"]); }
            set { entityCus["totalfee"] = value; }
        }
        public decimal Payment
        {
            get { return DataConvert.ToDecimal(entityCus["payment"]); }
            set { entityCus["payment"] = value; }
        }
        /// <summary>
        /// The key is spelled "payacounttype", the same spelling as the property; a lookup with a
        /// differently spelled key reaches a different entry.
        /// </summary>
        public int Payacounttype
        {
            get { return DataConvert.ToInt(entityCus["payacounttype"]); }
            set { entityCus["payacounttype"] = value; }
        }
        public string Payacount
        {
            get { return DataConvert.ToString(entityCus["payacount"]); }
            set { entityCus["payacount"] = value; }
        }
        public string Tradecode
        {
            get { return DataConvert.ToString(entityCus["tradecode"]); }
            set { entityCus["tradecode"] = value; }
        }
        public DateTime Paytime
        {
            get { return DataConvert.ToDateTime(entityCus["paytime"]); }
            set { entityCus["paytime"] = value; }
        }
        /// <summary>
        /// Receiver columns hold the delivery contact and address as separate plain strings and
        /// ints; none is derived from another.
        /// </summary>
        public string Receivername
        {
            get { return DataConvert.ToString(entityCus["receivername"]); }
            set { entityCus["receivername"] = value; }
        }
        public string Receiverdistrict
        {
            get { return DataConvert.ToString(entityCus["receiverdistrict"]); }
            set { entityCus["receiverdistrict"] = value; }
        }
        /// <summary>
        /// This key and the next are written in mixed case and sit apart from the Receiverdistrict
        /// and Receiverstreetaddress columns. The two sets are stored independently, and nothing
        /// here keeps them in step.
        /// </summary>
        public string PddReceiverDistrict
        {
            get { return DataConvert.ToString(entityCus["pddReceiverDistrict"]); }
            set { entityCus["pddReceiverDistrict"] = value; }
        }
        public string PddReceiverStreetAddress
        {
            get { return DataConvert.ToString(entityCus["pddReceiverStreetAddress"]); }
            set { entityCus["pddReceiverStreetAddress"] = value; }
        }
        /// <summary>
        /// The district id and the district text are separate entries; setting the text does not
        /// resolve or update this id.
        /// </summary>
        public int Receiverdistrictid
        {
            get { return DataConvert.ToInt(entityCus["receiverdistrictid"]); }
            set { entityCus["receiverdistrictid"] = value; }
        }
        public string Receiverstreetaddress
        {
            get { return DataConvert.ToString(entityCus["receiverstreetaddress"]); }
            set { entityCus["receiverstreetaddress"] = value; }
        }
        public string Receiverzip
        {
            get { return DataConvert.ToString(entityCus["receiverzip"]); }
            set { entityCus["receiverzip"] = value; }
        }
        public string Receiverphone
        {
            get { return DataConvert.ToString(entityCus["receiverphone"]); }
            set { entityCus["receiverphone"] = value; }
        }
        public string Receivermobile
        {
            get { return DataConvert.ToString(entityCus["receivermobile"]); }
            set { entityCus["receivermobile"] = value; }
        }
        /// <summary>
        /// The type and company columns are stored independently. Logisticscompanyid is an int that
        /// is never checked against the Logisticscompany text.
        /// </summary>
        public int Logisticstype
        {
            get { return DataConvert.ToInt(entityCus["logisticstype"]); }
            set { entityCus["logisticstype"] = value; }
        }
        public string Logisticscompany
        {
            get { return DataConvert.ToString(entityCus["logisticscompany"]); }
            set { entityCus["logisticscompany"] = value; }
        }
        public int Logisticscompanyid
        {
            get { return DataConvert.ToInt(entityCus["logisticscompanyid"]); }
            set { entityCus["logisticscompanyid"] = value; }
        }
        public int ArriveDays
        {
            get { return DataConvert.ToInt(entityCus["arrivedays"]); }
            set { entityCus["arrivedays"] = value; }
        }
        /// <summary>
        /// Kept under "logisticsno". The next property uses the separate key "zdlogisticsno", so
        /// the two tracking numbers can differ.
        /// </summary>
        public string Logisticsno
        {
            get { return DataConvert.ToString(entityCus["logisticsno"]); }
            set { entityCus["logisticsno"] = value; }
        }
        public string IMEICode
        {
            get { return DataConvert.ToString(entityCus["imeicode"]); }
            set { entityCus["imeicode"] = value; }
        }
        public string ZDLogisticsno
        {
            get { return DataConvert.ToString(entityCus["zdlogisticsno"]); }
            set { entityCus["zdlogisticsno"] = value; }
        }
        /// <summary>
        /// The address text and its id are separate columns; assigning one leaves the other as it
        /// was.
        /// </summary>
        public string Deliveryaddress
        {
            get { return DataConvert.ToString(entityCus["deliveryaddress"]); }
            set { entityCus["deliveryaddress"] = value; }
        }
        public int Deliveryaddressid
        {
            get { return DataConvert.ToInt(entityCus["deliveryaddressid"]); }
            set { entityCus["deliveryaddressid"] = value; }
        }
        /// <summary>
        /// Like the delivery address pair, the pickup address text and id are written and read on
        /// their own.
        /// </summary>
        public string Logisticspickupaddress
        {
            get { return DataConvert.ToString(entityCus["logisticspickupaddress"]); }
            set { entityCus["logisticspickupaddress"] = value; }
        }
        public int Logisticspickupaddressid
        {
            get { return DataConvert.ToInt(entityCus["logisticspickupaddressid"]); }
            set { entityCus["logisticspickupaddressid"] = value; }
        }
        /// <summary>
        /// Shares the key "deliverytime" with DeliveryTime further down. Both properties therefore
        /// read and write one stored value, and setting either changes what the other returns.
        /// </summary>
        public DateTime Deliverytime
        {
            get { return DataConvert.ToDateTime(entityCus["deliverytime"]); }
            set { entityCus["deliverytime"] = value; }
        }
        public DateTime Expectedarrivetime
        {
            get { return DataConvert.ToDateTime(entityCus["expectedarrivetime"]); }
            set { entityCus["expectedarrivetime"] = value; }
        }
        public DateTime Receipttime
        {
            get { return DataConvert.ToDateTime(entityCus["receipttime"]); }
            set { entityCus["receipttime"] = value; }
        }
        /// <summary>
        /// Appraisal and complaint states are unchecked ints, in the same way as State and
        /// Refundstate.
        /// </summary>
        public int Appraisestate
        {
            get { return DataConvert.ToInt(entityCus["appraisestate"]); }
            set { entityCus["appraisestate"] = value; }
        }
        public int Complainstate
        {
            get { return DataConvert.ToInt(entityCus["complainstate"]); }
            set { entityCus["complainstate"] = value; }
        }
        /// <summary>
        /// No setter in the class touches this column automatically; it changes only when assigned
        /// directly or loaded from a table.
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        /// <summary>
        /// The flag and the remark text are independent columns; a remark can be stored with any
        /// flag value.
        /// </summary>
        public int Orderremarkflag
        {
            get { return DataConvert.ToInt(entityCus["orderremarkflag"]); }
            set { entityCus["orderremarkflag"] = value; }
        }
        public string Orderremark
        {
            get { return DataConvert.ToString(entityCus["orderremark"]); }
            set { entityCus["orderremark"] = value; }
        }
        /// <summary>
        /// Yes/no style columns such as this one are typed int and read with DataConvert.ToInt.
        /// Only three columns near the end use DataConvert.ToBoolean, so these flags must be
        /// compared against int values.
        /// </summary>
        public int Isdelete
        {
            get { return DataConvert.ToInt(entityCus["isdelete"]); }
            set { entityCus["isdelete"] = value; }
        }
        public string Detailurl
        {
            get { return DataConvert.ToString(entityCus["detailurl"]); }
            set { entityCus["detailurl"] = value; }
        }
        /// <summary>
        /// Three buyer and three seller custom slots, each a free string under its own numbered
        /// key.
        /// </summary>
        public string Buyercustom1
        {
            get { return DataConvert.ToString(entityCus["buyercustom1"]); }
            set { entityCus["buyercustom1"] = value; }
        }
        public string Buyercustom2
        {
            get { return DataConvert.ToString(entityCus["buyercustom2"]); }
            set { entityCus["buyercustom2"] = value; }
        }
        public string Buyercustom3
        {
            get { return DataConvert.ToString(entityCus["buyercustom3"]); }
            set { entityCus["buyercustom3"] = value; }
        }
        public string Salercustom1
        {
            get { return DataConvert.ToString(entityCus["salercustom1"]); }
            set { entityCus["salercustom1"] = value; }
        }
        public string Salercustom2
        {
            get { return DataConvert.ToString(entityCus["salercustom2"]); }
            set { entityCus["salercustom2"] = value; }
        }
        public string Salercustom3
        {
            get { return DataConvert.ToString(entityCus["salercustom3"]); }
            set { entityCus["salercustom3"] = value; }
        }
        /// <summary>
        /// The printed flag, the print number and the print time for delivery are three separate
        /// entries. Setting the flag does not stamp Deliveryprinttime.
        /// </summary>
        public int Isdeliveryprinted
        {
            get { return DataConvert.ToInt(entityCus["isdeliveryprinted"]); }
            set { entityCus["isdeliveryprinted"] = value; }
        }
        public string Sellercompany
        {
            get { return DataConvert.ToString(entityCus["sellercompany"]); }
            set { entityCus["sellercompany"] = value; }
        }
        public string Deliveryprintno
        {
            get { return DataConvert.ToString(entityCus["deliveryprintno"]); }
            set { entityCus["deliveryprintno"] = value; }
        }
        /// <summary>
        /// Another decimal money column, stored and read without any arithmetic in this class.
        /// </summary>
        public decimal Servicepayment
        {
            get { return DataConvert.ToDecimal(entityCus["servicepayment"]); }
            set { entityCus["servicepayment"] = value; }
        }
        public decimal Discountfee
        {
            get { return DataConvert.ToDecimal(entityCus["discountfee"]); }
            set { entityCus["discountfee"] = value; }
        }
        public string Invoicename
        {
            get { return DataConvert.ToString(entityCus["invoicename"]); }
            set { entityCus["invoicename"] = value; }
        }
        /// <summary>
        /// Setting this flag does not set Logisticsprinttime; callers that need both have to assign
        /// both.
        /// </summary>
        public int Islogisticsprinted
        {
            get { return DataConvert.ToInt(entityCus["islogisticsprinted"]); }
            set { entityCus["islogisticsprinted"] = value; }
        }
        public DateTime Logisticsprinttime
        {
            get { return DataConvert.ToDateTime(entityCus["logisticsprinttime"]); }
            set { entityCus["logisticsprinttime"] = value; }
        }
        public DateTime Deliveryprinttime
        {
            get { return DataConvert.ToDateTime(entityCus["deliveryprinttime"]); }
            set { entityCus["deliveryprinttime"] = value; }
        }
        /// <summary>
        /// The invoice columns are free strings, stored exactly as written and never parsed here.
        /// </summary>
        public string Invoicerequirement
        {
            get { return DataConvert.ToString(entityCus["invoicerequirement"]); }
            set { entityCus["invoicerequirement"] = value; }
        }
        public string Buyerselectedinvoicecategory
        {
            get { return DataConvert.ToString(entityCus["buyerselectedinvoicecategory"]); }
            set { entityCus["buyerselectedinvoicecategory"] = value; }
        }
        public string Invoiceinformation
        {
            get { return DataConvert.ToString(entityCus["invoiceinformation"]); }
            set { entityCus["invoiceinformation"] = value; }
        }
        /// <summary>
        /// The refund state, time and remark are independent; changing the state leaves the time
        /// and remark untouched.
        /// </summary>
        public int Refundstate
        {
            get { return DataConvert.ToInt(entityCus["refundstate"]); }
            set { entityCus["refundstate"] = value; }
        }
        public DateTime Refundtime
        {
            get { return DataConvert.ToDateTime(entityCus["refundtime"]); }
            set { entityCus["refundtime"] = value; }
        }
        public string Refundremark
        {
            get { return DataConvert.ToString(entityCus["refundremark"]); }
            set { entityCus["refundremark"] = value; }
        }
        /// <summary>
        /// Like the other dates, this reads as a plain DateTime through DataConvert.ToDateTime.
        /// </summary>
        public DateTime Downloadtime
        {
            get { return DataConvert.ToDateTime(entityCus["downloadtime"]); }
            set { entityCus["downloadtime"] = value; }
        }
        public string Logisticsprinter
        {
            get { return DataConvert.ToString(entityCus["logisticsprinter"]); }
            set { entityCus["logisticsprinter"] = value; }
        }
        /// <summary>
        /// The print template id here is an int, while TemplateId further down is a string under a
        /// different key; they are separate columns.
        /// </summary>
        public int Logisticsprinttmpid
        {
            get { return DataConvert.ToInt(entityCus["logisticsprinttmpid"]); }
            set { entityCus["logisticsprinttmpid"] = value; }
        }
        public string Logisticsprinttmpname
        {
            get { return DataConvert.ToString(entityCus["logisticsprinttmpname"]); }
            set { entityCus["logisticsprinttmpname"] = value; }
        }
        public string DealType
        {
            get { return DataConvert.ToString(entityCus["dealtype"]); }
            set { entityCus["dealtype"] = value; }
        }
        public string ProductSellPropertys
        {
            get { return DataConvert.ToString(entityCus["productsellpropertys"]); }
            set { entityCus["productsellpropertys"] = value; }
        }
        public string PPCod
        {
            get { return DataConvert.ToString(entityCus["ppcod"]); }
            set { entityCus["ppcod"] = value; }
        }
        /// <summary>
        /// Held only as a string; the class neither builds nor opens it.
        /// </summary>
        public string QrCodeUrl
        {
            get { return DataConvert.ToString(entityCus["qrcodeurl"]); }
            set { entityCus["qrcodeurl"] = value; }
        }
        /// <summary>
        /// The property name ends in State, but the key is "riskControlStatus". Lookups through
        /// EntityCustom or table column names must use the key string.
        /// </summary>
        public int RiskControlState
        {
            get { return DataConvert.ToInt(entityCus["riskControlStatus"]); }
            set { entityCus["riskControlStatus"] = value; }
        }
        public int IsBillOfLoadingPrinted
        {
            get { return DataConvert.ToInt(entityCus["isbillofloadingprinted"]); }
            set { entityCus["isbillofloadingprinted"] = value; }
        }
        /// <summary>
        /// Another int-typed flag. Any int can be stored, not only 0 and 1.
        /// </summary>
        public int IsTmcMessageProduceOk
        {
            get { return DataConvert.ToInt(entityCus["istmcmessageproduceok"]); }
            set { entityCus["istmcmessageproduceok"] = value; }
        }
        public int IsPackage
        {
            get { return DataConvert.ToInt(entityCus["ispackage"]); }
            set { entityCus["ispackage"] = value; }
        }
        public string Coupons
        {
            get { return DataConvert.ToString(entityCus["coupons"]); }
            set { entityCus["coupons"] = value; }
        }
        public DateTime GroupTime
        {
            get { return DataConvert.ToDateTime(entityCus["grouptime"]); }
            set { entityCus["grouptime"] = value; }
        }
        /// <summary>
        /// The state and message are separate columns, and neither is updated when the other
        /// changes.
        /// </summary>
        public int ExpressState
        {
            get { return DataConvert.ToInt(entityCus["expressstate"]); }
            set { entityCus["expressstate"] = value; }
        }
        public string ExpressMessage
        {
            get { return DataConvert.ToString(entityCus["expressmessage"]); }
            set { entityCus["expressmessage"] = value; }
        }
        /// <summary>
        /// From here through TwoDimensionCode the keys are camel-cased, for example
        /// "codingMapping", "payType" and "sourceTransferCode", rather than lowercase.
        /// </summary>
        public string CodingMapping
        {
            get { return DataConvert.ToString(entityCus["codingMapping"]); }
            set { entityCus["codingMapping"] = value; }
        }
        public string CodingMappingOut
        {
            get { return DataConvert.ToString(entityCus["codingMappingOut"]); }
            set { entityCus["codingMappingOut"] = value; }
        }
        public string LimitTypeCode
        {
            get { return DataConvert.ToString(entityCus["limitTypeCode"]); }
            set { entityCus["limitTypeCode"] = value; }
        }
        public string PayType
        {
            get { return DataConvert.ToString(entityCus["payType"]); }
            set { entityCus["payType"] = value; }
        }
        public string PrintIcon
        {
            get { return DataConvert.ToString(entityCus["printIcon"]); }
            set { entityCus["printIcon"] = value; }
        }
        public string ProCode
        {
            get { return DataConvert.ToString(entityCus["proCode"]); }
            set { entityCus["proCode"] = value; }
        }
        public string ProCodeUrl
        {
            get { return DataConvert.ToString(entityCus["proCodeUrl"]); }
            set { entityCus["proCodeUrl"] = value; }
        }
        public string SourceTransferCode
        {
            get { return DataConvert.ToString(entityCus["sourceTransferCode"]); }
            set { entityCus["sourceTransferCode"] = value; }
        }
        public string TwoDimensionCode
        {
            get { return DataConvert.ToString(entityCus["twoDimensionCode"]); }
            set { entityCus["twoDimensionCode"] = value; }
        }
        public string SellShopName
        {
            get { return DataConvert.ToString(entityCus["sellshopname"]); }
            set { entityCus["sellshopname"] = value; }
        }
        /// <summary>
        /// Decimal column like Weight below; no unit or range is enforced here.
        /// </summary>
        public decimal InsuredAmount
        {
            get { return DataConvert.ToDecimal(entityCus["insuredamount"]); }
            set { entityCus["insuredamount"] = value; }
        }
        public decimal Weight
        {
            get { return DataConvert.ToDecimal(entityCus["weight"]); }
            set { entityCus["weight"] = value; }
        }
        public string HTKYServiceType
        {
            get { return DataConvert.ToString(entityCus["htkyservicetype"]); }
            set { entityCus["htkyservicetype"] = value; }
        }
        public string HTKYDestAddress
        {
            get { return DataConvert.ToString(entityCus["htkydestaddress"]); }
            set { entityCus["htkydestaddress"] = value; }
        }
        public string StartStation
        {
            get { return DataConvert.ToString(entityCus["startstation"]); }
            set { entityCus["startstation"] = value; }
        }
        public string EndStation
        {
            get { return DataConvert.ToString(entityCus["endstation"]); }
            set { entityCus["endstation"] = value; }
        }
        public string SiteName
        {
            get { return DataConvert.ToString(entityCus["sitename"]); }
            set { entityCus["sitename"] = value; }
        }
        /// <summary>
        /// Reads and writes the same "deliverytime" entry as Deliverytime above, so on this class
        /// the two property names are interchangeable.
        /// </summary>
        public DateTime DeliveryTime
        {
            get { return DataConvert.ToDateTime(entityCus["deliverytime"]); }
            set { entityCus["deliverytime"] = value; }
        }
        public string BuyerShopName
        {
            get { return DataConvert.ToString(entityCus["buyershopname"]); }
            set { entityCus["buyershopname"] = value; }
        }
        public string STODesteAddress
        {
            get { return DataConvert.ToString(entityCus["stodesteaddress"]); }
            set { entityCus["stodesteaddress"] = value; }
        }
        public string SFPromptArea
        {
            get { return DataConvert.ToString(entityCus["sfpromptarea"]); }
            set { entityCus["sfpromptarea"] = value; }
        }
        public string SFServiceTypeE
        {
            get { return DataConvert.ToString(entityCus["sfservicetypee"]); }
            set { entityCus["sfservicetypee"] = value; }
        }
        public DateTime SFSendTime
        {
            get { return DataConvert.ToDateTime(entityCus["sfsendtime"]); }
            set { entityCus["sfsendtime"] = value; }
        }
        /// <summary>
        /// The two city codes use separate keys, "citycode" and "recitycode", and are independent
        /// strings.
        /// </summary>
        public string CityCode
        {
            get { return DataConvert.ToString(entityCus["citycode"]); }
            set { entityCus["citycode"] = value; }
        }
        public string ReCityCode
        {
            get { return DataConvert.ToString(entityCus["recitycode"]); }
            set { entityCus["recitycode"] = value; }
        }
        public string SFServiceTypeC
        {
            get { return DataConvert.ToString(entityCus["sfservicetypec"]); }
            set { entityCus["sfservicetypec"] = value; }
        }
        public string MonthAccount
        {
            get { return DataConvert.ToString(entityCus["monthaccount"]); }
            set { entityCus["monthaccount"] = value; }
        }
        /// <summary>
        /// A decimal price stored apart from Totalfee and Payment; nothing here multiplies it by
        /// ItemNums.
        /// </summary>
        public decimal ItemPrice
        {
            get { return DataConvert.ToDecimal(entityCus["itemprice"]); }
            set { entityCus["itemprice"] = value; }
        }
        public string CardNumber
        {
            get { return DataConvert.ToString(entityCus["cardnumber"]); }
            set { entityCus["cardnumber"] = value; }
        }
        public string AcceptingUnit
        {
            get { return DataConvert.ToString(entityCus["acceptingunit"]); }
            set { entityCus["acceptingunit"] = value; }
        }
        public DateTime AcceptingDate
        {
            get { return DataConvert.ToDateTime(entityCus["acceptingdate"]); }
            set { entityCus["acceptingdate"] = value; }
        }
        /// <summary>
        /// Stored under "itemnums", separate from the "nums" column behind Nums; neither is derived
        /// from the other.
        /// </summary>
        public int ItemNums
        {
            get { return DataConvert.ToInt(entityCus["itemnums"]); }
            set { entityCus["itemnums"] = value; }
        }
        public string UCCode
        {
            get { return DataConvert.ToString(entityCus["uccode"]); }
            set { entityCus["uccode"] = value; }
        }
        public string YTOShortAddress
        {
            get { return DataConvert.ToString(entityCus["ytoshortaddress"]); }
            set { entityCus["ytoshortaddress"] = value; }
        }
        public string ZJSShortAddress
        {
            get { return DataConvert.ToString(entityCus["zjsshortaddress"]); }
            set { entityCus["zjsshortaddress"] = value; }
        }
        /// <summary>
        /// This generic short address uses its own key, apart from the two prefixed short-address
        /// columns above it.
        /// </summary>
        public string ShortAddress
        {
            get { return DataConvert.ToString(entityCus["shortaddress"]); }
            set { entityCus["shortaddress"] = value; }
        }
        public string ZTOSiteName
        {
            get { return DataConvert.ToString(entityCus["ztositename"]); }
            set { entityCus["ztositename"] = value; }
        }
        /// <summary>
        /// The four join address parts are separate strings, independent of the receiver address
        /// columns.
        /// </summary>
        public string JoinProvince
        {
            get { return DataConvert.ToString(entityCus["joinprovince"]); }
            set { entityCus["joinprovince"] = value; }
        }
        public string JoinCity
        {
            get { return DataConvert.ToString(entityCus["joincity"]); }
            set { entityCus["joincity"] = value; }
        }
        public string JoinArea
        {
            get { return DataConvert.ToString(entityCus["joinarea"]); }
            set { entityCus["joinarea"] = value; }
        }
        public string JoinDetailAddress
        {
            get { return DataConvert.ToString(entityCus["joindetailaddress"]); }
            set { entityCus["joindetailaddress"] = value; }
        }
        public string PrintConfig
        {
            get { return DataConvert.ToString(entityCus["printconfig"]); }
            set { entityCus["printconfig"] = value; }
        }
        public string ShippingBranchCode
        {
            get { return DataConvert.ToString(entityCus["shippingbranchcode"]); }
            set { entityCus["shippingbranchcode"] = value; }
        }
        public string ShippingBranchName
        {
            get { return DataConvert.ToString(entityCus["shippingbranchname"]); }
            set { entityCus["shippingbranchname"] = value; }
        }
        /// <summary>
        /// The underscore in the property name is not part of the key; it maps to "cnshopid".
        /// </summary>
        public int CN_ShopID
        {
            get { return DataConvert.ToInt(entityCus["cnshopid"]); }
            set { entityCus["cnshopid"] = value; }
        }
        /// <summary>
        /// One of three columns read with DataConvert.ToBoolean. The setter stores the bool as
        /// given, but a value loaded from a DataTable keeps the table's cell type and is turned
        /// into a bool only when read.
        /// </summary>
        public bool CN_IsFenxiao
        {
            get { return DataConvert.ToBoolean(entityCus["cnisfenxiao"]); }
            set { entityCus["cnisfenxiao"] = value; }
        }
        public bool CN_IsJoin
        {
            get { return DataConvert.ToBoolean(entityCus["cnisjoin"]); }
            set { entityCus["cnisjoin"] = value; }
        }
        public bool IsCaiNiaoPrint
        {
            get { return DataConvert.ToBoolean(entityCus["iscainiaoprint"]); }
            set { entityCus["iscainiaoprint"] = value; }
        }
        /// <summary>
        /// The key "ordercodes" differs from "ordercode" only by the trailing s, so the two are
        /// separate entries.
        /// </summary>
        public string OrderCodes
        {
            get { return DataConvert.ToString(entityCus["ordercodes"]); }
            set { entityCus["ordercodes"] = value; }
        }
        public string TemplateUrl
        {
            get { return DataConvert.ToString(entityCus["templateurl"]); }
            set { entityCus["templateurl"] = value; }
        }
        /// <summary>
        /// Typed string, unlike the int-typed Logisticsprinttmpid, and stored under a different
        /// key.
        /// </summary>
        public string TemplateId
        {
            get { return DataConvert.ToString(entityCus["templateid"]); }
            set { entityCus["templateid"] = value; }
        }
        public string IsvUrl
        {
            get { return DataConvert.ToString(entityCus["isvurl"]); }
            set { entityCus["isvurl"] = value; }
        }
        public string RouteCode
        {
            get { return DataConvert.ToString(entityCus["routecode"]); }
            set { entityCus["routecode"] = value; }
        }
        /// <summary>
        /// The page index and PrintCount are unchecked ints; the class does not increment either
        /// when printing happens.
        /// </summary>
        public int PrintPageIndex
        {
            get { return DataConvert.ToInt(entityCus["printpageindex"]); }
            set { entityCus["printpageindex"] = value; }
        }
        /// <summary>
        /// Typed string rather than DateTime, so its format is whatever the writer stored; no
        /// parsing happens here.
        /// </summary>
        public string PrintBatchTime
        {
            get { return DataConvert.ToString(entityCus["printbatchtime"]); }
            set { entityCus["printbatchtime"] = value; }
        }
        public int PrintCount
        {
            get { return DataConvert.ToInt(entityCus["printcount"]); }
            set { entityCus["printcount"] = value; }
        }
        public string KcSaleCheckInCode
        {
            get { return DataConvert.ToString(entityCus["kcsalecheckincode"]); }
            set { entityCus["kcsalecheckincode"] = value; }
        }
        public string KcSaleCheckCode
        {
            get { return DataConvert.ToString(entityCus["kcsalecheckcode"]); }
            set { entityCus["kcsalecheckcode"] = value; }
        }
        /// <summary>
        /// A free-text string. Setting it does not change State or any other column.
        /// </summary>
        public string ErrorMsg
        {
            get { return DataConvert.ToString(entityCus["errormsg"]); }
            set { entityCus["errormsg"] = value; }
        }
        /// <summary>
        /// Stored under "packageNum" as an int. A later package-number property uses the separate
        /// key "jdpackageNum" and is a string.
        /// </summary>
        public int PackageNum
        {
            get { return DataConvert.ToInt(entityCus["packageNum"]); }
            set { entityCus["packageNum"] = value; }
        }
        public string JdLogisticsNo
        {
            get { return DataConvert.ToString(entityCus["jdLogisticsNo"]); }
            set { entityCus["jdLogisticsNo"] = value; }
        }
        /// <summary>
        /// The property name and key differ: Road maps to "roadName".
        /// </summary>
        public string Road
        {
            get { return DataConvert.ToString(entityCus["roadName"]); }
            set { entityCus["roadName"] = value; }
        }
        /// <summary>
        /// The property name does not follow the key. This one reads and writes "startNum", and the
        /// next one "endNum".
        /// </summary>
        public string originalCrossCodeAndTabletrolleyCode
        {
            get { return DataConvert.ToString(entityCus["startNum"]); }
            set { entityCus["startNum"] = value; }
        }
        public string destinationCrossCodeAndTabletrolleyCode
        {
            get { return DataConvert.ToString(entityCus["endNum"]); }
            set { entityCus["endNum"] = value; }
        }
        public string JDPackgeNum
        {
            get { return DataConvert.ToString(entityCus["jdpackageNum"]); }
            set { entityCus["jdpackageNum"] = value; }
        }
        /// <summary>
        /// The two ints that follow are unchecked codes with their own lowercase keys.
        /// </summary>
        public int JDPromiseType
        {
            get { return DataConvert.ToInt(entityCus["jdpromisetype"]); }
            set { entityCus["jdpromisetype"] = value; }
        }
        public int JDTransType
        {
            get { return DataConvert.ToInt(entityCus["jdtranstype"]); }
            set { entityCus["jdtranstype"] = value; }
        }
        /// <summary>
        /// Unlike the two mixed-case district columns above, this id column's key is all lowercase;
        /// each key must be matched exactly as written.
        /// </summary>
        public int PddReceiverdistrictid
        {
            get { return DataConvert.ToInt(entityCus["pddreceiverdistrictid"]); }
            set { entityCus["pddreceiverdistrictid"] = value; }
        }
        /// <summary>
        /// This and the next two columns are stored and returned as plain strings; the class does
        /// not compute, check or decode them.
        /// </summary>
        public string EncryptedData
        {
            get { return DataConvert.ToString(entityCus["encrypteddata"]); }
            set { entityCus["encrypteddata"] = value; }
        }
        public string Signature
        {
            get { return DataConvert.ToString(entityCus["signature"]); }
            set { entityCus["signature"] = value; }
        }
        public string Ver
        {
            get { return DataConvert.ToString(entityCus["ver"]); }
            set { entityCus["ver"] = value; }
        }
        /// <summary>
        /// Builds a new order, which comes with a fresh empty store, then swaps in
        /// entityCus.Clone(). How deep that copy goes is decided by EntityCustom. Assigning another
        /// instance's private field is allowed because both objects are of this class.
        /// </summary>
        public Bill_order Clone()
        {
            Bill_order model = new Bill_order();
            // The empty store created by the constructor is dropped here, and only the cloned
            // store is kept.
            model.entityCus = entityCus.Clone();
            return model;
        }
        /// <summary>
        /// Joins one field's value across many orders into a single string, with connectChar
        /// between items. Wrapping and trimming are left to ValuesConnectUtil through wrapCharType
        /// and trim. A null or empty list returns null rather than an empty string, so callers must
        /// handle null.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_order> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            // ValuesConnectUtil works on EntityCustom, so each order is unwrapped to its store in
            // list order; for three orders, realList holds their three stores in the same
            // positions. A null element ends the loop with a NullReferenceException.
            IList<EntityCustom> realList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                realList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(realList, fieldName, connectChar, wrapCharType, trim);
        }
        /// <summary>
        /// The same join with a comma fixed as the separator. fieldName, wrapCharType and trim are
        /// passed through unchanged, so the exact output comes from ValuesConnectUtil.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_order> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return Bill_order.ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        /// <summary>
        /// Turns each DataTable row into one order, in row order, by copying every column's value
        /// under that column's name. An empty table gives an empty list, never null, while a null
        /// table fails at dt.Rows with a NullReferenceException. Columns with no matching property
        /// are copied anyway, and a property whose key has no matching column is never set from the
        /// table.
        /// </summary>
        public static IList<Bill_order> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            IList<Bill_order> list = new List<Bill_order>();
            Bill_order model = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new instance is created for every row, so no two entries in the list share a
                // store.
                model = new Bill_order();
                foreach (System.Data.DataColumn col in dt.Columns)
                {
                    // The column name is used as the key exactly as the table spells it, so only
                    // names that match a property's key string, subject to how EntityCustom
                    // compares keys, show up through that property. The cell is passed as is,
                    // including DBNull.Value for a null cell, and conversion waits for the getter.
                    model.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
                }
                list.Add(model);
            }
            return list;
        }
    }
}
