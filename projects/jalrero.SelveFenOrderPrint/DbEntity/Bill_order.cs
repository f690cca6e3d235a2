/*
 * Maps one order record onto a keyed value holder: every property reads and writes one named slot
 * of a single EntityCustom, converting through DataConvert on read and storing the value
 * unconverted on write. Rows arrive through TransDataTableToEntityList, which pushes each
 * DataTable cell into a new entity's holder under its column name, so a property sees a column
 * only when the column name matches its key. The EntityCustom override hands that same holder to
 * callers, and ConnectValuesWithChar uses this to gather the holders of a list and pass them to
 * ValuesConnectUtil. Clone builds a new entity whose holder is the result of cloning this one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using System.Data;
using System.Runtime.CompilerServices;

namespace jalrero.SelveFenOrderPrint.DbEntity
{
	///<summary>
	///实体类
	///</summary>

	public class Bill_order : BaseEntity
	{
		/// <summary>
		/// The only state of an instance, and every property below indexes it by a string key. It
		/// is built with the name "bill_order". Clone assigns a different holder to this field on
		/// another instance, so the field cannot be readonly.
		/// </summary>
		private EntityCustom entityCus = new EntityCustom("bill_order");
		/// <summary>
		/// The constructor does no work of its own. The instance's only state is the holder from
		/// the field initializer, so values appear only through the setters, through SetValue in
		/// TransDataTableToEntityList, or through Clone.
		/// </summary>
		public Bill_order()
		{

		}
		/// <summary>
		/// Returns this.entityCus itself rather than a new holder, so a write made through the
		/// returned object changes what every property getter reads. TransDataTableToEntityList
		/// fills entities through this getter, and ConnectValuesWithChar reads it, so both rely on
		/// getting the live instance.
		/// </summary>
		public override EntityCustom EntityCustom
		{
			get
			{
				return this.entityCus;
			}
		}
		
		/// <summary>
		/// Every property follows one pattern. The getter reads the slot under its key and converts
		/// it with DataConvert to the property's type, and the setter stores the given value as is.
		/// Renaming a property does not affect stored data, but changing a key string breaks its
		/// link to the same-named DataTable column and to any fieldName passed to
		/// ConnectValuesWithChar.
		/// </summary>
		public string ProductSellPropertys
		{
			get { return DataConvert.ToString(this.entityCus["productSellPropertys"]); }
			set { this.entityCus["productSellPropertys"] = value; }
		}
		
		/// <summary>
		/// Reads the "id" slot as an int. A row loaded from a DataTable holds whatever type that
		/// column supplied, and DataConvert.ToInt converts it again on every read.
		/// </summary>
		public int Id
		{
			get { return DataConvert.ToInt(this.entityCus["id"]); }
			set { this.entityCus["id"] = value; }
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
		
		/// <summary>
		/// Billtype, like the other int code slots here, is stored as a plain int. This class
		/// attaches no meaning or allowed range to its values.
		/// </summary>
		public int Billtype
		{
			get { return DataConvert.ToInt(this.entityCus["billtype"]); }
			set { this.entityCus["billtype"] = value; }
		}
		
		public int Shopid
		{
			get { return DataConvert.ToInt(this.entityCus["shopid"]); }
			set { this.entityCus["shopid"] = value; }
		}
		
		/// <summary>
		/// The key "printedShopId" is camel-cased while Shopid uses the all-lowercase "shopid", so
		/// the two are separate slots that are filled from separate columns.
		/// </summary>
		public int PrintedShopId
		{
			get { return DataConvert.ToInt(this.entityCus["printedShopId"]); }
			set { this.entityCus["printedShopId"] = value; }
		}
		
		public string ErrorMsg
		{
			get { return DataConvert.ToString(this.entityCus["errorMsg"]); }
			set { this.entityCus["errorMsg"] = value; }
		}
		
		public string PPCod
		{
			get { return DataConvert.ToString(this.entityCus["ppCod"]); }
			set { this.entityCus["ppCod"] = value; }
		}
		
		public string PackageCenterCode
		{
			get { return DataConvert.ToString(this.entityCus["packageCenterCode"]); }
			set { this.entityCus["packageCenterCode"] = value; }
		}
		
		public string PackageCenterName
		{
			get { return DataConvert.ToString(this.entityCus["packageCenterName"]); }
			set { this.entityCus["packageCenterName"] = value; }
		}
		
		/// <summary>
		/// Ordercode uses the key "ordercode", and OrderCodes further down uses "orderCodes".
		/// Whether these two keys address one slot or two depends on how EntityCustom compares
		/// keys.
		/// </summary>
		public string Ordercode
		{
			get { return DataConvert.ToString(this.entityCus["ordercode"]); }
			set { this.entityCus["ordercode"] = value; }
		}
		
		public int State
		{
			get { return DataConvert.ToInt(this.entityCus["state"]); }
			set { this.entityCus["state"] = value; }
		}
		
		/// <summary>
		/// Date slots store the DateTime exactly as it is set. Any parsing of text or DBNull cells
		/// from a loaded table happens only inside DataConvert.ToDateTime, each time the property
		/// is read.
		/// </summary>
		public DateTime Tradetime
		{
			get { return DataConvert.ToDateTime(this.entityCus["tradetime"]); }
			set { this.entityCus["tradetime"] = value; }
		}
		
		public string Buyeraccount
		{
			get { return DataConvert.ToString(this.entityCus["buyeraccount"]); }
			set { this.entityCus["buyeraccount"] = value; }
		}
		
		public string Buyernick
		{
			get { return DataConvert.ToString(this.entityCus["buyernick"]); }
			set { this.entityCus["buyernick"] = value; }
		}
		
		public string Buyername
		{
			get { return DataConvert.ToString(this.entityCus["buyername"]); }
			set { this.entityCus["buyername"] = value; }
		}
		
		public string Buyeraddress
		{
			get { return DataConvert.ToString(this.entityCus["buyeraddress"]); }
			set { this.entityCus["buyeraddress"] = value; }
		}
		
		public string Buyerphone
		{
			get { return DataConvert.ToString(this.entityCus["buyerphone"]); }
			set { this.entityCus["buyerphone"] = value; }
		}
		
		public string Buyeremail
		{
			get { return DataConvert.ToString(this.entityCus["buyeremail"]); }
			set { this.entityCus["buyeremail"] = value; }
		}
		
		public int Buyerimtype
		{
			get { return DataConvert.ToInt(this.entityCus["buyerimtype"]); }
			set { this.entityCus["buyerimtype"] = value; }
		}
		
		public string Buyerimaccount
		{
			get { return DataConvert.ToString(this.entityCus["buyerimaccount"]); }
			set { this.entityCus["buyerimaccount"] = value; }
		}
		
		public string Buyermessage
		{
			get { return DataConvert.ToString(this.entityCus["buyermessage"]); }
			set { this.entityCus["buyermessage"] = value; }
		}
		
		public int Shippingtype
		{
			get { return DataConvert.ToInt(this.entityCus["shippingtype"]); }
			set { this.entityCus["shippingtype"] = value; }
		}
		
		/// <summary>
		/// Money slots are decimals and are independent of one another. Nothing in this class
		/// computes Payment from Totalfee, Postfee or Discountfee, so each one must be set or
		/// loaded on its own.
		/// </summary>
		public decimal Postfee
		{
			get { return DataConvert.ToDecimal(this.entityCus["postfee"]); }
			set { this.entityCus["postfee"] = value; }
		}
		
		public decimal Totalfee
		{
			get { return DataConvert.ToDecimal(this.entityCus["totalfee"]); }
			set { this.entityCus["totalfee"] = value; }
		}
		
		public decimal Payment
		{
			get { return DataConvert.ToDecimal(this.entityCus["payment"]); }
			set { this.entityCus["payment"] = value; }
		}
		
		public string Payacounttype
		{
			get { return DataConvert.ToString(this.entityCus["payacounttype"]); }
			set { this.entityCus["payacounttype"] = value; }
		}
		
		public string Payacount
		{
			get { return DataConvert.ToString(this.entityCus["payacount"]); }
			set { this.entityCus["payacount"] = value; }
		}
		
		public string Tradecode
		{
			get { return DataConvert.ToString(this.entityCus["tradecode"]); }
			set { this.entityCus["tradecode"] = value; }
		}
		
		public DateTime Paytime
		{
			get { return DataConvert.ToDateTime(this.entityCus["paytime"]); }
			set { this.entityCus["paytime"] = value; }
		}
		
		public string Receivername
		{
			get { return DataConvert.ToString(this.entityCus["receivername"]); }
			set { this.entityCus["receivername"] = value; }
		}
		
		public string Receiverdistrict
		{
			get { return DataConvert.ToString(this.entityCus["receiverdistrict"]); }
			set { this.entityCus["receiverdistrict"] = value; }
		}
		
		public int Receiverdistrictid
		{
			get { return DataConvert.ToInt(this.entityCus["receiverdistrictid"]); }
			set { this.entityCus["receiverdistrictid"] = value; }
		}
		
		public string Receiverstreetaddress
		{
			get { return DataConvert.ToString(this.entityCus["receiverstreetaddress"]); }
			set { this.entityCus["receiverstreetaddress"] = value; }
		}
		
		public string Receiverzip
		{
			get { return DataConvert.ToString(this.entityCus["receiverzip"]); }
			set { this.entityCus["receiverzip"] = value; }
		}
		
		public string Receiverphone
		{
			get { return DataConvert.ToString(this.entityCus["receiverphone"]); }
			set { this.entityCus["receiverphone"] = value; }
		}
		
		public string Receivermobile
		{
			get { return DataConvert.ToString(this.entityCus["receivermobile"]); }
			set { this.entityCus["receivermobile"] = value; }
		}
		
		/// <summary>
		/// Logisticstype and Logisticscompanyid are int slots, while Logisticscompany holds text.
		/// Setting one of them does not update the others.
		/// </summary>
		public int Logisticstype
		{
			get { return DataConvert.ToInt(this.entityCus["logisticstype"]); }
			set { this.entityCus["logisticstype"] = value; }
		}
		
		public string Logisticscompany
		{
			get { return DataConvert.ToString(this.entityCus["logisticscompany"]); }
			set { this.entityCus["logisticscompany"] = value; }
		}
		
		public int Logisticscompanyid
		{
			get { return DataConvert.ToInt(this.entityCus["logisticscompanyid"]); }
			set { this.entityCus["logisticscompanyid"] = value; }
		}
		
		/// <summary>
		/// The key "arrivedays" is all lowercase although the property name is camel-cased. Only a
		/// column spelled as the key, or one that the holder's key comparison treats as equal to
		/// it, fills this property.
		/// </summary>
		public int ArriveDays
		{
			get { return DataConvert.ToInt(this.entityCus["arrivedays"]); }
			set { this.entityCus["arrivedays"] = value; }
		}
		
		/// <summary>
		/// PrintCount is read and written as given. No member of this class increments it, so a
		/// printing step has to set the new count explicitly.
		/// </summary>
		public int PrintCount
		{
			get { return DataConvert.ToInt(this.entityCus["printcount"]); }
			set { this.entityCus["printcount"] = value; }
		}
		
		public string Logisticsno
		{
			get { return DataConvert.ToString(this.entityCus["logisticsno"]); }
			set { this.entityCus["logisticsno"] = value; }
		}
		
		public string Deliveryaddress
		{
			get { return DataConvert.ToString(this.entityCus["deliveryaddress"]); }
			set { this.entityCus["deliveryaddress"] = value; }
		}
		
		public int Deliveryaddressid
		{
			get { return DataConvert.ToInt(this.entityCus["deliveryaddressid"]); }
			set { this.entityCus["deliveryaddressid"] = value; }
		}
		
		public string Logisticspickupaddress
		{
			get { return DataConvert.ToString(this.entityCus["logisticspickupaddress"]); }
			set { this.entityCus["logisticspickupaddress"] = value; }
		}
		
		public int Logisticspickupaddressid
		{
			get { return DataConvert.ToInt(this.entityCus["logisticspickupaddressid"]); }
			set { this.entityCus["logisticspickupaddressid"] = value; }
		}
		
		/// <summary>
		/// Deliverytime uses the key "deliverytime", and DeliveryTime further down uses
		/// "deliveryTime". The two properties differ only in letter case, in both name and key.
		/// </summary>
		public DateTime Deliverytime
		{
			get { return DataConvert.ToDateTime(this.entityCus["deliverytime"]); }
			set { this.entityCus["deliverytime"] = value; }
		}
		
		public DateTime Expectedarrivetime
		{
			get { return DataConvert.ToDateTime(this.entityCus["expectedarrivetime"]); }
			set { this.entityCus["expectedarrivetime"] = value; }
		}
		
		public DateTime Receipttime
		{
			get { return DataConvert.ToDateTime(this.entityCus["receipttime"]); }
			set { this.entityCus["receipttime"] = value; }
		}
		
		public int Appraisestate
		{
			get { return DataConvert.ToInt(this.entityCus["appraisestate"]); }
			set { this.entityCus["appraisestate"] = value; }
		}
		
		public int Complainstate
		{
			get { return DataConvert.ToInt(this.entityCus["complainstate"]); }
			set { this.entityCus["complainstate"] = value; }
		}
		
		public DateTime Modifytime
		{
			get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
			set { this.entityCus["modifytime"] = value; }
		}
		
		public int Orderremarkflag
		{
			get { return DataConvert.ToInt(this.entityCus["orderremarkflag"]); }
			set { this.entityCus["orderremarkflag"] = value; }
		}
		
		public string Orderremark
		{
			get { return DataConvert.ToString(this.entityCus["orderremark"]); }
			set { this.entityCus["orderremark"] = value; }
		}
		
		/// <summary>
		/// Isdelete is an int flag read through DataConvert.ToInt, not a bool. Any nonzero
		/// convention is left to callers.
		/// </summary>
		public int Isdelete
		{
			get { return DataConvert.ToInt(this.entityCus["isdelete"]); }
			set { this.entityCus["isdelete"] = value; }
		}
		
		public string Detailurl
		{
			get { return DataConvert.ToString(this.entityCus["detailurl"]); }
			set { this.entityCus["detailurl"] = value; }
		}
		
		public string Buyercustom1
		{
			get { return DataConvert.ToString(this.entityCus["buyercustom1"]); }
			set { this.entityCus["buyercustom1"] = value; }
		}
		
		public string Buyercustom2
		{
			get { return DataConvert.ToString(this.entityCus["buyercustom2"]); }
			set { this.entityCus["buyercustom2"] = value; }
		}
		
		public string Buyercustom3
		{
			get { return DataConvert.ToString(this.entityCus["buyercustom3"]); }
			set { this.entityCus["buyercustom3"] = value; }
		}
		
		public string Salercustom1
		{
			get { return DataConvert.ToString(this.entityCus["salercustom1"]); }
			set { this.entityCus["salercustom1"] = value; }
		}
		
		public string Salercustom2
		{
			get { return DataConvert.ToString(this.entityCus["salercustom2"]); }
			set { this.entityCus["salercustom2"] = value; }
		}
		
		public string Salercustom3
		{
			get { return DataConvert.ToString(this.entityCus["salercustom3"]); }
			set { this.entityCus["salercustom3"] = value; }
		}
		
		/// <summary>
		/// Isdeliveryprinted and Islogisticsprinted are int flags. Deliveryprinttime and
		/// Logisticsprinttime are kept as separate DateTime slots, and no member of this class sets
		/// one of them from another.
		/// </summary>
		public int Isdeliveryprinted
		{
			get { return DataConvert.ToInt(this.entityCus["isdeliveryprinted"]); }
			set { this.entityCus["isdeliveryprinted"] = value; }
		}
		
		public string Sellercompany
		{
			get { return DataConvert.ToString(this.entityCus["sellercompany"]); }
			set { this.entityCus["sellercompany"] = value; }
		}
		
		public string Deliveryprintno
		{
			get { return DataConvert.ToString(this.entityCus["deliveryprintno"]); }
			set { this.entityCus["deliveryprintno"] = value; }
		}
		
		public decimal Servicepayment
		{
			get { return DataConvert.ToDecimal(this.entityCus["servicepayment"]); }
			set { this.entityCus["servicepayment"] = value; }
		}
		
		public decimal Discountfee
		{
			get { return DataConvert.ToDecimal(this.entityCus["discountfee"]); }
			set { this.entityCus["discountfee"] = value; }
		}
		
		public string Invoicename
		{
			get { return DataConvert.ToString(this.entityCus["invoicename"]); }
			set { this.entityCus["invoicename"] = value; }
		}
		
		public int Islogisticsprinted
		{
			get { return DataConvert.ToInt(this.entityCus["islogisticsprinted"]); }
			set { this.entityCus["islogisticsprinted"] = value; }
		}
		
		public DateTime Logisticsprinttime
		{
			get { return DataConvert.ToDateTime(this.entityCus["logisticsprinttime"]); }
			set { this.entityCus["logisticsprinttime"] = value; }
		}
		
		public DateTime Deliveryprinttime
		{
			get { return DataConvert.ToDateTime(this.entityCus["deliveryprinttime"]); }
			set { this.entityCus["deliveryprinttime"] = value; }
		}
		
		public string Invoicerequirement
		{
			get { return DataConvert.ToString(this.entityCus["invoicerequirement"]); }
			set { this.entityCus["invoicerequirement"] = value; }
		}
		
		public string Buyerselectedinvoicecategory
		{
			get { return DataConvert.ToString(this.entityCus["buyerselectedinvoicecategory"]); }
			set { this.entityCus["buyerselectedinvoicecategory"] = value; }
		}
		
		public string Invoiceinformation
		{
			get { return DataConvert.ToString(this.entityCus["invoiceinformation"]); }
			set { this.entityCus["invoiceinformation"] = value; }
		}
		
		public int Refundstate
		{
			get { return DataConvert.ToInt(this.entityCus["refundstate"]); }
			set { this.entityCus["refundstate"] = value; }
		}
		
		public DateTime Refundtime
		{
			get { return DataConvert.ToDateTime(this.entityCus["refundtime"]); }
			set { this.entityCus["refundtime"] = value; }
		}
		
		public string Refundremark
		{
			get { return DataConvert.ToString(this.entityCus["refundremark"]); }
			set { this.entityCus["refundremark"] = value; }
		}
		
		public DateTime Downloadtime
		{
			get { return DataConvert.ToDateTime(this.entityCus["downloadtime"]); }
			set { this.entityCus["downloadtime"] = value; }
		}
		
		public string Logisticsprinter
		{
			get { return DataConvert.ToString(this.entityCus["logisticsprinter"]); }
			set { this.entityCus["logisticsprinter"] = value; }
		}
		
		public int Logisticsprinttmpid
		{
			get { return DataConvert.ToInt(this.entityCus["logisticsprinttmpid"]); }
			set { this.entityCus["logisticsprinttmpid"] = value; }
		}
		
		public string Logisticsprinttmpname
		{
			get { return DataConvert.ToString(this.entityCus["logisticsprinttmpname"]); }
			set { this.entityCus["logisticsprinttmpname"] = value; }
		}
		
		/// <summary>
		/// The key "VenderId" starts with a capital letter, unlike most keys here, and must be
		/// matched exactly as spelled by a column or a fieldName.
		/// </summary>
		public string VenderId
		{
			get { return DataConvert.ToString(this.entityCus["VenderId"]); }
			set { this.entityCus["VenderId"] = value; }
		}
		
		public string DeliveryType
		{
			get { return DataConvert.ToString(this.entityCus["deliveryType"]); }
			set { this.entityCus["deliveryType"] = value; }
		}
		
		public int OrderType
		{
			get { return DataConvert.ToInt(this.entityCus["orderType"]); }
			set { this.entityCus["orderType"] = value; }
		}
		
		public string OrderTypeName
		{
			get { return DataConvert.ToString(this.entityCus["orderTypeName"]); }
			set { this.entityCus["orderTypeName"] = value; }
		}
		
		public string ParentOrderId
		{
			get { return DataConvert.ToString(this.entityCus["parentOrderId"]); }
			set { this.entityCus["parentOrderId"] = value; }
		}
		
		/// <summary>
		/// CouponPrice is a decimal slot, while OtherCouponPrice is read with DataConvert.ToString.
		/// Arithmetic on the second value requires the caller to convert it first.
		/// </summary>
		public decimal CouponPrice
		{
			get { return DataConvert.ToDecimal(this.entityCus["couponPrice"]); }
			set { this.entityCus["couponPrice"] = value; }
		}
		
		public string OtherCouponPrice
		{
			get { return DataConvert.ToString(this.entityCus["otherCouponPrice"]); }
			set { this.entityCus["otherCouponPrice"] = value; }
		}
		
		public string CouponType
		{
			get { return DataConvert.ToString(this.entityCus["couponType"]); }
			set { this.entityCus["couponType"] = value; }
		}
		
		public DateTime OutBoundDate
		{
			get { return DataConvert.ToDateTime(this.entityCus["outBoundDate"]); }
			set { this.entityCus["outBoundDate"] = value; }
		}
		
		public int BfDeliGoodGlag
		{
			get { return DataConvert.ToInt(this.entityCus["bfDeliGoodGlag"]); }
			set { this.entityCus["bfDeliGoodGlag"] = value; }
		}
		
		/// <summary>
		/// Despite its name, CodTimeName is read through DataConvert.ToDateTime and stored as a
		/// DateTime.
		/// </summary>
		public DateTime CodTimeName
		{
			get { return DataConvert.ToDateTime(this.entityCus["codTimeName"]); }
			set { this.entityCus["codTimeName"] = value; }
		}
		
		public string Cky2Name
		{
			get { return DataConvert.ToString(this.entityCus["cky2Name"]); }
			set { this.entityCus["cky2Name"] = value; }
		}
		
		public string SortingCode
		{
			get { return DataConvert.ToString(this.entityCus["sortingCode"]); }
			set { this.entityCus["sortingCode"] = value; }
		}
		
		public string Partner
		{
			get { return DataConvert.ToString(this.entityCus["partner"]); }
			set { this.entityCus["partner"] = value; }
		}
		
		public string Generade
		{
			get { return DataConvert.ToString(this.entityCus["generade"]); }
			set { this.entityCus["generade"] = value; }
		}
		
		public int PickUpSignType
		{
			get { return DataConvert.ToInt(this.entityCus["pickUpSignType"]); }
			set { this.entityCus["pickUpSignType"] = value; }
		}
		
		public int OrderLevelType
		{
			get { return DataConvert.ToInt(this.entityCus["orderLevelType"]); }
			set { this.entityCus["orderLevelType"] = value; }
		}
		
		public int PackageNum
		{
			get { return DataConvert.ToInt(this.entityCus["packageNum"]); }
			set { this.entityCus["packageNum"] = value; }
		}
		
		public string DealType
		{
			get { return DataConvert.ToString(this.entityCus["dealType"]); }
			set { this.entityCus["dealType"] = value; }
		}
		
		public int IsBillOfLoadingPrinted
		{
			get { return DataConvert.ToInt(this.entityCus["isBillOfLoadingPrinted"]); }
			set { this.entityCus["isBillOfLoadingPrinted"] = value; }
		}
		
		public int IsPackage
		{
			get { return DataConvert.ToInt(this.entityCus["isPackage"]); }
			set { this.entityCus["isPackage"] = value; }
		}
		
		/// <summary>
		/// The key "encrypteddata" is all lowercase. EncryptedData, Signature and Ver are plain
		/// string slots with no processing of their content in this class.
		/// </summary>
		public string EncryptedData
		{
			get { return DataConvert.ToString(this.entityCus["encrypteddata"]); }
			set { this.entityCus["encrypteddata"] = value; }
		}
		
		public string Signature
		{
			get { return DataConvert.ToString(this.entityCus["signature"]); }
			set { this.entityCus["signature"] = value; }
		}
		
		public string Ver
		{
			get { return DataConvert.ToString(this.entityCus["ver"]); }
			set { this.entityCus["ver"] = value; }
		}
		
		public string SellerId
		{
			get { return DataConvert.ToString(this.entityCus["sellerId"]); }
			set { this.entityCus["sellerId"] = value; }
		}
		
		public string OrderTypeDes
		{
			get { return DataConvert.ToString(this.entityCus["orderTypeDes"]); }
			set { this.entityCus["orderTypeDes"] = value; }
		}
		
		public string ReturnCode
		{
			get { return DataConvert.ToString(this.entityCus["returnCode"]); }
			set { this.entityCus["returnCode"] = value; }
		}
		
		public decimal BuyerRefundFee
		{
			get { return DataConvert.ToDecimal(this.entityCus["buyerRefundFee"]); }
			set { this.entityCus["buyerRefundFee"] = value; }
		}
		
		public int IsWeiOrder
		{
			get { return DataConvert.ToInt(this.entityCus["isWeiOrder"]); }
			set { this.entityCus["isWeiOrder"] = value; }
		}
		
		public int GroupStatus
		{
			get { return DataConvert.ToInt(this.entityCus["groupStatus"]); }
			set { this.entityCus["groupStatus"] = value; }
		}
		
		public string Status2
		{
			get { return DataConvert.ToString(this.entityCus["status2"]); }
			set { this.entityCus["status2"] = value; }
		}
		
		public DateTime ConfirmExpire
		{
			get { return DataConvert.ToDateTime(this.entityCus["confirmExpire"]); }
			set { this.entityCus["confirmExpire"] = value; }
		}
		
		public string FSellerId
		{
			get { return DataConvert.ToString(this.entityCus["fSellerId"]); }
			set { this.entityCus["fSellerId"] = value; }
		}
		
		public string FShopName
		{
			get { return DataConvert.ToString(this.entityCus["fShopName"]); }
			set { this.entityCus["fShopName"] = value; }
		}
		
		public string FPhone
		{
			get { return DataConvert.ToString(this.entityCus["fPhone"]); }
			set { this.entityCus["fPhone"] = value; }
		}
		
		public decimal FFeeValue
		{
			get { return DataConvert.ToDecimal(this.entityCus["fFeeValue"]); }
			set { this.entityCus["fFeeValue"] = value; }
		}
		
		public int ModifyPriceEnable
		{
			get { return DataConvert.ToInt(this.entityCus["modifyPriceEnable"]); }
			set { this.entityCus["modifyPriceEnable"] = value; }
		}
		
		public decimal OriginalTotalPrice
		{
			get { return DataConvert.ToDecimal(this.entityCus["originalTotalPrice"]); }
			set { this.entityCus["originalTotalPrice"] = value; }
		}
		
		public string SellShopName
		{
			get { return DataConvert.ToString(this.entityCus["sellShopName"]); }
			set { this.entityCus["sellShopName"] = value; }
		}
		
		public decimal InsuredAmount
		{
			get { return DataConvert.ToDecimal(this.entityCus["insuredAmount"]); }
			set { this.entityCus["insuredAmount"] = value; }
		}
		
		public decimal Weight
		{
			get { return DataConvert.ToDecimal(this.entityCus["weight"]); }
			set { this.entityCus["weight"] = value; }
		}
		
		/// <summary>
		/// Several keys keep upper-case prefixes exactly as written, such as "HTKYServiceType",
		/// "STODesteAddress", "SFPromptArea", "UCCode" and "ZTOSiteName". Columns and fieldName
		/// values must use the same spelling.
		/// </summary>
		public string HTKYServiceType
		{
			get { return DataConvert.ToString(this.entityCus["HTKYServiceType"]); }
			set { this.entityCus["HTKYServiceType"] = value; }
		}
		
		public string HTKYDestAddress
		{
			get { return DataConvert.ToString(this.entityCus["HTKYDestAddress"]); }
			set { this.entityCus["HTKYDestAddress"] = value; }
		}
		
		public string StartStation
		{
			get { return DataConvert.ToString(this.entityCus["startStation"]); }
			set { this.entityCus["startStation"] = value; }
		}
		
		public string EndStation
		{
			get { return DataConvert.ToString(this.entityCus["endStation"]); }
			set { this.entityCus["endStation"] = value; }
		}
		
		/// <summary>
		/// Reads the "deliveryTime" slot. See Deliverytime above: those two keys differ only in
		/// case.
		/// </summary>
		public DateTime DeliveryTime
		{
			get { return DataConvert.ToDateTime(this.entityCus["deliveryTime"]); }
			set { this.entityCus["deliveryTime"] = value; }
		}
		
		public string BuyerShopName
		{
			get { return DataConvert.ToString(this.entityCus["buyerShopName"]); }
			set { this.entityCus["buyerShopName"] = value; }
		}
		
		public string STODesteAddress
		{
			get { return DataConvert.ToString(this.entityCus["STODesteAddress"]); }
			set { this.entityCus["STODesteAddress"] = value; }
		}
		
		public string SFPromptArea
		{
			get { return DataConvert.ToString(this.entityCus["SFPromptArea"]); }
			set { this.entityCus["SFPromptArea"] = value; }
		}
		
		public string SFServiceTypeE
		{
			get { return DataConvert.ToString(this.entityCus["SFServiceTypeE"]); }
			set { this.entityCus["SFServiceTypeE"] = value; }
		}
		
		public DateTime SFSendTime
		{
			get { return DataConvert.ToDateTime(this.entityCus["SFSendTime"]); }
			set { this.entityCus["SFSendTime"] = value; }
		}
		
		public string CityCode
		{
			get { return DataConvert.ToString(this.entityCus["cityCode"]); }
			set { this.entityCus["cityCode"] = value; }
		}
		
		public string ReCityCode
		{
			get { return DataConvert.ToString(this.entityCus["reCityCode"]); }
			set { this.entityCus["reCityCode"] = value; }
		}
		
		public string SFServiceTypeC
		{
			get { return DataConvert.ToString(this.entityCus["SFServiceTypeC"]); }
			set { this.entityCus["SFServiceTypeC"] = value; }
		}
		
		public string MonthAccount
		{
			get { return DataConvert.ToString(this.entityCus["monthAccount"]); }
			set { this.entityCus["monthAccount"] = value; }
		}
		
		public decimal ItemPrice
		{
			get { return DataConvert.ToDecimal(this.entityCus["itemPrice"]); }
			set { this.entityCus["itemPrice"] = value; }
		}
		
		public string CardNumber
		{
			get { return DataConvert.ToString(this.entityCus["cardNumber"]); }
			set { this.entityCus["cardNumber"] = value; }
		}
		
		public string AcceptingUnit
		{
			get { return DataConvert.ToString(this.entityCus["acceptingUnit"]); }
			set { this.entityCus["acceptingUnit"] = value; }
		}
		
		public DateTime AcceptingDate
		{
			get { return DataConvert.ToDateTime(this.entityCus["acceptingDate"]); }
			set { this.entityCus["acceptingDate"] = value; }
		}
		
		public int ItemNums
		{
			get { return DataConvert.ToInt(this.entityCus["itemNums"]); }
			set { this.entityCus["itemNums"] = value; }
		}
		
		public string UCCode
		{
			get { return DataConvert.ToString(this.entityCus["UCCode"]); }
			set { this.entityCus["UCCode"] = value; }
		}
		
		public string YTOShortAddress
		{
			get { return DataConvert.ToString(this.entityCus["YTOShortAddress"]); }
			set { this.entityCus["YTOShortAddress"] = value; }
		}
		
		public string ZJSShortAddress
		{
			get { return DataConvert.ToString(this.entityCus["ZJSShortAddress"]); }
			set { this.entityCus["ZJSShortAddress"] = value; }
		}
		
		public string ShortAddress
		{
			get { return DataConvert.ToString(this.entityCus["shortAddress"]); }
			set { this.entityCus["shortAddress"] = value; }
		}
		
		public string KcSaleCheckInCode
		{
			get { return DataConvert.ToString(this.entityCus["kcSaleCheckInCode"]); }
			set { this.entityCus["kcSaleCheckInCode"] = value; }
		}
		
		public string KcSaleCheckCode
		{
			get { return DataConvert.ToString(this.entityCus["kcSaleCheckCode"]); }
			set { this.entityCus["kcSaleCheckCode"] = value; }
		}
		
		public string ZTOSiteName
		{
			get { return DataConvert.ToString(this.entityCus["ZTOSiteName"]); }
			set { this.entityCus["ZTOSiteName"] = value; }
		}
		
		public string JoinProvince
		{
			get { return DataConvert.ToString(this.entityCus["joinProvince"]); }
			set { this.entityCus["joinProvince"] = value; }
		}
		
		public string JoinCity
		{
			get { return DataConvert.ToString(this.entityCus["joinCity"]); }
			set { this.entityCus["joinCity"] = value; }
		}
		
		public string JoinArea
		{
			get { return DataConvert.ToString(this.entityCus["joinArea"]); }
			set { this.entityCus["joinArea"] = value; }
		}
		
		public string JoinDetailAddress
		{
			get { return DataConvert.ToString(this.entityCus["joinDetailAddress"]); }
			set { this.entityCus["joinDetailAddress"] = value; }
		}
		
		public string PrintConfig
		{
			get { return DataConvert.ToString(this.entityCus["printConfig"]); }
			set { this.entityCus["printConfig"] = value; }
		}
		
		public string ShippingBranchCode
		{
			get { return DataConvert.ToString(this.entityCus["shippingBranchCode"]); }
			set { this.entityCus["shippingBranchCode"] = value; }
		}
		
		public string ShippingBranchName
		{
			get { return DataConvert.ToString(this.entityCus["shippingBranchName"]); }
			set { this.entityCus["shippingBranchName"] = value; }
		}
		
		/// <summary>
		/// The property name has an underscore but the key "CNShopID" does not. A column named
		/// "CN_ShopID" therefore would not fill this slot.
		/// </summary>
		public int CN_ShopID
		{
			get { return DataConvert.ToInt(this.entityCus["CNShopID"]); }
			set { this.entityCus["CNShopID"] = value; }
		}
		
		/// <summary>
		/// One of the few bool slots, read through DataConvert.ToBoolean. The setter stores a bool,
		/// while a value loaded from a table keeps the column's own type until it is read.
		/// </summary>
		public bool CN_IsFenxiao
		{
			get { return DataConvert.ToBoolean(this.entityCus["CNIsFenxiao"]); }
			set { this.entityCus["CNIsFenxiao"] = value; }
		}
		
		public bool CN_IsJoin
		{
			get { return DataConvert.ToBoolean(this.entityCus["CNIsJoin"]); }
			set { this.entityCus["CNIsJoin"] = value; }
		}
		
		/// <summary>
		/// IsCaiNiaoPrint is a bool slot, unlike the int print flags above, so code that tests it
		/// must not compare it against 0 or 1.
		/// </summary>
		public bool IsCaiNiaoPrint
		{
			get { return DataConvert.ToBoolean(this.entityCus["IsCaiNiaoPrint"]); }
			set { this.entityCus["IsCaiNiaoPrint"] = value; }
		}
		
		public string OrderCodes
		{
			get { return DataConvert.ToString(this.entityCus["orderCodes"]); }
			set { this.entityCus["orderCodes"] = value; }
		}
		
		public string TemplateUrl
		{
			get { return DataConvert.ToString(this.entityCus["templateUrl"]); }
			set { this.entityCus["templateUrl"] = value; }
		}
		
		public string TemplateId
		{
			get { return DataConvert.ToString(this.entityCus["templateId"]); }
			set { this.entityCus["templateId"] = value; }
		}
		
		public string IsvUrl
		{
			get { return DataConvert.ToString(this.entityCus["isvUrl"]); }
			set { this.entityCus["isvUrl"] = value; }
		}
		
		public string RouteCode
		{
			get { return DataConvert.ToString(this.entityCus["routeCode"]); }
			set { this.entityCus["routeCode"] = value; }
		}
		
		/// <summary>
		/// PrintPageIndex is an int, while PrintBatchTime below is read as a string rather than a
		/// DateTime. Any ordering of batches by time is text-based unless the caller parses it.
		/// </summary>
		public int PrintPageIndex
		{
			get { return DataConvert.ToInt(this.entityCus["printPageIndex"]); }
			set { this.entityCus["printPageIndex"] = value; }
		}
		
		public string PrintBatchTime
		{
			get { return DataConvert.ToString(this.entityCus["printBatchTime"]); }
			set { this.entityCus["printBatchTime"] = value; }
		}
		
		/// <summary>
		/// Uses the int key "jpackageNum", which is distinct from the string key "jdpackageNum"
		/// used by JDPackgeNum. The two properties never read each other's value.
		/// </summary>
		public int JPackageNum
		{
			get { return DataConvert.ToInt(this.entityCus["jpackageNum"]); }
			set { this.entityCus["jpackageNum"] = value; }
		}
		
		public string JdLogisticsNo
		{
			get { return DataConvert.ToString(this.entityCus["jdLogisticsNo"]); }
			set { this.entityCus["jdLogisticsNo"] = value; }
		}

        /// <summary>
        /// The property name does not match its key. Road reads and writes the "roadName" slot, so
        /// a column must be named "roadName".
        /// </summary>
        public string Road
        {
            get { return DataConvert.ToString(this.entityCus["roadName"]); }
            set { this.entityCus["roadName"] = value; }
        }

        /// <summary>
        /// Stored under the key "startNum", not under the property name.
        /// </summary>
        public string originalCrossCodeAndTabletrolleyCode
        {
            get { return DataConvert.ToString(this.entityCus["startNum"]); }
            set { this.entityCus["startNum"] = value; }
        }

        /// <summary>
        /// Stored under the key "endNum", which pairs with "startNum" used by the property above.
        /// </summary>
        public string destinationCrossCodeAndTabletrolleyCode
        {
            get { return DataConvert.ToString(this.entityCus["endNum"]); }
            set { this.entityCus["endNum"] = value; }
        }
		
		/// <summary>
		/// The keys "jdpromisetype" and "jdtranstype" are all lowercase, unlike the upper-case JD
		/// in the property names.
		/// </summary>
		public int JDPromiseType
		{
			get { return DataConvert.ToInt(this.entityCus["jdpromisetype"]); }
			set { this.entityCus["jdpromisetype"] = value; }
		}
		
		public int JDTransType
		{
			get { return DataConvert.ToInt(this.entityCus["jdtranstype"]); }
			set { this.entityCus["jdtranstype"] = value; }
		}
		
		public string SiteName
		{
			get { return DataConvert.ToString(this.entityCus["sitename"]); }
			set { this.entityCus["sitename"] = value; }
		}
		
        /// <summary>
        /// 添加字段 jdpackageNum
        /// </summary>		
        public string JDPackgeNum
        {
            // Read as a string, unlike the int JPackageNum. The keys differ by a letter, not only
            // by case.
            get { return DataConvert.ToString(this.entityCus["jdpackageNum"]); }
            set { this.entityCus["jdpackageNum"] = value; }
        }

		///<summary>
		///克隆方法
		///</summary>
		public Bill_order Clone()
		{
			// The new entity briefly holds the holder made by its own field initializer. The next
			// line replaces it, so that holder is discarded.
			Bill_order entity = new Bill_order();
			// Code inside the class may assign a private field of another instance. How much the
			// clone shares with this entity is decided entirely by EntityCustom.Clone.
			entity.entityCus = this.entityCus.Clone();
			return entity;

		}

		#region 拼凑字符串
		/// <summary>
		/// 拼凑字符串
		///</summary>
		///<returns>字符串</returns>
		/// <param name="list">IList　数据列表</param>
		///<param name="fieldName">字段名</param>
		///<param name="connectChar">连接字符</param>
		///<param name="wrapCharType">字段值 两端包含的单引号</param>
		///<param name="trim">字段值 是否去除前后空格</param>
		public static string ConnectValuesWithChar(IList<Bill_order> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
		{
			// A null or empty list returns null, not an empty string. Callers must handle null
			// before using the result.
			if (list == null || list.Count <= 0)
			{
				return null;
			}
			else
			{
				// Holders are collected in list order, one for each entry, so their order in the
				// joined result follows the order of the input list.
				IList<EntityCustom> entityCustoms = new List<EntityCustom>();
				for (int i = 0; i < list.Count; i++)
				{
					// Takes the live holder through the EntityCustom getter. An entry that is null
					// throws NullReferenceException here.
					entityCustoms.Add(list[i].EntityCustom);

				}
				// Joining, wrapping and trimming are all done by ValuesConnectUtil. Because only
				// holders are passed, fieldName can only be matched against holder keys such as
				// "ordercode", not against property names such as Ordercode.
				return ValuesConnectUtil.ConnectValuesWithChar(entityCustoms, fieldName, connectChar, wrapCharType, trim);
			}

		}
		/// <summary>
		/// 拼凑字符串,用逗号连接
		///</summary>
		/// <param name="list">IList　数据列表</param>
		///<param name="fieldName">字段名</param>
		///<param name="wrapCharType">两端包含的单引号</param>
		///<param name="trim">是否去除前后空格</param>
		public static string ConnectValuesWithChar(IList<Bill_order> list, string fieldName, WrapCharType wrapCharType, bool trim)
		{
			// Behaves like the overload above with ',' as the connector, and also returns null for
			// a null or empty list. For example, two orders and fieldName "ordercode" reach
			// ValuesConnectUtil as two holders and a comma.
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);

		}
		#endregion

		/// <summary>
		/// DataTable转换为Entity对象
		/// </summary>
		public static IList<Bill_order> TransDataTableToEntityList(DataTable dt)
		{
			// The list is created before the loop, so a table with zero rows returns an empty list
			// rather than null, unlike ConnectValuesWithChar. A null dt throws at dt.Rows in the
			// loop condition.
			IList<Bill_order> list = new List<Bill_order>();

			// Declared outside the loop but given a new object on every row, so each list entry is
			// a separate entity with its own holder.
			Bill_order entity = null;
			// Rows are visited in table order, so list index i corresponds to row index i.
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				entity = new Bill_order();

				// Every column is copied, including columns that no property reads. For example, 3
				// rows and 5 columns give 3 entities and 15 SetValue calls. Column names are used
				// verbatim as keys.
				foreach (DataColumn dc in dt.Columns)
				{
					// Stores the raw cell object, including DBNull.Value for empty cells.
					// Conversion to each property's type happens later, inside the getters.
					entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
				}

				list.Add(entity);


			}
			return list;
		}


	}
}
