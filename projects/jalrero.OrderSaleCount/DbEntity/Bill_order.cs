// Bill_order of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/Bill_order.cs (the same class of another order tool) and fitted to this tool.
using System;
using Renrafen.CommonUtil;

namespace jalrero.OrderSaleCount.DbEntity
{
	/// <summary>
	/// 描述：Bill_order的实体对象
	/// 去除不用属性: platform,sellerAccount,operatorId,lastModifyOperatorId,PrintOperatorId
	/// 新增属性过: productSellPropertys,printPageIndex,printBatchTime
	/// </summary>
	public class Bill_order : BaseEntity
	{
		//自定义实体
		private EntityCustom entityCus;
		
		/// <summary>
		///  构造函数
		/// </summary>
		public Bill_order()
		{
			// Every new order starts with a store tied to "bill_order". All properties below read
			// and write this one store.
			this.entityCus = new EntityCustom("bill_order");
		}

		/// <summary>
		/// 提供对自定义实体的操作
		/// </summary>
		public override EntityCustom EntityCustom
		{
			// This returns the live store, not a copy. Writing to it directly changes what the
			// properties return.
			get { return this.entityCus; }
		}

		public int Id
		{
			// Each getter converts the stored value when it is read. Nothing is cached, so a value
			// written through EntityCustom shows up on the next read.
			get { return DataConvert.ToInt(entityCus["id"]); }
			set { entityCus["id"] = value; }
		}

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

		public int Billtype
		{
			get { return DataConvert.ToInt(entityCus["billtype"]); }
			set { entityCus["billtype"] = value; }
		}

		public int Shopid
		{
			get { return DataConvert.ToInt(entityCus["shopid"]); }
			set { entityCus["shopid"] = value; }
		}

		public int PrintedShopId
		{
			get
			{
				// "printedShopId" is a separate key from "shopid". The two shop ids are stored
				// independently.
				return DataConvert.ToInt(entityCus["printedShopId"]);
			}
			set { entityCus["printedShopId"] = value; }
		}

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

		public DateTime Tradetime
		{
			get { return DataConvert.ToDateTime(entityCus["tradetime"]); }
			set { entityCus["tradetime"] = value; }
		}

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

		public string Receivername
		{
			get { return DataConvert.ToString(entityCus["receivername"]); }
			set { entityCus["receivername"] = value; }
		}

		/// <summary>
		/// 地区信息(省市区县+地址信息)
		/// </summary>
		public string Receiverdistrict
		{
			get { return DataConvert.ToString(entityCus["receiverdistrict"]); }
			set { entityCus["receiverdistrict"] = value; }
		}

		/// <summary>
		/// 地区Id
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
		/// For集团化平台接入相应字段
		/// </summary>
		public string PackageCenterCode
		{
			get { return DataConvert.ToString(entityCus["packageCenterCode"]); }
			set { entityCus["packageCenterCode"] = value; }
		}

		public string PackageCenterName
		{
			get { return DataConvert.ToString(entityCus["packageCenterName"]); }
			set { entityCus["packageCenterName"] = value; }
		}

		public int Logisticstype
		{
			get { return DataConvert.ToInt(entityCus["logisticstype"]); }
			set { entityCus["logisticstype"] = value; }
		}

		/// <summary>
		/// 物流公司编码(芝麻SN编码)
		/// </summary>
		public string Logisticscompany
		{
			get { return DataConvert.ToString(entityCus["logisticscompany"]); }
			set { entityCus["logisticscompany"] = value; }
		}

		/// <summary>
		/// 物流公司Id
		/// </summary>
		public int Logisticscompanyid
		{
			get { return DataConvert.ToInt(entityCus["logisticscompanyid"]); }
			set { entityCus["logisticscompanyid"] = value; }
		}

		/// <summary>
		/// 到货天数
		/// </summary>
		public int ArriveDays
		{
			get { return DataConvert.ToInt(entityCus["arrivedays"]); }
			set { entityCus["arrivedays"] = value; }
		}

		/// <summary>
		/// 物流单号
		/// </summary>
		public string Logisticsno
		{
			get { return DataConvert.ToString(entityCus["logisticsno"]); }
			set { entityCus["logisticsno"] = value; }
		}

		/// <summary>
		/// 取件码
		/// </summary>
		public string IdentCode
		{
			get { return DataConvert.ToString(entityCus["identCode"]); }
			set { entityCus["identCode"] = value; }
		}
		/// <summary>
		/// 超码
		/// </summary>
		public string MachineCode
		{
			get { return DataConvert.ToString(entityCus["machineCode"]); }
			set { entityCus["machineCode"] = value; }
		}

		/// <summary>
		/// 发货地地址
		/// </summary>
		public string Deliveryaddress
		{
			get { return DataConvert.ToString(entityCus["deliveryaddress"]); }
			set { entityCus["deliveryaddress"] = value; }
		}

		/// <summary>
		/// 发货地地址Id
		/// </summary>
		public int Deliveryaddressid
		{
			get { return DataConvert.ToInt(entityCus["deliveryaddressid"]); }
			set { entityCus["deliveryaddressid"] = value; }
		}

		/// <summary>
		/// 物流揽件地址
		/// </summary>
		public string Logisticspickupaddress
		{
			get { return DataConvert.ToString(entityCus["logisticspickupaddress"]); }
			set { entityCus["logisticspickupaddress"] = value; }
		}


		/// <summary>
		/// 物流揽件地址Id
		/// </summary>
		public int Logisticspickupaddressid
		{
			get { return DataConvert.ToInt(entityCus["logisticspickupaddressid"]); }
			set { entityCus["logisticspickupaddressid"] = value; }
		}

		/// <summary>
		/// 发货时间
		/// </summary>
		public DateTime Deliverytime
		{
			// "deliverytime" is separate from DeliveryTime's "deliveryTime" and Delivery_time's
			// "delivery_time".
			get { return DataConvert.ToDateTime(entityCus["deliverytime"]); }
			set { entityCus["deliverytime"] = value; }
		}

		/// <summary>
		/// 预计送达时间
		/// </summary>
		public DateTime Expectedarrivetime
		{
			get { return DataConvert.ToDateTime(entityCus["expectedarrivetime"]); }
			set { entityCus["expectedarrivetime"] = value; }
		}

		/// <summary>
		/// 实际送达时间(拒收时间)
		/// </summary>
		public DateTime Receipttime
		{
			get { return DataConvert.ToDateTime(entityCus["receipttime"]); }
			set { entityCus["receipttime"] = value; }
		}

		/// <summary>
		/// 评价状态
		/// </summary>
		public int Appraisestate
		{
			get { return DataConvert.ToInt(entityCus["appraisestate"]); }
			set { entityCus["appraisestate"] = value; }
		}

		/// <summary>
		/// 投诉状态
		/// </summary>
		public int Complainstate
		{
			get { return DataConvert.ToInt(entityCus["complainstate"]); }
			set { entityCus["complainstate"] = value; }
		}

		public DateTime Modifytime
		{
			get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
			set { entityCus["modifytime"] = value; }
		}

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

		public int Logisticsprinttmpid
		{
			get { return DataConvert.ToInt(entityCus["logisticsprinttmpid"]); }
			set { entityCus["logisticsprinttmpid"] = value; }
		}

		public int PrintCount
		{
			get { return DataConvert.ToInt(entityCus["printcount"]); }
			set { entityCus["printcount"] = value; }
		}

		public string Logisticsprinttmpname
		{
			get { return DataConvert.ToString(entityCus["logisticsprinttmpname"]); }
			set { entityCus["logisticsprinttmpname"] = value; }
		}

		public string DealType
		{
			get { return DataConvert.ToString(entityCus["dealType"]); }
			set { entityCus["dealType"] = value; }
		}

		public string PPCod
		{
			get { return DataConvert.ToString(entityCus["ppCod"]); }
			set { entityCus["ppCod"] = value; }
		}

		public string QrCodeUrl
		{
			get { return DataConvert.ToString(entityCus["qrCodeUrl"]); }
			set { entityCus["qrCodeUrl"] = value; }
		}

		public int IsBillOfLoadingPrinted
		{
			get { return DataConvert.ToInt(entityCus["isBillOfLoadingPrinted"]); }
			set { entityCus["isBillOfLoadingPrinted"] = value; }
		}

		public int IsTmcMessageProduceOk
		{
			get { return DataConvert.ToInt(entityCus["isTmcMessageProduceOk"]); }
			set { entityCus["isTmcMessageProduceOk"] = value; }
		}

		public int IsPackage
		{
			get { return DataConvert.ToInt(entityCus["isPackage"]); }
			set { entityCus["isPackage"] = value; }
		}

		/// <summary>
		/// 销售属性组合串,主要用于区分颜色、尺寸
		/// </summary>
		public string ProductSellPropertys
		{
			get { return DataConvert.ToString(entityCus["productSellPropertys"]); }
			set { entityCus["productSellPropertys"] = value; }
		}

		public string TemplateUrl
		{
			get { return DataConvert.ToString(entityCus["templateUrl"]); }
			set { entityCus["templateUrl"] = value; }
		}

		public string TemplateId
		{
			get { return DataConvert.ToString(entityCus["templateId"]); }
			set { entityCus["templateId"] = value; }
		}

        public string IsvUrl
        {
            get { return DataConvert.ToString(entityCus["isvUrl"]); }
            set { entityCus["isvUrl"] = value; }
        }

		public string RouteCode
		{
			get { return DataConvert.ToString(entityCus["routeCode"]); }
			set { entityCus["routeCode"] = value; }
		}

		/// <summary>
		/// 打印包裹码的ZPL指令的页面索引
		/// </summary>
		public int PrintPageIndex
		{
			// The value is kept as an int under "printPageIndex".
			get { return DataConvert.ToInt(entityCus["printPageIndex"]); }
			set { entityCus["printPageIndex"] = value; }
		}

		/// <summary>
		/// 打印批次号
		/// </summary>
		public string PrintBatchTime
		{
			// This is read as a string, not as a DateTime.
			get { return DataConvert.ToString(entityCus["printBatchTime"]); }
			set { entityCus["printBatchTime"] = value; }
		}

		public int Receiverprovinceid
		{
			get { return DataConvert.ToInt(entityCus["receiverprovinceid"]); }
			set { entityCus["receiverprovinceid"] = value; }
		}

		/// <summary>
		/// 地区Id
		/// </summary>
		public int Receivercityid
		{
			get { return DataConvert.ToInt(entityCus["receivercityid"]); }
			set { entityCus["receivercityid"] = value; }
		}

		public string Delivery_time
		{
			// "delivery_time" is its own key, separate from "deliveryTime" (DeliveryTime) and
			// "deliverytime" (Deliverytime). Writing one does not change the others.
			get { return DataConvert.ToString(entityCus["delivery_time"]); }
			set { entityCus["delivery_time"] = value; }
		}


		public string Sign_time
		{
			get { return DataConvert.ToString(entityCus["sign_time"]); }
			set { entityCus["sign_time"] = value; }
		}

		public string Delivery_cps
		{
			// "delivery_cps" is separate from DeliveryCps's "deliveryCps".
			get { return DataConvert.ToString(entityCus["delivery_cps"]); }
			set { entityCus["delivery_cps"] = value; }
		}

		public string Store_code
		{
			// "store_code" is separate from StoreCode's "storeCode".
			get { return DataConvert.ToString(entityCus["store_code"]); }
			set { entityCus["store_code"] = value; }
		}

        /// <summary>
        /// 菜鸟-华东-淘系
        /// </summary>
        public string AsdpBizType_Ads
        {
            // This joins the two fields with no separator. For example, asdpBizType "A1" and
            // AsdpAds "B2" give "A1B2".
            get { return asdpBizType + AsdpAds; }          
            // Assigning to this property has no effect. Set asdpBizType and AsdpAds instead.
            set { }
        }
        public string asdpBizType
        {
            // The key is "asdpBizType". AsdpBizType_Ads reads this value.
            get { return DataConvert.ToString(entityCus["asdpBizType"]); }
            set { entityCus["asdpBizType"] = value; }
        }
        public string AsdpAds
        {
            // The key uses a capital A, "AsdpAds". AsdpBizType_Ads reads this value.
            get { return DataConvert.ToString(entityCus["AsdpAds"]); }
            set { entityCus["AsdpAds"] = value; }
        }
        public string ShortTitle
        {
            get { return DataConvert.ToString(entityCus["ShortTitle"]); }
            set { entityCus["ShortTitle"] = value; }
        }

        /// <summary>
        /// 用于线下自提达【口袋购物寄存CPS单号】
        /// </summary>
        public string SellShopName
        {
            get { return DataConvert.ToString(entityCus["sellShopName"]); }
            set { entityCus["sellShopName"] = value; }
        }

        /// <summary>
        /// 保价费
        /// </summary>
        public decimal InsuredAmount
        {
            get { return DataConvert.ToDecimal(entityCus["insuredAmount"]); }
            set { entityCus["insuredAmount"] = value; }
        }
        /// <summary>
        /// 重量
        /// </summary>
        public decimal Weight
        {
            get { return DataConvert.ToDecimal(entityCus["weight"]); }
            set { entityCus["weight"] = value; }
        }

        public string HTKYServiceType
        {
            get { return DataConvert.ToString(entityCus["HTKYServiceType"]); }
            set { entityCus["HTKYServiceType"] = value; }
        }

        public string HTKYDestAddress
        {
            get { return DataConvert.ToString(entityCus["HTKYDestAddress"]); }
            set { entityCus["HTKYDestAddress"] = value; }
        }

        public string StartStation
        {
            get { return DataConvert.ToString(entityCus["startStation"]); }
            set { entityCus["startStation"] = value; }
        }

        public string EndStation
        {
            get { return DataConvert.ToString(entityCus["endStation"]); }
            set { entityCus["endStation"] = value; }
        }

        public DateTime DeliveryTime
        {
            // "deliveryTime" is a different key from "deliverytime" and "delivery_time". The three
            // hold separate values.
            get { return DataConvert.ToDateTime(entityCus["deliveryTime"]); }
            set { entityCus["deliveryTime"] = value; }
        }

        /// <summary>
        /// For自提网点/[服务网点]
        /// </summary>
        public string BuyerShopName
        {
            get { return DataConvert.ToString(entityCus["buyerShopName"]); }
            set { entityCus["buyerShopName"] = value; }
        }

        public string STODesteAddress
        {
            get { return DataConvert.ToString(entityCus["STODesteAddress"]); }
            set { entityCus["STODesteAddress"] = value; }
        }

        public string SFPromptArea
        {
            get { return DataConvert.ToString(entityCus["SFPromptArea"]); }
            set { entityCus["SFPromptArea"] = value; }

        }

        public string SFServiceTypeE
        {
            get { return DataConvert.ToString(entityCus["SFServiceTypeE"]); }
            set { entityCus["SFServiceTypeE"] = value; }
        }

        public DateTime SFSendTime
        {
            get { return DataConvert.ToDateTime(entityCus["SFSendTime"]); }
            set { entityCus["SFSendTime"] = value; }
        }

        public string CityCode
        {
            get { return DataConvert.ToString(entityCus["cityCode"]); }
            set { entityCus["cityCode"] = value; }
        }

        public string ReCityCode
        {
            get { return DataConvert.ToString(entityCus["reCityCode"]); }
            set { entityCus["reCityCode"] = value; }
        }

        public string SFServiceTypeC
        {
            get { return DataConvert.ToString(entityCus["SFServiceTypeC"]); }
            set { entityCus["SFServiceTypeC"] = value; }
        }

        public string MonthAccount
        {
            get { return DataConvert.ToString(entityCus["monthAccount"]); }
            set { entityCus["monthAccount"] = value; }
        }

        public decimal ItemPrice
        {
            get { return DataConvert.ToDecimal(entityCus["itemPrice"]); }
            set { entityCus["itemPrice"] = value; }
        }

        public string CardNumber
        {
            get { return DataConvert.ToString(entityCus["cardNumber"]); }
            set { entityCus["cardNumber"] = value; }
        }

        public string AcceptingUnit
        {
            get { return DataConvert.ToString(entityCus["acceptingUnit"]); }
            set { entityCus["acceptingUnit"] = value; }
        }

        public DateTime AcceptingDate
        {
            get { return DataConvert.ToDateTime(entityCus["acceptingDate"]); }
            set { entityCus["acceptingDate"] = value; }
        }

        public int ItemNums
        {
            get { return DataConvert.ToInt(entityCus["itemNums"]); }
            set { entityCus["itemNums"] = value; }
        }
        

        public string UCCode
        {
            get { return DataConvert.ToString(entityCus["UCCode"]);}
            set { entityCus["UCCode"] = value; }
        }

        public string YTOShortAddress
        {
            get { return DataConvert.ToString(entityCus["YTOShortAddress"]); }
            set { entityCus["YTOShortAddress"] = value; }
        }

        public string ZJSShortAddress
        {
            get { return DataConvert.ToString(entityCus["ZJSShortAddress"]); }
            set { entityCus["ZJSShortAddress"] = value; }
        }

        /// <summary>
        /// 仓储|ZTO|分拨简码的配送路线（类似申通,4-1-7）及YTO发货物流地的4位数字，快捷推送打印结构中需要
        /// </summary>
        public string ShortAddress
        {
            // "shortAddress" is separate from the "YTOShortAddress" and "ZJSShortAddress" keys.
            get { return DataConvert.ToString(entityCus["shortAddress"]); }
            set { entityCus["shortAddress"] = value; }
        }

        /// <summary>
        /// KC分拣序列号。对应的checkincode为：kcsalecheckincode
        /// </summary>
        public string KcSaleCheckInCode
        {
            // "kcSaleCheckInCode" is a different key from KcSaleCheckCode's "kcSaleCheckCode".
            get { return DataConvert.ToString(entityCus["kcSaleCheckInCode"]); }
            set { entityCus["kcSaleCheckInCode"] = value; }
        }

        /// <summary>
        /// ZTO中转单显示的网点名称
        /// </summary>
        public string ZTOSiteName
        {
            get { return DataConvert.ToString(entityCus["ZTOSiteName"]); }
            set { entityCus["ZTOSiteName"] = value; }
        }

        /// <summary>
        /// 若使用裕同快递，打印时需要新增”网点”字段(京东配送中-显示网点,新增于20140930)
        /// </summary>
        public string JoinProvince
        {
            get { return DataConvert.ToString(entityCus["joinProvince"]); }
            set { entityCus["joinProvince"] = value; }
        }

        /// <summary>
        /// 若使用裕同快递，打印时需要新增”网点”字段(京东配送中-显示网点,新增于20140930)
        /// </summary>
        public string JoinCity
        {
            get { return DataConvert.ToString(entityCus["joinCity"]); }
            set { entityCus["joinCity"] = value; }
        }

        /// <summary>
        /// 若使用裕同快递，打印时需要新增”网点”字段(京东配送中-显示网点,新增于20140930)
        /// </summary>
        public string JoinArea
        {
            get { return DataConvert.ToString(entityCus["joinArea"]); }
            set { entityCus["joinArea"] = value; }
        }

        /// <summary>
        /// 若使用裕同快递，打印时需要新增”网点”字段(京东配送中-显示网点,新增于20140930)
        /// </summary>
        public string JoinDetailAddress
        {
            get { return DataConvert.ToString(entityCus["joinDetailAddress"]); }
            set { entityCus["joinDetailAddress"] = value; }
        }

        //===================物流跨境打印处理===================

        /// <summary>
        /// 【菜鸟跨境打印配置】
        /// </summary>
        public string PrintConfig
        {
            get { return DataConvert.ToString(entityCus["printConfig"]); }
            set { entityCus["printConfig"] = value; }
        }

        /// <summary>
        /// 【菜鸟跨境打印配置】
        /// </summary>
        public string ShippingBranchCode
        {
            get { return DataConvert.ToString(entityCus["shippingBranchCode"]); }
            set { entityCus["shippingBranchCode"] = value; }
        }

        /// <summary>
        /// 【菜鸟跨境打印配置】
        /// </summary>
        public string ShippingBranchName
        {
            get { return DataConvert.ToString(entityCus["shippingBranchName"]); }
            set { entityCus["shippingBranchName"] = value; }
        }

        /// <summary>
        /// 【菜鸟跨境打印配置】
        /// </summary>
        public int CN_ShopID
        {
            // The key has no underscore: "CNShopID".
            get { return DataConvert.ToInt(entityCus["CNShopID"]); }
            set { entityCus["CNShopID"] = value; }
        }

        /// <summary>
        /// 【菜鸟跨境打印配置】
        /// </summary>
        public bool CN_IsFenxiao
        {
            // The key is "CNIsFenxiao". The value is read back as a bool.
            get { return DataConvert.ToBoolean(entityCus["CNIsFenxiao"]); }
            set { entityCus["CNIsFenxiao"] = value; }
        }

        /// <summary>
        /// 【菜鸟跨境打印配置】
        /// </summary>
        public bool CN_IsJoin
        {
            // The key is "CNIsJoin".
            get { return DataConvert.ToBoolean(entityCus["CNIsJoin"]); }
            set { entityCus["CNIsJoin"] = value; }
        }

        /// <summary>
        /// 【菜鸟跨境打印配置】
        /// </summary>
        public bool IsCaiNiaoPrint
        {
            // The key keeps its capitals, "IsCaiNiaoPrint".
            get { return DataConvert.ToBoolean(entityCus["IsCaiNiaoPrint"]); }
            set { entityCus["IsCaiNiaoPrint"] = value; }
        }

        public string OrderCodes
        {
            // This is a single string under "orderCodes", not a list.
            get { return DataConvert.ToString(entityCus["orderCodes"]); }
            set { entityCus["orderCodes"] = value; }
        }

        public string KcSaleCheckCode
        {
            // "kcSaleCheckCode" is a different key from KcSaleCheckInCode's "kcSaleCheckInCode".
            get { return DataConvert.ToString(entityCus["kcSaleCheckCode"]); }
            set { entityCus["kcSaleCheckCode"] = value; }
        }

        /// <summary>
        /// 验证物流面单信息错误信息
        /// </summary>
        public string ErrorMsg
        {
            get { return DataConvert.ToString(entityCus["errorMsg"]); }
            set { entityCus["errorMsg"] = value; }
        }

        /// <summary>
        /// 物流编码
        /// </summary>
        public string ShippingCode
        {
            get { return DataConvert.ToString(entityCus["shippingCode"]); }
            set { entityCus["shippingCode"] = value; }
        }

        /// <summary>
        /// 服务类型
        /// </summary>
        public string ShippingService
        {
            get { return DataConvert.ToString(entityCus["shippingService"]); }
            set { entityCus["shippingService"] = value; }
        }


        /// <summary>
        /// 物流标题
        /// </summary>
        public string ShippingTitle
        {
            get { return DataConvert.ToString(entityCus["shippingTitle"]); }
            set { entityCus["shippingTitle"] = value; }
        }

        /// <summary>
        /// 包裹数量
        /// </summary>
        public int PackageNum
        {
            // "packageNum" is separate from JDPackgeNum's "jdpackageNum", which holds a string.
            get { return DataConvert.ToInt(entityCus["packageNum"]); }
            set { entityCus["packageNum"] = value; }
        }

        /// <summary>
        /// 京东物流点
        /// </summary>
        public string JdLogisticsNo
        {
            get { return DataConvert.ToString(entityCus["jdLogisticsNo"]); }
            set { entityCus["jdLogisticsNo"] = value; }
        }

        /// <summary>
        /// 发货仓库收件人地址道路
        /// </summary>
        public string Road
        {
            // The value is stored under "roadName".
            get { return DataConvert.ToString(entityCus["roadName"]); }
            set { entityCus["roadName"] = value; }
        }

        public string originalCrossCodeAndTabletrolleyCode
        {
            // The property name differs from its key. The value lives under "startNum", so a table
            // column must use that name.
            get { return DataConvert.ToString(entityCus["startNum"]); }
            set { entityCus["startNum"] = value; }
        }

        public string destinationCrossCodeAndTabletrolleyCode
        {
            // The value is stored under "endNum", not under the property name.
            get { return DataConvert.ToString(entityCus["endNum"]); }
            set { entityCus["endNum"] = value; }
        }


        /// <summary>
        /// 京东承诺类型[0:无承诺，1.当日达，2.次日达，3.隔日达，其他的暂时默认为无承诺，后续再加] 
        /// </summary>
        public int JDPromiseType
        {
            get { return DataConvert.ToInt(entityCus["jdpromisetype"]); }
            // The value is kept as an int under "jdpromisetype".
            set { entityCus["jdpromisetype"] = value; }
        }

        /// <summary>
        /// 京东交通运输方式:0.陆运,1.航空,2空陆联运，缺失则为null  【如果是航空，则是空运】
        /// </summary>
        public int JDTransType
        {
            get { return DataConvert.ToInt(entityCus["jdtranstype"]); }
            // The value is kept as an int under "jdtranstype".
            set { entityCus["jdtranstype"] = value; }
        }

        /// <summary>
        /// 配送站点名称
        /// </summary>
        public string SiteName
        {
            get { return DataConvert.ToString(entityCus["sitename"]); }
            set { entityCus["sitename"] = value; }
        }

        /// <summary>
        /// 物流运单号个数，为方便扩展，解析为String类型
        /// </summary>
        public string JDPackgeNum
        {
            // The key is "jdpackageNum", which is spelled differently from the property name.
            get { return DataConvert.ToString(entityCus["jdpackageNum"]); }
            set { entityCus["jdpackageNum"] = value; }
        }


        /// <summary>
        /// 天猫配送点
        /// </summary>
        public int TmallDelivery
        {
            get { return DataConvert.ToInt(entityCus["tmallDelivery"]); }
            set { entityCus["tmallDelivery"] = value; }
        }

        /// <summary>
        /// 京东三方定时达
        /// </summary>
        public int ThreePLTiming
        {
            get { return DataConvert.ToInt(entityCus["threePLTiming"]); }
            set { entityCus["threePLTiming"] = value; }
        }

        //50030咚咚业务字段
        public string CnService
        {
            get { return DataConvert.ToString(entityCus["cnService"]); }
            set { entityCus["cnService"] = value; }
        }

        public string OsDate
        {
            get { return DataConvert.ToString(entityCus["osDate"]); }
            set { entityCus["osDate"] = value; }
        }

        public string EsDate
        {
            get { return DataConvert.ToString(entityCus["esDate"]); }
            set { entityCus["esDate"] = value; }
        }

        public string OsRange
        {
            get { return DataConvert.ToString(entityCus["osRange"]); }
            set { entityCus["osRange"] = value; }
        }

        public string EsRange
        {
            get { return DataConvert.ToString(entityCus["esRange"]); }
            set { entityCus["esRange"] = value; }
        }

        public string CutoffMinutes
        {
            get { return DataConvert.ToString(entityCus["cutoffMinutes"]); }
            set { entityCus["cutoffMinutes"] = value; }
        }

        public string EsTime
        {
            get { return DataConvert.ToString(entityCus["esTime"]); }
            set { entityCus["esTime"] = value; }
        }
        public string PlDeliveryTime
        {
            get { return DataConvert.ToString(entityCus["plDeliveryTime"]); }
            set { entityCus["plDeliveryTime"] = value; }
        }
        public string PlCollectTime
        {
            get { return DataConvert.ToString(entityCus["plCollectTime"]); }
            set { entityCus["plCollectTime"] = value; }
        }
        public string PlSendTime
        {
            get { return DataConvert.ToString(entityCus["plSendTime"]); }
            set { entityCus["plSendTime"] = value; }
        }
        public string PlSignTime
        {
            get { return DataConvert.ToString(entityCus["plSignTime"]); }
            set { entityCus["plSignTime"] = value; }
        }
        public string DeliveryCps
        {
            // "deliveryCps" is separate from Delivery_cps's "delivery_cps".
            get { return DataConvert.ToString(entityCus["deliveryCps"]); }
            set { entityCus["deliveryCps"] = value; }
        }
        public string StoreCode
        {
            // "storeCode" is separate from Store_code's "store_code".
            get { return DataConvert.ToString(entityCus["storeCode"]); }
            set { entityCus["storeCode"] = value; }
        }

        public string GatherLastCenter
        {
            get { return DataConvert.ToString(entityCus["gatherLastCenter"]); }
            set { entityCus["gatherLastCenter"] = value; }
        }
        public string GatherStation
        {
            get { return DataConvert.ToString(entityCus["gatherStation"]); }
            set { entityCus["gatherStation"] = value; }
        }
        public string TimingPromise
        {
            get { return DataConvert.ToString(entityCus["timingPromise"]); }
            set { entityCus["timingPromise"] = value; }
        }
        public string PromiseService
        {
            get { return DataConvert.ToString(entityCus["promiseService"]); }
            set { entityCus["promiseService"] = value; }
        }
        public string DispatchTime
        {
            get { return DataConvert.ToString(entityCus["dispatchTime"]); }
            set { entityCus["dispatchTime"] = value; }
        }
        public string EncryptedData
        {
            // The key is all lower case, "encrypteddata".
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
        public string OAID
        {
            // The key is upper case, "OAID".
            get { return DataConvert.ToString(entityCus["OAID"]); }
            set { entityCus["OAID"] = value; }
        }
        public bool IsDecrypt
        {
            // The key is "IsDecrypt". The value is read back as a bool.
            get { return DataConvert.ToBoolean(entityCus["IsDecrypt"]); }
            set { entityCus["IsDecrypt"] = value; }
        }

		/// <summary>
		/// 克隆一个对象
		/// </summary>
		/// <returns></returns>
		public Bill_order Clone()
		{
			Bill_order entity = new Bill_order();
			// The store built by the constructor is thrown away and replaced with a clone of this
			// order's store. From then on, every property of the copy reads and writes through
			// that cloned store, not through this instance's store object.
			entity.entityCus = this.entityCus.Clone();
			return entity;
		}


		/// <summary>
		/// 连接列表里面的值 , 分隔符","
		/// </summary>
		public static string ConnectValuesWithChar(System.Collections.Generic.IList<Bill_order> list, string fieldName
					, WrapCharType wrapCharType, bool trim)
		{
			// Same as the overload below, with ',' as the separator.
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}

		/// <summary>
		/// 连接列表里面的值
		/// </summary>
		public static string ConnectValuesWithChar(System.Collections.Generic.IList<Bill_order> list, string fieldName
					, char connectChar, WrapCharType wrapCharType, bool trim)
		{
			// A null or empty list gives null, not an empty string, so callers must check for null
			// before using the result.
			if (list == null || list.Count <= 0) return null;
			// Only the underlying stores are handed to the join helper. The field is therefore
			// looked up by its column key, such as "ordercode", not by the property name.
			System.Collections.Generic.IList<EntityCustom> l = new System.Collections.Generic.List<EntityCustom>();
			for (int i = 0; i < list.Count; i++)
			{
				// The stores are added in list order, so joined values come out in the same order
				// as the orders.
				l.Add(list[i].EntityCustom);
			}
			// Joining, wrapping and trimming are all done by ValuesConnectUtil on the collected
			// stores.
			return ValuesConnectUtil.ConnectValuesWithChar(l, fieldName, connectChar, wrapCharType, trim);
		}

		/// <summary>
		/// 把DataTable里面的数据转化为entityCustom的entityList
		/// </summary>
		public static System.Collections.Generic.IList<Bill_order> TransDataTableToEntityList(System.Data.DataTable dt)
		{
			System.Collections.Generic.IList<Bill_order> l = new System.Collections.Generic.List<Bill_order>();
			Bill_order item;
			// There is one entity per row, in row order. A table with no rows gives an empty list,
			// not null.
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				// A fresh entity is made for each row, so rows never share a store.
				item = new Bill_order();
                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    // Each column name becomes a key unchanged. A property only sees the value if
                    // the column name matches the key that property reads. For example, Road reads
                    // "roadName" and CN_ShopID reads "CNShopID".
                    item.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
				l.Add(item);
			}
			return l;
		}
    }
}
