/*
 * Maps one row of the bill_order table onto typed properties. Each data property reads and writes
 * one named slot in a single EntityCustom store created for "bill_order": reads convert the slot
 * through DataConvert, and writes store the value as given. The class has no other fields, so that
 * store is its only state, and the EntityCustom override hands the same store to shared code.
 * TransDataTableToEntityList fills new instances from DataTable columns by column name, so a
 * column reaches a property only when its name matches the key that property uses. Clone puts a
 * cloned store into a new instance, and ConnectValuesWithChar gathers the stores of a list and
 * passes the joining of one field's values to ValuesConnectUtil.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Renrafen.CommonUtil;
namespace jalrero.DOUYINOrderPrint.DbEntity 
{
    /// <summary>
    /// Each data property is a thin typed view over one key of entityCus. Copying, loading and
    /// joining therefore work on that store rather than on the properties.
    /// </summary>
    public class Bill_order : BaseEntity 
    {
        /// <summary>
        /// Not readonly because Clone assigns it on the new instance through an object initializer,
        /// which runs after the constructor has already stored a fresh EntityCustom here.
        /// </summary>
        private EntityCustom entityCus;

        /// <summary>
        /// Each instance starts with an empty store bound to the table name "bill_order" before it
        /// is filled key by key. That includes the instances built per row by
        /// TransDataTableToEntityList and the one Clone creates before replacing its store.
        /// </summary>
        public Bill_order()
        {
            entityCus = new EntityCustom("bill_order");
        }

        /// <summary>
        /// Returns the live store, not a copy. SetValue or indexer writes made through it by shared
        /// code therefore show up in the typed properties, and this is how
        /// TransDataTableToEntityList fills an entity.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }

        /// <summary>
        /// Key strings mix styles: this one is camel case, while neighbours such as "productname"
        /// are all lower case. A column or alias fed to TransDataTableToEntityList has to follow
        /// the exact key string, not the property name.
        /// </summary>
        public string ProductSellPropertys
        {
            get
            {
                return DataConvert.ToString(entityCus["productSellPropertys"]);
            }
            set
            {
                entityCus["productSellPropertys"] = value;
            }
        }

        /// <summary>
        /// The getter converts through DataConvert.ToInt on each read instead of casting, so the
        /// slot may hold whatever object the data layer supplied. The setter stores the int as
        /// given, and the next read converts it back.
        /// </summary>
        public int Id
        {
            get
            {
                return DataConvert.ToInt(entityCus["id"]);
            }
            set
            {
                entityCus["id"] = value;
            }
        }
        /// <summary>
        /// String properties follow the same pattern: the setter stores the reference as passed,
        /// and the getter returns DataConvert.ToString of whatever the slot holds at that moment.
        /// </summary>
        public string Productname
        {
            get
            {
                return DataConvert.ToString(entityCus["productname"]);
            }
            set
            {
                entityCus["productname"] = value;
            }
        }
        /// <summary>
        /// Nothing in this class checks the sign or range of this count, so any int a caller
        /// writes, zero or negative included, is stored as is.
        /// </summary>
        public int Nums
        {
            get
            {
                return DataConvert.ToInt(entityCus["nums"]);
            }
            set
            {
                entityCus["nums"] = value;
            }
        }
        /// <summary>
        /// A string kept under its own key, separate from Ordercode and Tradecode. Setting one of
        /// the three leaves the other two untouched.
        /// </summary>
        public string Outercode
        {
            get
            {
                return DataConvert.ToString(entityCus["outercode"]);
            }
            set
            {
                entityCus["outercode"] = value;
            }
        }
        /// <summary>
        /// An int code with no enum or range check in this class. Each number means whatever the
        /// code that reads and writes it agrees on.
        /// </summary>
        public int Billtype
        {
            get
            {
                return DataConvert.ToInt(entityCus["billtype"]);
            }
            set
            {
                entityCus["billtype"] = value;
            }
        }
        /// <summary>
        /// Shop ids are split across several int keys: this one, PrintedShopId, SupplierShopId, and
        /// CN_ShopID under "CNShopID". Each property touches only its own key.
        /// </summary>
        public int Shopid
        {
            get
            {
                return DataConvert.ToInt(entityCus["shopid"]);
            }
            set
            {
                entityCus["shopid"] = value;
            }
        }
        /// <summary>
        /// The key is camel case ("printedShopId"), unlike the all-lower "shopid" above. A loader
        /// column spelled in another casing would pass a different name to SetValue.
        /// </summary>
        public int PrintedShopId
        {
            get
            {
                return DataConvert.ToInt(entityCus["printedShopId"]);
            }
            set
            {
                entityCus["printedShopId"] = value;
            }
        }

        /// <summary>
        /// A plain string slot under "errorMsg". Nothing in this class clears it, so a value stays
        /// until a caller overwrites it.
        /// </summary>
        public string ErrorMsg
        {
            get
            {
                return DataConvert.ToString(entityCus["errorMsg"]);
            }
            set
            {
                entityCus["errorMsg"] = value;
            }
        }

        /// <summary>
        /// The code and the name of the package center are kept in two independent keys. Writing
        /// one does not update the other, so they match only if a caller writes both.
        /// </summary>
        public string PackageCenterCode
        {
            get
            {
                return DataConvert.ToString(entityCus["packageCenterCode"]);
            }
            set
            {
                entityCus["packageCenterCode"] = value;
            }
        }

        public string PackageCenterName
        {
            get
            {
                return DataConvert.ToString(entityCus["packageCenterName"]);
            }
            set
            {
                entityCus["packageCenterName"] = value;
            }
        }

        /// <summary>
        /// Holds a single order code. OrderCodes ("orderCodes") and ParentOrderCode
        /// ("parentOrderCode") are separate string slots, so changing this value changes neither of
        /// them.
        /// </summary>
        public string Ordercode
        {
            get
            {
                return DataConvert.ToString(entityCus["ordercode"]);
            }
            set
            {
                entityCus["ordercode"] = value;
            }
        }

        /// <summary>
        /// An int status with no range check. ExpressState, Refundstate, Appraisestate and
        /// Complainstate are separate keys, so setting one status leaves the others as they were.
        /// </summary>
        public int State
        {
            get
            {
                return DataConvert.ToInt(entityCus["state"]);
            }
            set
            {
                entityCus["state"] = value;
            }
        }
        /// <summary>
        /// DateTime properties read through DataConvert.ToDateTime and write the DateTime boxed
        /// into the slot. DateTime is a value type, so the getter cannot return null; an absent
        /// time comes back as whatever DataConvert yields.
        /// </summary>
        public DateTime Tradetime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["tradetime"]);
            }
            set
            {
                entityCus["tradetime"] = value;
            }
        }
        /// <summary>
        /// The buyer fields (account, nick, name, address, phone, email) are independent string
        /// slots, distinct from the Receiver fields further down. Nothing here copies one set into
        /// the other.
        /// </summary>
        public string Buyeraccount
        {
            get
            {
                return DataConvert.ToString(entityCus["buyeraccount"]);
            }
            set
            {
                entityCus["buyeraccount"] = value;
            }
        }
        public string Buyernick
        {
            get
            {
                return DataConvert.ToString(entityCus["buyernick"]);
            }
            set
            {
                entityCus["buyernick"] = value;
            }
        }
        public string Buyername
        {
            get
            {
                return DataConvert.ToString(entityCus["buyername"]);
            }
            set
            {
                entityCus["buyername"] = value;
            }
        }
        public string Buyeraddress
        {
            get
            {
                return DataConvert.ToString(entityCus["buyeraddress"]);
            }
            set
            {
                entityCus["buyeraddress"] = value;
            }
        }
        public string Buyerphone
        {
            get
            {
                return DataConvert.ToString(entityCus["buyerphone"]);
            }
            set
            {
                entityCus["buyerphone"] = value;
            }
        }
        public string Buyeremail
        {
            get
            {
                return DataConvert.ToString(entityCus["buyeremail"]);
            }
            set
            {
                entityCus["buyeremail"] = value;
            }
        }

        /// <summary>
        /// An int type code paired with the string Buyerimaccount below. The two keys are written
        /// separately, so one can change without the other.
        /// </summary>
        public int Buyerimtype
        {
            get
            {
                return DataConvert.ToInt(entityCus["buyerimtype"]);
            }
            set
            {
                entityCus["buyerimtype"] = value;
            }
        }

        public string Buyerimaccount
        {
            get
            {
                return DataConvert.ToString(entityCus["buyerimaccount"]);
            }
            set
            {
                entityCus["buyerimaccount"] = value;
            }
        }

        /// <summary>
        /// Free text stored exactly as the setter receives it. No trimming or length limit is
        /// applied in this class.
        /// </summary>
        public string Buyermessage
        {
            get
            {
                return DataConvert.ToString(entityCus["buyermessage"]);
            }
            set
            {
                entityCus["buyermessage"] = value;
            }
        }
        /// <summary>
        /// An int code read through DataConvert.ToInt. It is kept apart from Logisticstype and
        /// Logisticscompanyid, which use their own keys.
        /// </summary>
        public int Shippingtype
        {
            get
            {
                return DataConvert.ToInt(entityCus["shippingtype"]);
            }
            set
            {
                entityCus["shippingtype"] = value;
            }
        }
        /// <summary>
        /// Money values use decimal through DataConvert.ToDecimal, which avoids binary rounding.
        /// Postfee, Totalfee, Payment, Servicepayment, Discountfee, InsuredAmount and ItemPrice are
        /// separate keys, and none is derived from the others here. For example, setting Totalfee
        /// to 100 and Discountfee to 10 leaves Payment at whatever was stored before.
        /// </summary>
        public decimal Postfee
        {
            get
            {
                return DataConvert.ToDecimal(entityCus["postfee"]);
            }
            set
            {
                entityCus["postfee"] = value;
            }
        }
        public decimal Totalfee
        {
            get
            {
                return DataConvert.ToDecimal(entityCus["totalfee"]);
            }
            set
            {
                entityCus["totalfee"] = value;
            }
        }
        public decimal Payment
        {
            get
            {
                return DataConvert.ToDecimal(entityCus["payment"]);
            }
            set
            {
                entityCus["payment"] = value;
            }
        }
        /// <summary>
        /// An int type code for the account held in Payacount below. Both the key and the property
        /// are spelled "payacount", so a column must use that spelling.
        /// </summary>
        public int Payacounttype
        {
            get
            {
                return DataConvert.ToInt(entityCus["payacounttype"]);
            }
            set
            {
                entityCus["payacounttype"] = value;
            }
        }
        public string Payacount
        {
            get
            {
                return DataConvert.ToString(entityCus["payacount"]);
            }
            set
            {
                entityCus["payacount"] = value;
            }
        }
        /// <summary>
        /// Separate from Ordercode. TransDataTableToEntityList fills each of them only from a
        /// column that carries that property's own key name.
        /// </summary>
        public string Tradecode
        {
            get
            {
                return DataConvert.ToString(entityCus["tradecode"]);
            }
            set
            {
                entityCus["tradecode"] = value;
            }
        }
        /// <summary>
        /// The setter boxes the DateTime, so its ticks and Kind go into the slot as passed. No
        /// time-zone conversion happens in this class.
        /// </summary>
        public DateTime Paytime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["paytime"]);
            }
            set
            {
                entityCus["paytime"] = value;
            }
        }
        /// <summary>
        /// The Receiver properties hold the plain values. The Encrypt and Index variants near the
        /// end and the New variants for a changed address use keys of their own, and all of them
        /// are stored independently.
        /// </summary>
        public string Receivername
        {
            get
            {
                return DataConvert.ToString(entityCus["receivername"]);
            }
            set
            {
                entityCus["receivername"] = value;
            }
        }
        /// <summary>
        /// The district as text, while Receiverdistrictid below holds the numeric id. Nothing ties
        /// the two together, so updating the name leaves the id as it was.
        /// </summary>
        public string Receiverdistrict
        {
            get
            {
                return DataConvert.ToString(entityCus["receiverdistrict"]);
            }
            set
            {
                entityCus["receiverdistrict"] = value;
            }
        }

        /// <summary>
        /// An int id that sits with Receiverprovinceid and Receivercityid, which are declared much
        /// further down under their own keys. Nothing checks that the three ids agree.
        /// </summary>
        public int Receiverdistrictid
        {
            get
            {
                return DataConvert.ToInt(entityCus["receiverdistrictid"]);
            }
            set
            {
                entityCus["receiverdistrictid"] = value;
            }

        }

        public string Receiverstreetaddress
        {
            get
            {
                return DataConvert.ToString(entityCus["receiverstreetaddress"]);
            }
            set
            {
                entityCus["receiverstreetaddress"] = value;
            }
        }
        /// <summary>
        /// Kept as a string, so a code with leading zeros keeps them instead of losing them to an
        /// int conversion.
        /// </summary>
        public string Receiverzip
        {
            get
            {
                return DataConvert.ToString(entityCus["receiverzip"]);
            }
            set
            {
                entityCus["receiverzip"] = value;
            }
        }
        /// <summary>
        /// Receiverphone and Receivermobile are two separate slots. Neither getter falls back to
        /// the other when its own value is empty.
        /// </summary>
        public string Receiverphone
        {
            get
            {
                return DataConvert.ToString(entityCus["receiverphone"]);
            }
            set
            {
                entityCus["receiverphone"] = value;
            }
        }
        public string Receivermobile
        {
            get
            {
                return DataConvert.ToString(entityCus["receivermobile"]);
            }
            set
            {
                entityCus["receivermobile"] = value;
            }
        }
        public int Logisticstype
        {
            get
            {
                return DataConvert.ToInt(entityCus["logisticstype"]);
            }
            set
            {
                entityCus["logisticstype"] = value;
            }
        }
        /// <summary>
        /// The company as text, next to Logisticscompanyid as an int. This class does not keep the
        /// pair in step.
        /// </summary>
        public string Logisticscompany
        {
            get
            {
                return DataConvert.ToString(entityCus["logisticscompany"]);
            }
            set
            {
                entityCus["logisticscompany"] = value;
            }
        }
        public int Logisticscompanyid
        {
            get
            {
                return DataConvert.ToInt(entityCus["logisticscompanyid"]);
            }
            set
            {
                entityCus["logisticscompanyid"] = value;
            }
        }

        /// <summary>
        /// The property is Pascal case, but the key is all lower case ("arrivedays"). A DataTable
        /// column must use the key spelling to reach this property.
        /// </summary>
        public int ArriveDays
        {
            get
            {
                return DataConvert.ToInt(entityCus["arrivedays"]);
            }
            set
            {
                entityCus["arrivedays"] = value;
            }
        }

        /// <summary>
        /// The key is all lower case ("printcount"). Nothing here increments the value, so counting
        /// prints means reading it and writing back the next number, for example reading 2 and
        /// setting 3.
        /// </summary>
        public int PrintCount
        {
            get
            {
                return DataConvert.ToInt(entityCus["printcount"]);
            }
            set
            {
                entityCus["printcount"] = value;
            }
        }
        /// <summary>
        /// Holds a tracking number under "logisticsno". JdLogisticsNo keeps a second number under
        /// "jdLogisticsNo", so the two can hold different values.
        /// </summary>
        public string Logisticsno
        {
            get
            {
                return DataConvert.ToString(entityCus["logisticsno"]);
            }
            set
            {
                entityCus["logisticsno"] = value;
            }
        }
        /// <summary>
        /// The address as text, paired with Deliveryaddressid below. Each lives in its own key and
        /// is updated separately.
        /// </summary>
        public string Deliveryaddress
        {
            get
            {
                return DataConvert.ToString(entityCus["deliveryaddress"]);
            }
            set
            {
                entityCus["deliveryaddress"] = value;
            }
        }

        public int Deliveryaddressid
        {
            get
            {
                return DataConvert.ToInt(entityCus["deliveryaddressid"]);
            }
            set
            {
                entityCus["deliveryaddressid"] = value;
            }

        }

        /// <summary>
        /// The pickup address text, with its int id in Logisticspickupaddressid. The pair follows
        /// the same text-and-id layout as the delivery address above.
        /// </summary>
        public string Logisticspickupaddress
        {
            get
            {
                return DataConvert.ToString(entityCus["logisticspickupaddress"]);
            }
            set
            {
                entityCus["logisticspickupaddress"] = value;
            }
        }

        public int Logisticspickupaddressid
        {
            get
            {
                return DataConvert.ToInt(entityCus["logisticspickupaddressid"]);
            }
            set
            {
                entityCus["logisticspickupaddressid"] = value;
            }

        }

        /// <summary>
        /// The key is all lower case ("deliverytime"), while DeliveryTime further down uses
        /// "deliveryTime". The two keys differ only in letter case, so whether they share a value
        /// depends on how EntityCustom compares names; bear that in mind before renaming either.
        /// </summary>
        public DateTime Deliverytime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["deliverytime"]);
            }
            set
            {
                entityCus["deliverytime"] = value;
            }
        }
        public DateTime Expectedarrivetime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["expectedarrivetime"]);
            }
            set
            {
                entityCus["expectedarrivetime"] = value;
            }
        }
        /// <summary>
        /// The receipt time is stored only when a caller sets it. No other property derives it or
        /// changes it.
        /// </summary>
        public DateTime Receipttime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["receipttime"]);
            }
            set
            {
                entityCus["receipttime"] = value;
            }
        }
        /// <summary>
        /// Appraisestate and Complainstate are int codes with no range check here, each under its
        /// own key.
        /// </summary>
        public int Appraisestate
        {
            get
            {
                return DataConvert.ToInt(entityCus["appraisestate"]);
            }
            set
            {
                entityCus["appraisestate"] = value;
            }
        }
        public int Complainstate
        {
            get
            {
                return DataConvert.ToInt(entityCus["complainstate"]);
            }
            set
            {
                entityCus["complainstate"] = value;
            }
        }
        /// <summary>
        /// Only a stored value: no setter in this class touches it, so changing another property
        /// does not update the modification time.
        /// </summary>
        public DateTime Modifytime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["modifytime"]);
            }
            set
            {
                entityCus["modifytime"] = value;
            }
        }
        /// <summary>
        /// An int flag kept apart from the Orderremark text. Setting the text does not set the
        /// flag, and setting the flag does not set the text.
        /// </summary>
        public int Orderremarkflag
        {
            get
            {
                return DataConvert.ToInt(entityCus["orderremarkflag"]);
            }
            set
            {
                entityCus["orderremarkflag"] = value;
            }
        }
        public string Orderremark
        {
            get
            {
                return DataConvert.ToString(entityCus["orderremark"]);
            }
            set
            {
                entityCus["orderremark"] = value;
            }
        }
        /// <summary>
        /// The deletion marker is an int, not a bool, unlike CN_IsFenxiao or IsDecrypt. Test it by
        /// comparing numbers; bool flags in this class go through DataConvert.ToBoolean instead.
        /// </summary>
        public int Isdelete
        {
            get
            {
                return DataConvert.ToInt(entityCus["isdelete"]);
            }
            set
            {
                entityCus["isdelete"] = value;
            }
        }
        /// <summary>
        /// The URL is kept as plain text and is not parsed or validated here.
        /// </summary>
        public string Detailurl
        {
            get
            {
                return DataConvert.ToString(entityCus["detailurl"]);
            }
            set
            {
                entityCus["detailurl"] = value;
            }
        }
        /// <summary>
        /// Three numbered buyer slots and three numbered seller slots follow, each under its own
        /// key. There is no indexer over them, so a caller picks the property by its number.
        /// </summary>
        public string Buyercustom1
        {
            get
            {
                return DataConvert.ToString(entityCus["buyercustom1"]);
            }
            set
            {
                entityCus["buyercustom1"] = value;
            }
        }
        public string Buyercustom2
        {
            get
            {
                return DataConvert.ToString(entityCus["buyercustom2"]);
            }
            set
            {
                entityCus["buyercustom2"] = value;
            }
        }
        public string Buyercustom3
        {
            get
            {
                return DataConvert.ToString(entityCus["buyercustom3"]);
            }
            set
            {
                entityCus["buyercustom3"] = value;
            }
        }
        public string Salercustom1
        {
            get
            {
                return DataConvert.ToString(entityCus["salercustom1"]);
            }
            set
            {
                entityCus["salercustom1"] = value;
            }
        }
        public string Salercustom2
        {
            get
            {
                return DataConvert.ToString(entityCus["salercustom2"]);
            }
            set
            {
                entityCus["salercustom2"] = value;
            }
        }
        public string Salercustom3
        {
            get
            {
                return DataConvert.ToString(entityCus["salercustom3"]);
            }
            set
            {
                entityCus["salercustom3"] = value;
            }
        }
        /// <summary>
        /// Isdeliveryprinted, Islogisticsprinted and IsBillOfLoadingPrinted are int flags, each
        /// independent of the matching print time. Setting a flag does not stamp Deliveryprinttime
        /// or Logisticsprinttime.
        /// </summary>
        public int Isdeliveryprinted
        {
            get
            {
                return DataConvert.ToInt(entityCus["isdeliveryprinted"]);
            }
            set
            {
                entityCus["isdeliveryprinted"] = value;
            }
        }
        public string Sellercompany
        {
            get
            {
                return DataConvert.ToString(entityCus["sellercompany"]);
            }
            set
            {
                entityCus["sellercompany"] = value;
            }
        }
        /// <summary>
        /// The print number is kept as a string, so any letters or leading zeros in it survive.
        /// </summary>
        public string Deliveryprintno
        {
            get
            {
                return DataConvert.ToString(entityCus["deliveryprintno"]);
            }
            set
            {
                entityCus["deliveryprintno"] = value;
            }
        }
        public decimal Servicepayment
        {
            get
            {
                return DataConvert.ToDecimal(entityCus["servicepayment"]);
            }
            set
            {
                entityCus["servicepayment"] = value;
            }
        }
        public decimal Discountfee
        {
            get
            {
                return DataConvert.ToDecimal(entityCus["discountfee"]);
            }
            set
            {
                entityCus["discountfee"] = value;
            }
        }
        /// <summary>
        /// The invoice fields (Invoicename, Invoicerequirement, Buyerselectedinvoicecategory,
        /// Invoiceinformation) are separate string slots. None of them is parsed in this class.
        /// </summary>
        public string Invoicename
        {
            get
            {
                return DataConvert.ToString(entityCus["invoicename"]);
            }
            set
            {
                entityCus["invoicename"] = value;
            }
        }
        public int Islogisticsprinted
        {
            get
            {
                return DataConvert.ToInt(entityCus["islogisticsprinted"]);
            }
            set
            {
                entityCus["islogisticsprinted"] = value;
            }
        }
        /// <summary>
        /// Set independently of Islogisticsprinted. Updating one leaves the other as it was.
        /// </summary>
        public DateTime Logisticsprinttime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["logisticsprinttime"]);
            }
            set
            {
                entityCus["logisticsprinttime"] = value;
            }
        }
        public DateTime Deliveryprinttime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["deliveryprinttime"]);
            }
            set
            {
                entityCus["deliveryprinttime"] = value;
            }
        }
        public string Invoicerequirement
        {
            get
            {
                return DataConvert.ToString(entityCus["invoicerequirement"]);
            }
            set
            {
                entityCus["invoicerequirement"] = value;
            }
        }
        public string Buyerselectedinvoicecategory
        {
            get
            {
                return DataConvert.ToString(entityCus["buyerselectedinvoicecategory"]);
            }
            set
            {
                entityCus["buyerselectedinvoicecategory"] = value;
            }
        }
        public string Invoiceinformation
        {
            get
            {
                return DataConvert.ToString(entityCus["invoiceinformation"]);
            }
            set
            {
                entityCus["invoiceinformation"] = value;
            }
        }
        /// <summary>
        /// An int refund state. Refundtime, Refundremark and the separate IsRefund flag near the
        /// end sit beside it, and this class keeps no link between them.
        /// </summary>
        public int Refundstate
        {
            get
            {
                return DataConvert.ToInt(entityCus["refundstate"]);
            }
            set
            {
                entityCus["refundstate"] = value;
            }
        }
        public DateTime Refundtime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["refundtime"]);
            }
            set
            {
                entityCus["refundtime"] = value;
            }
        }
        public string Refundremark
        {
            get
            {
                return DataConvert.ToString(entityCus["refundremark"]);
            }
            set
            {
                entityCus["refundremark"] = value;
            }
        }
        /// <summary>
        /// DateTime under "downloadtime". It is filled only by a setter call or a column with that
        /// name.
        /// </summary>
        public DateTime Downloadtime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["downloadtime"]);
            }
            set
            {
                entityCus["downloadtime"] = value;
            }
        }
        /// <summary>
        /// The printer as text. Nothing here checks it against any installed printer.
        /// </summary>
        public string Logisticsprinter
        {
            get
            {
                return DataConvert.ToString(entityCus["logisticsprinter"]);
            }
            set
            {
                entityCus["logisticsprinter"] = value;
            }
        }
        /// <summary>
        /// The template id is an int here, while TemplateId further down is a string under
        /// "templateId". The two are unrelated keys.
        /// </summary>
        public int Logisticsprinttmpid
        {
            get
            {
                return DataConvert.ToInt(entityCus["logisticsprinttmpid"]);
            }
            set
            {
                entityCus["logisticsprinttmpid"] = value;
            }
        }
        public string Logisticsprinttmpname
        {
            get
            {
                return DataConvert.ToString(entityCus["logisticsprinttmpname"]);
            }
            set
            {
                entityCus["logisticsprinttmpname"] = value;
            }
        }

        /// <summary>
        /// The property is Pascal case, but the key is camel case ("dealType"). The value is held
        /// as a string, not an int code.
        /// </summary>
        public string DealType
        {
            get
            {
                return DataConvert.ToString(entityCus["dealType"]);
            }
            set
            {
                entityCus["dealType"] = value;
            }
        }

        /// <summary>
        /// The property is spelled PPCod and the key "ppCod". A loader column must follow the key's
        /// casing.
        /// </summary>
        public string PPCod
        {
            get
            {
                return DataConvert.ToString(entityCus["ppCod"]);
            }
            set
            {
                entityCus["ppCod"] = value;
            }
        }

        /// <summary>
        /// The URL is stored as text. Nothing here builds or fetches the code image.
        /// </summary>
        public string QrCodeUrl
        {
            get
            {
                return DataConvert.ToString(entityCus["qrCodeUrl"]);
            }
            set
            {
                entityCus["qrCodeUrl"] = value;
            }
        }

        public int IsBillOfLoadingPrinted
        {
            get
            {
                return DataConvert.ToInt(entityCus["isBillOfLoadingPrinted"]);
            }
            set
            {
                entityCus["isBillOfLoadingPrinted"] = value;
            }
        }

        /// <summary>
        /// An int flag under its camel-case key. It is read through DataConvert.ToInt, not
        /// ToBoolean, like the other Is-prefixed int flags.
        /// </summary>
        public int IsTmcMessageProduceOk
        {
            get
            {
                return DataConvert.ToInt(entityCus["isTmcMessageProduceOk"]);
            }
            set
            {
                entityCus["isTmcMessageProduceOk"] = value;
            }
        }

        /// <summary>
        /// An int, not a bool. A caller checks it with a numeric comparison.
        /// </summary>
        public int IsPackage
        {
            get
            {
                return DataConvert.ToInt(entityCus["isPackage"]);
            }
            set
            {
                entityCus["isPackage"] = value;
            }
        }

        /// <summary>
        /// 优惠信息
        /// </summary>
        public string Coupons
        {
            // Stored as one string, so any structure inside it is left to the code that writes and
            // reads it.
            get
            {
                return DataConvert.ToString(entityCus["coupons"]);
            }
            set
            {
                entityCus["coupons"] = value;
            }
        }

        /// <summary>
        /// 拼团开团时间
        /// </summary>
        public DateTime GroupTime
        {
            // A DateTime under "groupTime", converted on read like the other time fields.
            get
            {
                return DataConvert.ToDateTime(entityCus["groupTime"]);
            }
            set
            {
                entityCus["groupTime"] = value;
            }
        }

        /// <summary>
        /// 电子面单模板URL
        /// </summary>
        public string TemplateUrl
        {
            get
            {
                return DataConvert.ToString(entityCus["templateUrl"]);
            }
            set
            {
                entityCus["templateUrl"] = value;
            }
        }

        /// <summary>
        /// 电子面单模板ID
        /// </summary>
        public string TemplateId
        {
            // A string id, unlike the int Logisticsprinttmpid. The two never read each other's
            // key.
            get
            {
                return DataConvert.ToString(entityCus["templateId"]);
            }
            set
            {
                entityCus["templateId"] = value;
            }
        }

        /// <summary>
        /// 电子面单
        /// </summary>
        public string IsvUrl
        {
            get
            {
                return DataConvert.ToString(entityCus["isvUrl"]);
            }
            set
            {
                entityCus["isvUrl"] = value;
            }
        }

        /// <summary>
        /// 电子面单路由编码
        /// </summary>
        public string RouteCode
        {
            get
            {
                return DataConvert.ToString(entityCus["routeCode"]);
            }
            set
            {
                entityCus["routeCode"] = value;
            }
        }

        /// <summary>
        /// An int page position with no bounds check here. Whether counting starts at zero or one
        /// is left to the code that prints.
        /// </summary>
        public int PrintPageIndex
        {
            get
            {
                return DataConvert.ToInt(entityCus["printPageIndex"]);
            }
            set
            {
                entityCus["printPageIndex"] = value;
            }
        }
        /// <summary>
        /// Typed as a string despite its name. It is not converted through ToDateTime, so it cannot
        /// be compared as a time without parsing it first.
        /// </summary>
        public string PrintBatchTime
        {
            get
            {
                return DataConvert.ToString(entityCus["printBatchTime"]);
            }
            set
            {
                entityCus["printBatchTime"] = value;
            }
        }

        /// <summary>
        /// The property is EncryptedData, but the key is all lower case ("encrypteddata"). The
        /// value passes through as text and is not decoded here.
        /// </summary>
        public string EncryptedData
        {
            get
            {
                return DataConvert.ToString(entityCus["encrypteddata"]);
            }
            set
            {
                entityCus["encrypteddata"] = value;
            }
        }

        public string Signature
        {
            get
            {
                // Stored and returned as given. This class does not check it against
                // EncryptedData.
                return DataConvert.ToString(entityCus["signature"]);
            }
            set
            {
                entityCus["signature"] = value;
            }
        }

        public string Ver
        {
            get
            {
                // A string, so a value such as "1.2" stays text and is never compared numerically
                // here.
                return DataConvert.ToString(entityCus["ver"]);
            }
            set
            {
                entityCus["ver"] = value;
            }
        }

        public string SellShopName
        {
            get
            {
                // The selling shop name as text, kept apart from SupplierShopName and
                // BuyerShopName.
                return DataConvert.ToString(entityCus["sellShopName"]);
            }
            set
            {
                entityCus["sellShopName"] = value;
            }
        }


        /// <summary>
        /// 保价金额
        /// </summary>
        public decimal InsuredAmount
        {
            get
            {
                // A decimal with no lower-bound check. Zero is stored like any other amount.
                return DataConvert.ToDecimal(entityCus["insuredAmount"]);
            }
            set
            {
                entityCus["insuredAmount"] = value;
            }

        }

        /// <summary>
        /// 重量
        /// </summary>
        public decimal Weight
        {
            get
            {
                // A decimal with no unit fixed by this class. For example, writing 1.5 stores 1.5m
                // exactly, with no float rounding.
                return DataConvert.ToDecimal(entityCus["weight"]);
            }
            set
            {
                entityCus["weight"] = value;
            }
        }

        /// <summary>
        /// 汇通快运服务类型
        /// </summary>
        public string HTKYServiceType
        {
            get
            {
                // Keys for these carrier fields keep the property's own capital letters (for
                // example "HTKYServiceType"), unlike the all-lower keys of the older columns.
                return DataConvert.ToString(entityCus["HTKYServiceType"]);
            }
            set
            {
                entityCus["HTKYServiceType"] = value;
            }
        }

        /// <summary>
        /// 汇通快运配送地点
        /// </summary>
        public string HTKYDestAddress
        {
            get
            {
                return DataConvert.ToString(entityCus["HTKYDestAddress"]);
            }
            set
            {
                entityCus["HTKYDestAddress"] = value;
            }
        }

        /// <summary>
        /// 始发站
        /// </summary>
        public string StartStation
        {
            get
            {
                // StartStation and EndStation are separate string slots. Nothing here checks that
                // they differ.
                return DataConvert.ToString(entityCus["startStation"]);
            }
            set
            {
                entityCus["startStation"] = value;
            }
        }

        /// <summary>
        /// 终点站
        /// </summary>
        public string EndStation
        {
            get
            {
                return DataConvert.ToString(entityCus["endStation"]);
            }
            set
            {
                entityCus["endStation"] = value;
            }
        }

        /// <summary>
        /// 发件日期
        /// </summary>
        public DateTime DeliveryTime
        {
            get
            {
                // The key "deliveryTime" differs from Deliverytime's "deliverytime" only in case.
                // Both properties are DateTime, so using one in place of the other compiles
                // without any warning.
                return DataConvert.ToDateTime(entityCus["deliveryTime"]);
            }
            set
            {
                entityCus["deliveryTime"] = value;
            }
        }

        /// <summary>
        /// 买家旺旺
        /// </summary>
        public string BuyerShopName
        {
            get
            {
                // A string under "buyerShopName", separate from Buyernick and Buyeraccount.
                return DataConvert.ToString(entityCus["buyerShopName"]);
            }
            set
            {
                entityCus["buyerShopName"] = value;
            }
        }

        /// <summary>
        /// 申通省市地址
        /// </summary>
        public string STODesteAddress
        {
            get
            {
                return DataConvert.ToString(entityCus["STODesteAddress"]);
            }
            set
            {
                entityCus["STODesteAddress"] = value;
            }
        }

        /// <summary>
        /// 顺丰路由代码
        /// </summary>
        public string SFPromptArea
        {
            get
            {
                return DataConvert.ToString(entityCus["SFPromptArea"]);
            }
            set
            {
                entityCus["SFPromptArea"] = value;
            }
        }

        /// <summary>
        /// 顺丰服务类型
        /// </summary>
        public string SFServiceTypeE
        {
            get
            {
                return DataConvert.ToString(entityCus["SFServiceTypeE"]);
            }
            set
            {
                entityCus["SFServiceTypeE"] = value;
            }
        }

        /// <summary>
        /// 寄件客户发送时间
        /// </summary>
        public DateTime SFSendTime
        {
            get
            {
                // A DateTime under the upper-case key "SFSendTime". It is independent of the other
                // time fields.
                return DataConvert.ToDateTime(entityCus["SFSendTime"]);
            }
            set
            {
                entityCus["SFSendTime"] = value;
            }
        }

        /// <summary>
        /// 原寄地代码
        /// </summary>
        public string CityCode
        {
            get
            {
                // CityCode and ReCityCode are separate string codes. They are stored, not computed
                // from the receiver address.
                return DataConvert.ToString(entityCus["cityCode"]);
            }
            set
            {
                entityCus["cityCode"] = value;
            }
        }

        /// <summary>
        /// 目的地代码
        /// </summary>
        public string ReCityCode
        {
            get
            {
                return DataConvert.ToString(entityCus["reCityCode"]);
            }
            set
            {
                entityCus["reCityCode"] = value;
            }
        }

        /// <summary>
        /// 顺丰产品类型
        /// </summary>
        public string SFServiceTypeC
        {
            get
            {
                return DataConvert.ToString(entityCus["SFServiceTypeC"]);
            }
            set
            {
                entityCus["SFServiceTypeC"] = value;
            }
        }

        /// <summary>
        /// 月结卡号
        /// </summary>
        public string MonthAccount
        {
            get
            {
                // The account number is kept as a string, so leading zeros survive.
                return DataConvert.ToString(entityCus["monthAccount"]);
            }
            set
            {
                entityCus["monthAccount"] = value;
            }
        }

        /// <summary>
        /// 商品价格
        /// </summary>
        public decimal ItemPrice
        {
            get
            {
                // A decimal kept apart from Totalfee and Payment. Nothing in this class multiplies
                // it by ItemNums or any other count.
                return DataConvert.ToDecimal(entityCus["itemPrice"]);
            }
            set
            {
                entityCus["itemPrice"] = value;
            }
        }

        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNumber
        {
            get
            {
                return DataConvert.ToString(entityCus["cardNumber"]);
            }
            set
            {
                entityCus["cardNumber"] = value;
            }
        }

        /// <summary>
        /// 收货部
        /// </summary>
        public string AcceptingUnit
        {
            get
            {
                // Stored as text under "acceptingUnit", with its date in AcceptingDate below.
                return DataConvert.ToString(entityCus["acceptingUnit"]);
            }
            set
            {
                entityCus["acceptingUnit"] = value;
            }
        }

        /// <summary>
        /// 交货日期
        /// </summary>
        public DateTime AcceptingDate
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["acceptingDate"]);
            }
            set
            {
                entityCus["acceptingDate"] = value;
            }
        }


        /// <summary>
        /// 物品件数
        /// </summary>
        public int ItemNums
        {
            get
            {
                // An int count under "itemNums", separate from Nums and PackageNum. None of them
                // is computed from the others.
                return DataConvert.ToInt(entityCus["itemNums"]);
            }
            set
            {
                entityCus["itemNums"] = value;
            }
        }

        /// <summary>
        /// 优速大头笔用
        /// </summary>
        public string UCCode
        {
            get
            {
                // A string under the upper-case key "UCCode", set only by callers or a matching
                // column.
                return DataConvert.ToString(entityCus["UCCode"]);
            }
            set
            {
                entityCus["UCCode"] = value;
            }
        }

        /// <summary>
        /// 圆通简便地址
        /// </summary>
        public string YTOShortAddress
        {
            get
            {
                // YTOShortAddress, ZJSShortAddress and ShortAddress are three separate keys.
                // Filling one short address does not fill the others.
                return DataConvert.ToString(entityCus["YTOShortAddress"]);
            }
            set
            {
                entityCus["YTOShortAddress"] = value;
            }
        }


        /// <summary>
        /// 宅急送简便地址
        /// </summary>
        public string ZJSShortAddress
        {
            get
            {
                return DataConvert.ToString(entityCus["ZJSShortAddress"]);
            }
            set
            {
                entityCus["ZJSShortAddress"] = value;
            }
        }

        /// <summary>
        /// 简便地址
        /// </summary>
        public string ShortAddress
        {
            get
            {
                return DataConvert.ToString(entityCus["shortAddress"]);
            }
            set
            {
                entityCus["shortAddress"] = value;
            }

        }

        /// <summary>
        /// 揽件码
        /// </summary>
        public string KcSaleCheckInCode
        {
            get
            {
                // KcSaleCheckInCode and KcSaleCheckCode are two independent string codes, each
                // under its own camel-case key.
                return DataConvert.ToString(entityCus["kcSaleCheckInCode"]);
            }
            set
            {
                entityCus["kcSaleCheckInCode"] = value;
            }
        }

        /// <summary>
        /// 派件码
        /// </summary>
        public string KcSaleCheckCode
        {
            get
            {
                return DataConvert.ToString(entityCus["kcSaleCheckCode"]);
            }
            set
            {
                entityCus["kcSaleCheckCode"] = value;
            }
        }



        /// <summary>
        /// 中通站点名
        /// </summary>
        public string ZTOSiteName
        {
            get
            {
                // Distinct from SiteName, which uses the all-lower key "sitename". The two never
                // overwrite each other.
                return DataConvert.ToString(entityCus["ZTOSiteName"]);
            }
            set
            {
                entityCus["ZTOSiteName"] = value;
            }
        }

        /// <summary>
        /// 省份
        /// </summary>
        public string JoinProvince
        {
            get
            {
                // The four Join parts are separate slots. Nothing here combines them, so a caller
                // that needs one address joins province, city, area and detail itself.
                return DataConvert.ToString(entityCus["joinProvince"]);
            }
            set
            {
                entityCus["joinProvince"] = value;
            }
        }

        /// <summary>
        /// 市
        /// </summary>
        public string JoinCity
        {
            get
            {
                return DataConvert.ToString(entityCus["joinCity"]);
            }
            set
            {
                entityCus["joinCity"] = value;
            }
        }

        /// <summary>
        /// 县区
        /// </summary>
        public string JoinArea
        {
            get
            {
                return DataConvert.ToString(entityCus["joinArea"]);
            }
            set
            {
                entityCus["joinArea"] = value;
            }
        }

        /// <summary>
        /// 详细地址
        /// </summary>
        public string JoinDetailAddress
        {
            get
            {
                return DataConvert.ToString(entityCus["joinDetailAddress"]);
            }
            set
            {
                entityCus["joinDetailAddress"] = value;
            }
        }

        public string PrintConfig
        {
            get
            {
                // A single string. Any structured settings inside it are not parsed in this class.
                return DataConvert.ToString(entityCus["printConfig"]);
            }
            set
            {
                entityCus["printConfig"] = value;
            }
        }

        /// <summary>
        /// 快递分拨中心标記字
        /// </summary>
        public string ShippingBranchCode
        {
            get
            {
                // The branch code and the branch name are kept in two keys. Writing one does not
                // update the other.
                return DataConvert.ToString(entityCus["shippingBranchCode"]);
            }
            set
            {
                entityCus["shippingBranchCode"] = value;
            }
        }

        /// <summary>
        /// 快递分拨中心简写
        /// </summary>
        public string ShippingBranchName
        {
            get
            {
                return DataConvert.ToString(entityCus["shippingBranchName"]);
            }
            set
            {
                entityCus["shippingBranchName"] = value;
            }
        }


        /// <summary>
        /// 对接菜鸟平台店铺ID
        /// </summary>
        public int CN_ShopID
        {
            get
            {
                // The property has an underscore, but the key is "CNShopID" without one. A
                // DataTable column must be named CNShopID to fill it.
                return DataConvert.ToInt(entityCus["CNShopID"]);
            }
            set
            {
                entityCus["CNShopID"] = value;
            }
        }

        /// <summary>
        /// 是否菜鸟分销单
        /// </summary>
        public bool CN_IsFenxiao
        {
            get
            {
                // A bool read through DataConvert.ToBoolean, under the key "CNIsFenxiao" without
                // the underscore. Its setter stores a bool, unlike the int flags earlier in the
                // class.
                return DataConvert.ToBoolean(entityCus["CNIsFenxiao"]);
            }
            set
            {
                entityCus["CNIsFenxiao"] = value;
            }
        }
        /// <summary>
        /// 菜鸟是否加入物流
        /// </summary>
        public bool CN_IsJoin
        {
            get
            {
                // Like CN_IsFenxiao, the property has an underscore and the key "CNIsJoin" does
                // not.
                return DataConvert.ToBoolean(entityCus["CNIsJoin"]);
            }
            set
            {
                entityCus["CNIsJoin"] = value;
            }
        }

        /// <summary>
        /// 是否菜鸟系统打印
        /// </summary>
        public bool IsCaiNiaoPrint
        {
            get
            {
                // A bool whose key matches the property name exactly, unlike the CN_ properties
                // above.
                return DataConvert.ToBoolean(entityCus["IsCaiNiaoPrint"]);
            }
            set
            {
                entityCus["IsCaiNiaoPrint"] = value;
            }
        }

        /// <summary>
        /// 关联子订单Codes
        /// </summary>
        public string OrderCodes
        {
            get
            {
                // One string holding several codes. This class neither splits nor joins it, so the
                // separator is whatever the writer used.
                return DataConvert.ToString(entityCus["orderCodes"]);
            }
            set
            {
                entityCus["orderCodes"] = value;
            }
        }

        /// <summary>
        /// 打印状态
        /// </summary>
        public int ExpressState
        {
            get
            {
                // An int state whose text goes in ExpressMessage. The two are written separately,
                // so they match only if a caller sets both.
                return DataConvert.ToInt(entityCus["expressState"]);
            }
            set
            {
                entityCus["expressState"] = value;
            }
        }
        /// <summary>
        /// 打印描述
        /// </summary>
        public string ExpressMessage
        {
            get
            {
                return DataConvert.ToString(entityCus["expressMessage"]);
            }
            set
            {
                entityCus["expressMessage"] = value;
            }
        }

        /// <summary>
        /// 京东包裹数量
        /// </summary>
        public int PackageNum
        {
            get
            {
                // An int count. JDPackgeNum further down is a string under a different key, so the
                // two are never converted into each other.
                return DataConvert.ToInt(entityCus["packageNum"]);
            }
            set
            {
                entityCus["packageNum"] = value;
            }
        }

        /// <summary>
        /// 面单号
        /// </summary>
        public string JdLogisticsNo
        {
            get
            {
                // A second tracking number under "jdLogisticsNo", independent of Logisticsno.
                return DataConvert.ToString(entityCus["jdLogisticsNo"]);
            }
            set
            {
                entityCus["jdLogisticsNo"] = value;
            }
        }

        public string Road
        {
            get
            {
                // The property Road reads and writes the key "roadName". A column must be called
                // roadName, not Road, to fill it.
                return DataConvert.ToString(entityCus["roadName"]);
            }
            set
            {
                entityCus["roadName"] = value;
            }
        }

        /// <summary>
        /// 三段码组成1 编码：原寄地（始发分拣中心）三段码+道口号。
        /// </summary>
        public string originalCrossCodeAndTabletrolleyCode
        {
            get
            {
                // The property name starts in lower case and maps to the key "startNum". Name and
                // key share no text, so search by the key when tracing where the value is filled.
                return DataConvert.ToString(entityCus["startNum"]);
            }
            set
            {
                entityCus["startNum"] = value;
            }
        }

        /// <summary>
        /// 三段码组成2 编码：目的地（目的分拣中心）三段码+道口号。
        /// </summary>
        public string destinationCrossCodeAndTabletrolleyCode
        {
            get
            {
                // Maps to the key "endNum", the counterpart of "startNum" above. Each is set on
                // its own.
                return DataConvert.ToString(entityCus["endNum"]);
            }
            set
            {
                entityCus["endNum"] = value;
            }
        }

        /// <summary>
        /// 京东产品类型
        /// </summary>
        public int JDPromiseType
        {
            get
            {
                // An int under the all-lower key "jdpromisetype". JDTransType below follows the
                // same pattern with "jdtranstype".
                return DataConvert.ToInt(entityCus["jdpromisetype"]);
            }
            set
            {
                entityCus["jdpromisetype"] = value;
            }
        }

        /// <summary>
        /// 京东运输类型
        /// </summary>
        public int JDTransType
        {
            get
            {
                return DataConvert.ToInt(entityCus["jdtranstype"]);
            }
            set
            {
                entityCus["jdtranstype"] = value;
            }
        }        

        /// <summary>
        /// 快递操作方式
        /// </summary>
        public string ExpressOperationMode
        {
            get
            {
                // A string under "expressOperationMode", read as plain text.
                return DataConvert.ToString(entityCus["expressOperationMode"]);
            }
            set
            {
                entityCus["expressOperationMode"] = value;
            }
        }

        /// <summary>
        /// 目的站简称
        /// </summary>
        public string SiteName
        {
            get
            {
                // The key is all lower case ("sitename"), distinct from "ZTOSiteName".
                return DataConvert.ToString(entityCus["sitename"]);
            }
            set
            {
                entityCus["sitename"] = value;
            }
        }

        /// <summary>
        /// 京东包裹单号
        /// </summary>
        public string JDPackgeNum
        {
            get
            {
                // The property is spelled JDPackgeNum, but the key is "jdpackageNum". It is a
                // string, unlike the int PackageNum above.
                return DataConvert.ToString(entityCus["jdpackageNum"]);
            }
            set
            {
                entityCus["jdpackageNum"] = value;
            }
        }
        /// <summary>
        /// 预计发货时间
        /// </summary>
        public DateTime ExpShipTime
        {
            get
            {
                // The key "ExpShipTime" keeps the property's Pascal case, unlike most older time
                // keys.
                return DataConvert.ToDateTime(entityCus["ExpShipTime"]);
            }
            set
            {
                entityCus["ExpShipTime"] = value;
            }
        }

        /// <summary>
        /// 卖家是否改地址
        /// </summary>
        public bool IsChangeAddress
        {
            get
            {
                // No getter in this class reads this bool. Receivername and the New properties
                // return their own slots whatever it holds.
                return DataConvert.ToBoolean(entityCus["IsChangeAddress"]);
            }
            set
            {
                entityCus["IsChangeAddress"] = value;
            }
        }
        /// <summary>
        /// 卖家改地址收货人姓名
        /// </summary>
        public string NewName
        {
            get
            {
                // NewName and Newtel are separate from Receivername and Receiverphone, so writing
                // one set leaves the other unchanged.
                return DataConvert.ToString(entityCus["NewName"]);
            }
            set
            {
                entityCus["NewName"] = value;
            }
        }

        /// <summary>
        /// 卖家改地址收货人电话
        /// </summary>
        public string Newtel
        {
            get
            {
                return DataConvert.ToString(entityCus["Newtel"]);
            }
            set
            {
                entityCus["Newtel"] = value;
            }
        }
        public int Receiverprovinceid
        {
            get
            {
                // Declared here, away from Receiverdistrictid. The three region ids are plain ints
                // with no check that they agree.
                return DataConvert.ToInt(entityCus["receiverprovinceid"]);
            }
            set
            {
                entityCus["receiverprovinceid"] = value;
            }
        }
        public int Receivercityid
        {
            get
            {
                return DataConvert.ToInt(entityCus["receivercityid"]);
            }
            set
            {
                entityCus["receivercityid"] = value;
            }
        }

        /// <summary>
        /// 卖家改地址收货人审批状态
        /// </summary>
        public string Approved
        {
            get
            {
                // Held as a string, not an int or a bool, so it is tested by comparing text.
                return DataConvert.ToString(entityCus["Approved"]);
            }
            set
            {
                entityCus["Approved"] = value;
            }
        }
        public int NewReceiverdistrictid
        {
            get
            {
                // The key keeps the Pascal-case "NewReceiverdistrictid", while the original key is
                // "receiverdistrictid". Because the letters differ, the two cannot collide even
                // under a case-insensitive lookup.
                return DataConvert.ToInt(entityCus["NewReceiverdistrictid"]);
            }
            set
            {
                entityCus["NewReceiverdistrictid"] = value;
            }
        }
        public string NewReceiverdistrict
        {
            get
            {
                return DataConvert.ToString(entityCus["NewReceiverdistrict"]);
            }
            set
            {
                entityCus["NewReceiverdistrict"] = value;
            }
        }
        public string NewReceiverstreetaddress
        {
            get
            {
                return DataConvert.ToString(entityCus["NewReceiverstreetaddress"]);
            }
            set
            {
                entityCus["NewReceiverstreetaddress"] = value;
            }
        }
        /// <summary>
        /// 退款标志
        /// </summary>
        public int IsRefund
        {
            get
            {
                // An int flag under "IsRefund", separate from Refundstate. Both can be set
                // independently.
                return DataConvert.ToInt(entityCus["IsRefund"]);
            }
            set
            {
                entityCus["IsRefund"] = value;
            }
        }
        /// <summary>
        /// 创建订单标志
        /// </summary>
        public int IsTrade
        {
            get
            {
                // An int flag, read with ToInt rather than ToBoolean.
                return DataConvert.ToInt(entityCus["IsTrade"]);
            }
            set
            {
                entityCus["IsTrade"] = value;
            }
        }
        /// <summary>
        /// 街道简写
        /// </summary>
        public string ReceiverStreeName
        {
            get
            {
                // The key matches the property name, spelling included ("ReceiverStreeName").
                return DataConvert.ToString(entityCus["ReceiverStreeName"]);
            }
            set
            {
                entityCus["ReceiverStreeName"] = value;
            }
        }

        /// <summary>
        /// 收货人 加密姓名
        /// </summary>
        public string EncryptReceiverName
        {
            get
            {
                // The encrypted and index forms are separate string slots. Neither is derived from
                // Receivername in this class, so writing the plain name leaves both unchanged.
                return DataConvert.ToString(entityCus["EncryptReceiverName"]);
            }
            set
            {
                entityCus["EncryptReceiverName"] = value;
            }
        }

        /// <summary>
        /// 收货人 索引姓名
        /// </summary>
        public string IndexReceiverName
        {
            get
            {
                return DataConvert.ToString(entityCus["IndexReceiverName"]);
            }
            set
            {
                entityCus["IndexReceiverName"] = value;
            }
        }

        /// <summary>
        /// 收货人 加密手机号
        /// </summary>
        public string EncryptReceiverPhone
        {
            get
            {
                return DataConvert.ToString(entityCus["EncryptReceiverPhone"]);
            }
            set
            {
                entityCus["EncryptReceiverPhone"] = value;
            }
        }

        /// <summary>
        /// 收货人 索引手机号
        /// </summary>
        public string IndexReceiverPhone
        {
            get
            {
                return DataConvert.ToString(entityCus["IndexReceiverPhone"]);
            }
            set
            {
                entityCus["IndexReceiverPhone"] = value;
            }
        }

        /// <summary>
        /// 收货人 加密地址
        /// </summary>
        public string EncryptReceiverAddress
        {
            get
            {
                return DataConvert.ToString(entityCus["EncryptReceiverAddress"]);
            }
            set
            {
                entityCus["EncryptReceiverAddress"] = value;
            }
        }

        /// <summary>
        /// 收货人 索引地址
        /// </summary>
        public string IndexReceiverAddress
        {
            get
            {
                return DataConvert.ToString(entityCus["IndexReceiverAddress"]);
            }
            set
            {
                entityCus["IndexReceiverAddress"] = value;
            }
        }

        /// <summary>
        /// 是否打印过解密
        /// </summary>
        public bool IsDecrypt
        {
            get
            {
                // A bool flag. Nothing here decrypts anything or sets it as a side effect.
                return DataConvert.ToBoolean(entityCus["IsDecrypt"]);
            }
            set
            {
                entityCus["IsDecrypt"] = value;
            }
        }

        /// <summary>
        /// 订单类型
        /// </summary>
        public int OrderType
        {
            get
            {
                // An int code under "orderType", with no range check.
                return DataConvert.ToInt(entityCus["orderType"]);
            }
            set
            {
                entityCus["orderType"] = value;
            }
        }

        /// <summary>
        /// 主订单编码
        /// </summary>
        public string ParentOrderCode
        {
            get
            {
                // A string slot kept apart from Ordercode and OrderCodes. Setting it does not link
                // the entities in memory.
                return DataConvert.ToString(entityCus["parentOrderCode"]);
            }
            set
            {
                entityCus["parentOrderCode"] = value;
            }
        }

        /// <summary>
        /// 供应商店铺ID
        /// </summary>
        public int SupplierShopId
        {
            get
            {
                // An int id alongside SupplierShopName. The two are written separately.
                return DataConvert.ToInt(entityCus["supplierShopId"]);
            }
            set
            {
                entityCus["supplierShopId"] = value;
            }
        }

        /// <summary>
        /// 供应商店铺名称
        /// </summary>
        public string SupplierShopName
        {
            get
            {
                return DataConvert.ToString(entityCus["supplierShopName"]);
            }
            set
            {
                entityCus["supplierShopName"] = value;
            }
        }


        /// <summary>
        /// 订单最晚发货日期
        /// </summary>
        public DateTime LastShipTime
        {
            get
            {
                // A DateTime under "lastShipTime", independent of ExpShipTime.
                return DataConvert.ToDateTime(entityCus["lastShipTime"]);
            }
            set
            {
                entityCus["lastShipTime"] = value;
            }
        }


        /// <summary>
        /// 统一收货人信息
        /// </summary>
        public string UniteReceiverInfo
        {
            get
            {
                // One string under "uniteReceiverInfo". It is not assembled from the Receiver
                // properties here.
                return DataConvert.ToString(entityCus["uniteReceiverInfo"]);
            }
            set
            {
                entityCus["uniteReceiverInfo"] = value;
            }
        }

        /// <summary>
        /// The object initializer runs after the constructor, so the EntityCustom made there is
        /// discarded and replaced by entityCus.Clone(). How far values are copied is up to
        /// EntityCustom.Clone.
        /// </summary>
        public Bill_order Clone()
        {
            return new Bill_order { entityCus = this.entityCus.Clone() };
        }

        /// <summary>
        /// Returns null, not an empty string, for a null or empty list. Otherwise it collects each
        /// entity's store and passes them with fieldName, connectChar, wrapCharType and trim to
        /// ValuesConnectUtil, which does the joining. fieldName goes straight to that call, not
        /// through the typed properties.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_order> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
                return null;
            // ecList mirrors the input, so index i of list gives index i of ecList.
            IList<EntityCustom> ecList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
                ecList.Add(list[i].EntityCustom);
            return ValuesConnectUtil.ConnectValuesWithChar(ecList, fieldName, connectChar, wrapCharType, trim);
        }
        /// <summary>
        /// The full overload with connectChar fixed to ','. Null or empty input still yields null.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_order> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Builds one entity per row, in row order. Each column is passed to SetValue under its
        /// ColumnName whether or not a property reads that key, so a query alias decides which
        /// property sees a value. A table with no rows gives an empty list rather than null, and a
        /// null table throws NullReferenceException at dt.Rows.
        /// </summary>
        public static IList<Bill_order> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_order> list = new List<Bill_order>();

            Bill_order entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each row gets a new entity, so rows never share a store even though the variable
                // is declared outside the loop.
                entity = new Bill_order();
                foreach (DataColumn dc in dt.Columns)
                {
                    // The cell object is handed to SetValue as read from the DataRow, so a null
                    // cell arrives as DBNull.Value. Conversion to the property's type waits until
                    // a getter runs DataConvert.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(entity);
            }
            return list;
        }
    }
}
