/*
 * Maps one row of order data onto typed properties. Each Bill_orders instance owns a single
 * EntityCustom store, created in the constructor with the string "bill_order". Every stored
 * property's getter reads one string key from that store and converts it through the DataConvert
 * method for the property's type, and its setter writes the typed value back under the same key.
 * CAID and AsdpBizType_Ads store nothing of their own and are rebuilt from other keys on each
 * read. The store is the only state, so the EntityCustom accessor, the properties, Clone and the
 * static helpers all see the same values. TransDataTableToEntityList fills one new instance per
 * DataTable row, and ConnectValuesWithChar gathers the stores of a list of instances and hands
 * them to ValuesConnectUtil to join one field's values.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;

namespace Jalrero.OrderCommon.Common.DbEntity
{
    /// <summary>
    /// Derives from BaseEntity and supplies its EntityCustom member from the single private field.
    /// Because no other field exists, copying or comparing two orders comes down to what their
    /// stores hold, and two instances share values only if they reference the same EntityCustom
    /// object.
    /// </summary>
    public class Bill_orders : BaseEntity
    {
        /// <summary>
        /// Holds every value of the order; it starts as null and is assigned in the constructor
        /// body. EntityCustom must be a reference type, since a non-nullable struct could not be
        /// initialised with null. Being private to the class, it can still be reassigned on another
        /// instance, which Clone relies on.
        /// </summary>
        private EntityCustom entityCus = null;
        /// <summary>
        /// Each constructed order gets a fresh, separate store, so two orders created here never
        /// share values until one of them is changed through Clone or through the store returned by
        /// EntityCustom.
        /// </summary>
        public Bill_orders()
        {
            // The string "bill_order" is only handed to the EntityCustom constructor; nothing else
            // in this class reads it back or uses it as a key.
            entityCus = new EntityCustom("bill_order");
        }


        /// <summary>
        /// Overrides the BaseEntity member and returns the live store itself rather than a wrapper.
        /// Writes made through the returned object are therefore visible through every property
        /// below, and both static helpers use this accessor to reach or fill the stores of other
        /// instances.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            // Returns whatever the constructor or Clone last assigned; there is no lazy creation,
            // so the result is the same object on every call for a given instance.
            get { return entityCus; }
        }


        /// <summary>
        /// 自增主键
        /// </summary>
        public int Id
        {
            // Every stored property follows this pattern: the getter looks up its key through the
            // store's indexer and converts the result with the DataConvert method for the
            // property's type, and the setter writes the typed value under the same key. For
            // example, setting Id to 42 puts 42 under "id", and the next read passes it back
            // through DataConvert.ToInt.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        public String Productname
        {
            // String properties go through DataConvert.ToString, so what a caller receives for a
            // key that was never set, or that holds DBNull from a loaded row, is decided by that
            // converter and not by this class.
            get { return DataConvert.ToString(entityCus["productname"]); }
            set { entityCus["productname"] = value; }
        }

        /// <summary>
        /// 商品数量
        /// </summary>
        public int Nums
        {
            // Nums, ItemNums and SplitNums each use their own key ("nums", "itemNums",
            // "splitnums"), so changing one count never updates the others; callers that need them
            // in step must set each one.
            get { return DataConvert.ToInt(entityCus["nums"]); }
            set { entityCus["nums"] = value; }
        }

        /// <summary>
        /// 外部订单号
        /// </summary>
        public String Outercode
        {
            // Outercode, Ordercode, OrderCodes and TBOrderCode are four separate keys
            // ("outercode", "ordercode", "orderCodes", "TBOrderCode"); writing an order number
            // into one leaves the other three as they were.
            get { return DataConvert.ToString(entityCus["outercode"]); }
            set { entityCus["outercode"] = value; }
        }

        /// <summary>
        /// 0导入，1手工，4建议单，10补发原单，11searchOrder，12线下订单，13换货订单，7导入同步pidnumPath,14补发发件人
        /// </summary>
        public int Billtype
        {
            // Held as a plain int; the setter accepts any value, and the codes listed in the
            // summary are not checked against anything here, so an unlisted number is stored and
            // read back unchanged.
            get { return DataConvert.ToInt(entityCus["billtype"]); }
            set { entityCus["billtype"] = value; }
        }

        /// <summary>
        /// 所属商铺ID
        /// </summary>
        public int Shopid
        {
            // Shopid and PrintedShopId are independent keys ("shopid" and "printedShopId");
            // setting the owning shop does not set the printing shop, and nothing in this class
            // copies one to the other.
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        /// <summary>
        /// 打印店铺
        /// </summary>
        public int PrintedShopId
        {
            // The key is camel-cased ("printedShopId") while most older keys in this class are all
            // lower case, so a search for the key must use this exact spelling.
            get { return DataConvert.ToInt(entityCus["printedShopId"]); }
            set { entityCus["printedShopId"] = value; }
        }

        /// <summary>
        /// 系统订单编号
        /// </summary>
        public String Ordercode
        {
            get { return DataConvert.ToString(entityCus["ordercode"]); }
            set { entityCus["ordercode"] = value; }
        }

        /// <summary>
        /// 淘宝分销订单Id
        /// </summary>
        public long FenxiaoId
        {
            // The only long-typed property, read through DataConvert.ToLong, so identifiers beyond
            // the int range survive a set and get here, which the int properties would not allow.
            get { return DataConvert.ToLong(entityCus["fenxiaoid"]); }
            set { entityCus["fenxiaoid"] = value; }
        }

        /// <summary>
        /// 订单状态(0:等待付款，1:等待买家付款,10：等待卖家发货，20：买家已付款，30：等待确认收货，40：等待评价，50：已经完成，60：已经结束，70：待等失效，80：已退款）
        /// </summary>
        public int State
        {
            // Like Billtype, the state codes listed in the summary are not validated or mapped;
            // any int written here is stored as given and returned through DataConvert.ToInt.
            get { return DataConvert.ToInt(entityCus["state"]); }
            set { entityCus["state"] = value; }
        }

        /// <summary>
        /// 交易成功时间(更新交易状态为成功的同时更新)
        /// </summary>
        public DateTime Tradetime
        {
            // DateTime properties are non-nullable, so an absent value cannot come back as null; a
            // caller sees whatever DataConvert.ToDateTime produces for it and must test for that
            // value instead of null.
            get { return DataConvert.ToDateTime(entityCus["tradetime"]); }
            set { entityCus["tradetime"] = value; }
        }

        /// <summary>
        /// 买家账号(淘宝，拍拍，京东)
        /// </summary>
        public String Buyeraccount
        {
            get { return DataConvert.ToString(entityCus["buyeraccount"]); }
            set { entityCus["buyeraccount"] = value; }
        }

        /// <summary>
        /// 买家昵称
        /// </summary>
        public String Buyernick
        {
            get { return DataConvert.ToString(entityCus["buyernick"]); }
            set { entityCus["buyernick"] = value; }
        }

        /// <summary>
        /// 买家收件人姓名
        /// </summary>
        public String Buyername
        {
            // Buyername and Receivername are separate keys ("buyername" and "receivername");
            // filling one does not fill the other, and nothing here falls back from one to the
            // other.
            get { return DataConvert.ToString(entityCus["buyername"]); }
            set { entityCus["buyername"] = value; }
        }

        /// <summary>
        /// 买家收件地址
        /// </summary>
        public String Buyeraddress
        {
            // Buyeraddress is its own key and is not assembled from Receiverdistrict and
            // Receiverstreetaddress; the address parts below are stored independently of it.
            get { return DataConvert.ToString(entityCus["buyeraddress"]); }
            set { entityCus["buyeraddress"] = value; }
        }

        /// <summary>
        /// 买家固定电话
        /// </summary>
        public String Buyerphone
        {
            get { return DataConvert.ToString(entityCus["buyerphone"]); }
            set { entityCus["buyerphone"] = value; }
        }

        /// <summary>
        /// 买家email
        /// </summary>
        public String Buyeremail
        {
            get { return DataConvert.ToString(entityCus["buyeremail"]); }
            set { entityCus["buyeremail"] = value; }
        }

        /// <summary>
        /// 买家在线阿里旺旺类型
        /// </summary>
        public int Buyerimtype
        {
            get { return DataConvert.ToInt(entityCus["buyerimtype"]); }
            set { entityCus["buyerimtype"] = value; }
        }

        /// <summary>
        /// 阿里旺旺账号
        /// </summary>
        public String Buyerimaccount
        {
            get { return DataConvert.ToString(entityCus["buyerimaccount"]); }
            set { entityCus["buyerimaccount"] = value; }
        }

        /// <summary>
        /// 买家留言
        /// </summary>
        public String Buyermessage
        {
            get { return DataConvert.ToString(entityCus["buyermessage"]); }
            set { entityCus["buyermessage"] = value; }
        }

        /// <summary>
        /// 配送方式(1 自己联系, 2 货到付款, 3 邮局同城特快专递, 4 快递送货)
        /// </summary>
        public int Shippingtype
        {
            get { return DataConvert.ToInt(entityCus["shippingtype"]); }
            set { entityCus["shippingtype"] = value; }
        }

        /// <summary>
        /// 邮费(运费)
        /// </summary>
        public decimal Postfee
        {
            // Decimal properties go through DataConvert.ToDecimal and the setter keeps the decimal
            // as given, so no rounding or scaling happens inside this class.
            get { return DataConvert.ToDecimal(entityCus["postfee"]); }
            set { entityCus["postfee"] = value; }
        }

        /// <summary>
        /// 总费用 = 商品金额+邮费-手工调整
        /// </summary>
        public decimal Totalfee
        {
            // The formula in the summary is not evaluated here: Totalfee is stored and read
            // exactly as set. After changing Postfee, a caller must also set Totalfee, or the two
            // stay out of step.
            get { return DataConvert.ToDecimal(entityCus["totalfee"]); }
            set { entityCus["totalfee"] = value; }
        }

        /// <summary>
        /// 实付金额。交易价格＋邮费（店小二本身格式是：总费用）
        /// </summary>
        public decimal Payment
        {
            // Payment is another independent key; setting Totalfee or Postfee does not change it,
            // and no getter derives one amount from the others.
            get { return DataConvert.ToDecimal(entityCus["payment"]); }
            set { entityCus["payment"] = value; }
        }

        /// <summary>
        /// 付款账户类型
        /// </summary>
        public String Payacounttype
        {
            get { return DataConvert.ToString(entityCus["payacounttype"]); }
            set { entityCus["payacounttype"] = value; }
        }

        /// <summary>
        /// 付款账号
        /// </summary>
        public String Payacount
        {
            get { return DataConvert.ToString(entityCus["payacount"]); }
            set { entityCus["payacount"] = value; }
        }

        /// <summary>
        /// 支付宝交易号
        /// </summary>
        public String Tradecode
        {
            get { return DataConvert.ToString(entityCus["tradecode"]); }
            set { entityCus["tradecode"] = value; }
        }

        /// <summary>
        /// 订单付款日
        /// </summary>
        public DateTime Paytime
        {
            // Paytime, Tradetime, Deliverytime, Receipttime and Refundtime are all separate keys;
            // the class never fills one time from another or orders them in any way.
            get { return DataConvert.ToDateTime(entityCus["paytime"]); }
            set { entityCus["paytime"] = value; }
        }

        /// <summary>
        /// 收件人姓名
        /// </summary>
        public String Receivername
        {
            get { return DataConvert.ToString(entityCus["receivername"]); }
            set { entityCus["receivername"] = value; }
        }

        /// <summary>
        /// 地区（省份市区）
        /// </summary>
        public String Receiverdistrict
        {
            // Receiverdistrict ("receiverdistrict") and PddReceiverDistrict
            // ("pddReceiverDistrict") are kept apart, so a parsed value written to the second
            // leaves the first untouched, and vice versa.
            get { return DataConvert.ToString(entityCus["receiverdistrict"]); }
            set { entityCus["receiverdistrict"] = value; }
        }

        /// <summary>
        /// 拼多多订单的Address字段解析之后的RECEIVERDISTRICT
        /// </summary>
        public String PddReceiverDistrict
        {
            get { return DataConvert.ToString(entityCus["pddReceiverDistrict"]); }
            set { entityCus["pddReceiverDistrict"] = value; }
        }

        /// <summary>
        /// 地区相关Id
        /// </summary>
        public int Receiverdistrictid
        {
            // Receiverdistrictid and PddReceiverdistrictid use the keys "receiverdistrictid" and
            // "pddreceiverdistrictid"; both are int and neither is derived from the other.
            get { return DataConvert.ToInt(entityCus["receiverdistrictid"]); }
            set { entityCus["receiverdistrictid"] = value; }
        }

        /// <summary>
        /// 街道地址
        /// </summary>
        public String Receiverstreetaddress
        {
            // Receiverstreetaddress and PddReceiverStreetAddress are stored under different keys,
            // mirroring the district pair above, so either can be set without disturbing the
            // other.
            get { return DataConvert.ToString(entityCus["receiverstreetaddress"]); }
            set { entityCus["receiverstreetaddress"] = value; }
        }

        /// <summary>
        /// 拼多多订单的Address字段解析之后的Receiverstreetaddress
        /// </summary>
        public String PddReceiverStreetAddress
        {
            get { return DataConvert.ToString(entityCus["pddReceiverStreetAddress"]); }
            set { entityCus["pddReceiverStreetAddress"] = value; }
        }

        /// <summary>
        /// 收件邮编
        /// </summary>
        public String Receiverzip
        {
            get { return DataConvert.ToString(entityCus["receiverzip"]); }
            set { entityCus["receiverzip"] = value; }
        }

        /// <summary>
        /// 固定电话
        /// </summary>
        public String Receiverphone
        {
            get { return DataConvert.ToString(entityCus["receiverphone"]); }
            set { entityCus["receiverphone"] = value; }
        }

        /// <summary>
        /// 移动电话
        /// </summary>
        public String Receivermobile
        {
            get { return DataConvert.ToString(entityCus["receivermobile"]); }
            set { entityCus["receivermobile"] = value; }
        }

        /// <summary>
        /// 揽件网点编码
        /// </summary>
        public String PackageCenterCode
        {
            get { return DataConvert.ToString(entityCus["packageCenterCode"]); }
            set { entityCus["packageCenterCode"] = value; }
        }

        /// <summary>
        /// 揽件网点名称
        /// </summary>
        public String PackageCenterName
        {
            get { return DataConvert.ToString(entityCus["packageCenterName"]); }
            set { entityCus["packageCenterName"] = value; }
        }

        /// <summary>
        /// 物流类型（EMS，ems，express，快递，free，平邮，10 电子交易凭证，POST无忧物流，FBA，zxhj中信好家，fenxiao，fenxiao分销，fenxiaoshangjia分销商家配送,XIANXIA线下）
        /// </summary>
        public int Logisticstype
        {
            // Typed int, so whatever sits under "logisticstype" is handled as an integer code; the
            // setter accepts any int and nothing here maps codes to the names in the summary.
            get { return DataConvert.ToInt(entityCus["logisticstype"]); }
            set { entityCus["logisticstype"] = value; }
        }

        /// <summary>
        /// 物流公司名称(可以为空，搜索订单时候，物流公司将为null)
        /// </summary>
        public String Logisticscompany
        {
            get { return DataConvert.ToString(entityCus["logisticscompany"]); }
            set { entityCus["logisticscompany"] = value; }
        }

        /// <summary>
        /// 物流公司的ID
        /// </summary>
        public int Logisticscompanyid
        {
            // Logisticscompanyid and Logisticscompany are independent keys, and the class never
            // looks up one from the other.
            get { return DataConvert.ToInt(entityCus["logisticscompanyid"]); }
            set { entityCus["logisticscompanyid"] = value; }
        }

        /// <summary>
        /// 送达时效
        /// </summary>
        public int ArriveDays
        {
            get { return DataConvert.ToInt(entityCus["arrivedays"]); }
            set { entityCus["arrivedays"] = value; }
        }

        /// <summary>
        /// 物流编号
        /// </summary>
        public String Logisticsno
        {
            // Logisticsno, ZDLogisticsno and JdLogisticsNo are three separate keys ("logisticsno",
            // "zdlogisticsno", "jdLogisticsNo"); writing a tracking number into one does not copy
            // it into the others.
            get { return DataConvert.ToString(entityCus["logisticsno"]); }
            set { entityCus["logisticsno"] = value; }
        }

        /// <summary>
        /// 自动生成的物流编号
        /// </summary>
        public String ZDLogisticsno
        {
            get { return DataConvert.ToString(entityCus["zdlogisticsno"]); }
            set { entityCus["zdlogisticsno"] = value; }
        }

        /// <summary>
        /// 派送地址
        /// </summary>
        public String Deliveryaddress
        {
            get { return DataConvert.ToString(entityCus["deliveryaddress"]); }
            set { entityCus["deliveryaddress"] = value; }
        }

        /// <summary>
        /// 派送地址ID
        /// </summary>
        public int Deliveryaddressid
        {
            get { return DataConvert.ToInt(entityCus["deliveryaddressid"]); }
            set { entityCus["deliveryaddressid"] = value; }
        }

        /// <summary>
        /// 物流揽件地址
        /// </summary>
        public String Logisticspickupaddress
        {
            get { return DataConvert.ToString(entityCus["logisticspickupaddress"]); }
            set { entityCus["logisticspickupaddress"] = value; }
        }

        /// <summary>
        /// 物流揽件地址ID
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
            // Uses the key "deliverytime"; DeliveryTime further down uses "deliveryTime", so the
            // property name a caller picks decides which of the two spellings is read or written.
            get { return DataConvert.ToDateTime(entityCus["deliverytime"]); }
            set { entityCus["deliverytime"] = value; }
        }

        /// <summary>
        /// 预计物流到达日期
        /// </summary>
        public DateTime Expectedarrivetime
        {
            get { return DataConvert.ToDateTime(entityCus["expectedarrivetime"]); }
            set { entityCus["expectedarrivetime"] = value; }
        }

        /// <summary>
        /// 确认收货时间
        /// </summary>
        public DateTime Receipttime
        {
            get { return DataConvert.ToDateTime(entityCus["receipttime"]); }
            set { entityCus["receipttime"] = value; }
        }

        /// <summary>
        /// 评价状态(0未评价，1已评价)
        /// </summary>
        public int Appraisestate
        {
            // Appraisestate and Complainstate are plain ints under their own keys; the 0/1
            // meanings in the summaries are not enforced, so any int round-trips.
            get { return DataConvert.ToInt(entityCus["appraisestate"]); }
            set { entityCus["appraisestate"] = value; }
        }

        /// <summary>
        /// 投诉状态(0 没有投诉，1 有投诉)
        /// </summary>
        public int Complainstate
        {
            get { return DataConvert.ToInt(entityCus["complainstate"]); }
            set { entityCus["complainstate"] = value; }
        }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// 订单备注旗帜(0无，1-5红、黄、蓝、绿、紫)
        /// </summary>
        public int Orderremarkflag
        {
            // Flag values 0 to 5 are not range-checked; writing 6 or -1 stores that number and
            // reads it back through DataConvert.ToInt.
            get { return DataConvert.ToInt(entityCus["orderremarkflag"]); }
            set { entityCus["orderremarkflag"] = value; }
        }

        /// <summary>
        /// 订单备注
        /// </summary>
        public String Orderremark
        {
            get { return DataConvert.ToString(entityCus["orderremark"]); }
            set { entityCus["orderremark"] = value; }
        }

        /// <summary>
        /// 删除标志(0正常，1删除, 2回收站)
        /// </summary>
        public int Isdelete
        {
            // The 0, 1 and 2 states share one int key; moving an order to the recycle bin and
            // deleting it are both just different values written here.
            get { return DataConvert.ToInt(entityCus["isdelete"]); }
            set { entityCus["isdelete"] = value; }
        }

        /// <summary>
        /// 淘宝订单Url
        /// </summary>
        public String Detailurl
        {
            get { return DataConvert.ToString(entityCus["detailurl"]); }
            set { entityCus["detailurl"] = value; }
        }

        /// <summary>
        /// 用户订单留痕（买家）
        /// </summary>
        public String Buyercustom1
        {
            get { return DataConvert.ToString(entityCus["buyercustom1"]); }
            set { entityCus["buyercustom1"] = value; }
        }

        /// <summary>
        /// 用户订单留痕（买家）
        /// </summary>
        public String Buyercustom2
        {
            get { return DataConvert.ToString(entityCus["buyercustom2"]); }
            set { entityCus["buyercustom2"] = value; }
        }

        /// <summary>
        /// 用户订单留痕（买家）
        /// </summary>
        public String Buyercustom3
        {
            get { return DataConvert.ToString(entityCus["buyercustom3"]); }
            set { entityCus["buyercustom3"] = value; }
        }

        /// <summary>
        /// 拍拍卖家自定义字段（订单备注）
        /// </summary>
        public String Salercustom1
        {
            get { return DataConvert.ToString(entityCus["salercustom1"]); }
            set { entityCus["salercustom1"] = value; }
        }

        /// <summary>
        /// 卖家自定义字段
        /// </summary>
        public String Salercustom2
        {
            get { return DataConvert.ToString(entityCus["salercustom2"]); }
            set { entityCus["salercustom2"] = value; }
        }

        /// <summary>
        /// 卖家自定义字段
        /// </summary>
        public String Salercustom3
        {
            get { return DataConvert.ToString(entityCus["salercustom3"]); }
            set { entityCus["salercustom3"] = value; }
        }

        /// <summary>
        /// 配送单是否已打印(0未打印，1已打印)
        /// </summary>
        public int Isdeliveryprinted
        {
            // Isdeliveryprinted, Islogisticsprinted and IsBillOfLoadingPrinted are three separate
            // int flags under their own keys; marking one printed leaves the others as they were.
            get { return DataConvert.ToInt(entityCus["isdeliveryprinted"]); }
            set { entityCus["isdeliveryprinted"] = value; }
        }

        /// <summary>
        /// 卖家公司名称
        /// </summary>
        public String Sellercompany
        {
            get { return DataConvert.ToString(entityCus["sellercompany"]); }
            set { entityCus["sellercompany"] = value; }
        }

        /// <summary>
        /// 配送单打印批次号，YYYYMMdd-1,YYYYMMdd-2
        /// </summary>
        public String Deliveryprintno
        {
            get { return DataConvert.ToString(entityCus["deliveryprintno"]); }
            set { entityCus["deliveryprintno"] = value; }
        }

        /// <summary>
        /// 保价费用
        /// </summary>
        public decimal Servicepayment
        {
            // Servicepayment ("servicepayment") and InsuredAmount ("insuredAmount") are separate
            // decimal keys, so a value set through one is not seen through the other.
            get { return DataConvert.ToDecimal(entityCus["servicepayment"]); }
            set { entityCus["servicepayment"] = value; }
        }

        /// <summary>
        /// 卖家实际收取的运费
        /// </summary>
        public decimal Discountfee
        {
            get { return DataConvert.ToDecimal(entityCus["discountfee"]); }
            set { entityCus["discountfee"] = value; }
        }

        /// <summary>
        /// 发票抬头
        /// </summary>
        public String Invoicename
        {
            get { return DataConvert.ToString(entityCus["invoicename"]); }
            set { entityCus["invoicename"] = value; }
        }

        /// <summary>
        /// 物流运单是否已打印(0未打印，1已打印)
        /// </summary>
        public int Islogisticsprinted
        {
            get { return DataConvert.ToInt(entityCus["islogisticsprinted"]); }
            set { entityCus["islogisticsprinted"] = value; }
        }

        /// <summary>
        /// 物流运单打印时间
        /// </summary>
        public DateTime Logisticsprinttime
        {
            // Logisticsprinttime and Deliveryprinttime are separate keys, and setting a print flag
            // does not stamp either time; callers must write the time themselves.
            get { return DataConvert.ToDateTime(entityCus["logisticsprinttime"]); }
            set { entityCus["logisticsprinttime"] = value; }
        }

        /// <summary>
        /// 配送单打印时间
        /// </summary>
        public DateTime Deliveryprinttime
        {
            get { return DataConvert.ToDateTime(entityCus["deliveryprinttime"]); }
            set { entityCus["deliveryprinttime"] = value; }
        }

        /// <summary>
        /// 发票要求
        /// </summary>
        public String Invoicerequirement
        {
            get { return DataConvert.ToString(entityCus["invoicerequirement"]); }
            set { entityCus["invoicerequirement"] = value; }
        }

        /// <summary>
        /// 买家在发票要求里选择的发票类型(比如：增值税发票)
        /// </summary>
        public String Buyerselectedinvoicecategory
        {
            get { return DataConvert.ToString(entityCus["buyerselectedinvoicecategory"]); }
            set { entityCus["buyerselectedinvoicecategory"] = value; }
        }

        /// <summary>
        /// 发票信息
        /// </summary>
        public String Invoiceinformation
        {
            get { return DataConvert.ToString(entityCus["invoiceinformation"]); }
            set { entityCus["invoiceinformation"] = value; }
        }

        /// <summary>
        /// 退款状态UN_CASH_REFUND(无退款)，可能值{CLOSED 退款关闭:表示买家主动退货退款申请关闭，或者超时关闭、 SUCCESS 完结：表示退款成功，交易完成，本交易只允许退出或者部分退服务费用}
        /// </summary>
        public int Refundstate
        {
            get { return DataConvert.ToInt(entityCus["refundstate"]); }
            set { entityCus["refundstate"] = value; }
        }

        /// <summary>
        /// 退款时间
        /// </summary>
        public DateTime Refundtime
        {
            get { return DataConvert.ToDateTime(entityCus["refundtime"]); }
            set { entityCus["refundtime"] = value; }
        }

        /// <summary>
        /// 退款原因[淘宝]
        /// </summary>
        public String Refundremark
        {
            get { return DataConvert.ToString(entityCus["refundremark"]); }
            set { entityCus["refundremark"] = value; }
        }

        /// <summary>
        /// 订单下载时间(淘宝订单对应为订单创建时间，京东订单对应为订单完成时间)
        /// </summary>
        public DateTime Downloadtime
        {
            // A single DateTime under "downloadtime"; the summary gives different meanings per
            // source, but the class stores whatever instant it is given without telling sources
            // apart.
            get { return DataConvert.ToDateTime(entityCus["downloadtime"]); }
            set { entityCus["downloadtime"] = value; }
        }

        /// <summary>
        /// 打印员
        /// </summary>
        public String Logisticsprinter
        {
            get { return DataConvert.ToString(entityCus["logisticsprinter"]); }
            set { entityCus["logisticsprinter"] = value; }
        }

        /// <summary>
        /// 打印时使用的物流模板id
        /// </summary>
        public int Logisticsprinttmpid
        {
            // Logisticsprinttmpid and Logisticsprinttmpname are stored independently; nothing here
            // keeps the id and the name consistent.
            get { return DataConvert.ToInt(entityCus["logisticsprinttmpid"]); }
            set { entityCus["logisticsprinttmpid"] = value; }
        }

        /// <summary>
        /// 打印时使用物流模板名称
        /// </summary>
        public String Logisticsprinttmpname
        {
            get { return DataConvert.ToString(entityCus["logisticsprinttmpname"]); }
            set { entityCus["logisticsprinttmpname"] = value; }
        }

        /// <summary>
        /// 代销类型SALE_BUSINESS主卖， SALE_AGENT代卖
        /// </summary>
        public String DealType
        {
            get { return DataConvert.ToString(entityCus["dealType"]); }
            set { entityCus["dealType"] = value; }
        }

        /// <summary>
        /// 京东到家订单的备货单号（针对京东到家订单，每一个京东到家备货单对应的才是和面单对应的订单）
        /// </summary>
        public String PPCod
        {
            // The key is "ppCod", camel-cased, while the property is PPCod; use the key spelling
            // when tracing the value through the store.
            get { return DataConvert.ToString(entityCus["ppCod"]); }
            set { entityCus["ppCod"] = value; }
        }

        /// <summary>
        /// 泰狼订单返回的二维码地址
        /// </summary>
        public String QrCodeUrl
        {
            get { return DataConvert.ToString(entityCus["qrCodeUrl"]); }
            set { entityCus["qrCodeUrl"] = value; }
        }

        /// <summary>
        /// 运单是否已打印
        /// </summary>
        public int IsBillOfLoadingPrinted
        {
            get { return DataConvert.ToInt(entityCus["isBillOfLoadingPrinted"]); }
            set { entityCus["isBillOfLoadingPrinted"] = value; }
        }

        /// <summary>
        /// 拆分单是否已产生
        /// </summary>
        public int IsTmcMessageProduceOk
        {
            get { return DataConvert.ToInt(entityCus["isTmcMessageProduceOk"]); }
            set { entityCus["isTmcMessageProduceOk"] = value; }
        }

        /// <summary>
        /// 是否开启打包称重：0不需要打包称重，1需要打包称重,2打过包，3已称过重
        /// </summary>
        public int IsPackage
        {
            // The four stages 0 to 3 in the summary share one int key; the class does not enforce
            // the order of the stages or the range of the value.
            get { return DataConvert.ToInt(entityCus["isPackage"]); }
            set { entityCus["isPackage"] = value; }
        }

        /// <summary>
        /// 商品销售属性
        /// </summary>
        public string ProductSellPropertys
        {
            get { return DataConvert.ToString(entityCus["productSellPropertys"]); }
            set { entityCus["productSellPropertys"] = value; }
        }

        /// <summary>
        /// 卖方店铺名称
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
        /// 物料重量
        /// </summary>
        public decimal Weight
        {
            // Weight is read through DataConvert.ToDecimal; no unit conversion or rounding is
            // applied here.
            get { return DataConvert.ToDecimal(entityCus["weight"]); }
            set { entityCus["weight"] = value; }
        }

        /// <summary>
        /// 恒通快运物流类型（TM119专线，TM118整车）
        /// </summary>
        public string HTKYServiceType
        {
            // The key keeps the property's upper-case spelling "HTKYServiceType", unlike the
            // lower-case keys of the older fields.
            get { return DataConvert.ToString(entityCus["HTKYServiceType"]); }
            set { entityCus["HTKYServiceType"] = value; }
        }

        /// <summary>
        /// 恒通目的地
        /// </summary>
        public string HTKYDestAddress
        {
            get { return DataConvert.ToString(entityCus["HTKYDestAddress"]); }
            set { entityCus["HTKYDestAddress"] = value; }
        }

        /// <summary>
        /// 恒通站点
        /// </summary>
        public string StartStation
        {
            get { return DataConvert.ToString(entityCus["startStation"]); }
            set { entityCus["startStation"] = value; }
        }

        /// <summary>
        /// 恒通目的站点
        /// </summary>
        public string EndStation
        {
            get { return DataConvert.ToString(entityCus["endStation"]); }
            set { entityCus["endStation"] = value; }
        }

        /// <summary>
        /// 物流最后到达时间
        /// </summary>
        public DateTime DeliveryTime
        {
            // This is the "deliveryTime" key, distinct in spelling from the "deliverytime" key
            // used by Deliverytime above.
            get { return DataConvert.ToDateTime(entityCus["deliveryTime"]); }
            set { entityCus["deliveryTime"] = value; }
        }

        /// <summary>
        /// 买家网店名称
        /// </summary>
        public String BuyerShopName
        {
            get { return DataConvert.ToString(entityCus["buyerShopName"]); }
            set { entityCus["buyerShopName"] = value; }
        }

        /// <summary>
        /// 申通目的地
        /// </summary>
        public string STODesteAddress
        {
            get { return DataConvert.ToString(entityCus["STODesteAddress"]); }
            set { entityCus["STODesteAddress"] = value; }
        }

        /// <summary>
        /// 顺丰提示区域
        /// </summary>
        public string SFPromptArea
        {
            get { return DataConvert.ToString(entityCus["SFPromptArea"]); }
            set { entityCus["SFPromptArea"] = value; }
        }

        /// <summary>
        /// 顺丰英文服务类型
        /// </summary>
        public string SFServiceTypeE
        {
            get { return DataConvert.ToString(entityCus["SFServiceTypeE"]); }
            set { entityCus["SFServiceTypeE"] = value; }
        }

        /// <summary>
        /// 顺丰明发时时间
        /// </summary>
        public DateTime SFSendTime
        {
            // SFSendTime is one of the few newer time fields stored as DateTime; most of the later
            // time-like fields are strings and receive no date conversion.
            get { return DataConvert.ToDateTime(entityCus["SFSendTime"]); }
            set { entityCus["SFSendTime"] = value; }
        }

        /// <summary>
        /// 市代码.比如：（010）
        /// </summary>
        public string CityCode
        {
            get { return DataConvert.ToString(entityCus["cityCode"]); }
            set { entityCus["cityCode"] = value; }
        }

        /// <summary>
        /// 收件人市代码（目前是顺丰快递使用）
        /// </summary>
        public string ReCityCode
        {
            get { return DataConvert.ToString(entityCus["reCityCode"]); }
            set { entityCus["reCityCode"] = value; }
        }

        /// <summary>
        /// 顺丰服务类型
        /// </summary>
        public string SFServiceTypeC
        {
            get { return DataConvert.ToString(entityCus["SFServiceTypeC"]); }
            set { entityCus["SFServiceTypeC"] = value; }
        }

        /// <summary>
        /// 月结账户
        /// </summary>
        public string MonthAccount
        {
            get { return DataConvert.ToString(entityCus["monthAccount"]); }
            set { entityCus["monthAccount"] = value; }
        }

        /// <summary>
        /// 商品价格
        /// </summary>
        public decimal ItemPrice
        {
            // ItemPrice is not combined with Nums, ItemNums or Totalfee anywhere in this class;
            // each amount is stored as set.
            get { return DataConvert.ToDecimal(entityCus["itemPrice"]); }
            set { entityCus["itemPrice"] = value; }
        }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNumber
        {
            get { return DataConvert.ToString(entityCus["cardNumber"]); }
            set { entityCus["cardNumber"] = value; }
        }

        /// <summary>
        /// 受理单位
        /// </summary>
        public string AcceptingUnit
        {
            get { return DataConvert.ToString(entityCus["acceptingUnit"]); }
            set { entityCus["acceptingUnit"] = value; }
        }

        /// <summary>
        /// 受理日期
        /// </summary>
        public DateTime AcceptingDate
        {
            get { return DataConvert.ToDateTime(entityCus["acceptingDate"]); }
            set { entityCus["acceptingDate"] = value; }
        }

        /// <summary>
        /// 商品数
        /// </summary>
        public int ItemNums
        {
            // ItemNums is stored under "itemNums", separate from Nums under "nums".
            get { return DataConvert.ToInt(entityCus["itemNums"]); }
            set { entityCus["itemNums"] = value; }
        }

        /// <summary>
        /// UC代码
        /// </summary>
        public String UCCode
        {
            get { return DataConvert.ToString(entityCus["UCCode"]); }
            set { entityCus["UCCode"] = value; }
        }

        /// <summary>
        /// 圆通快递的短地址
        /// </summary>
        public string YTOShortAddress
        {
            get { return DataConvert.ToString(entityCus["YTOShortAddress"]); }
            set { entityCus["YTOShortAddress"] = value; }
        }

        /// <summary>
        /// 众邮宅急送的短地址
        /// </summary>
        public string ZJSShortAddress
        {
            get { return DataConvert.ToString(entityCus["ZJSShortAddress"]); }
            set { entityCus["ZJSShortAddress"] = value; }
        }

        /// <summary>
        /// 通用简短地址 
        /// </summary>
        public string ShortAddress
        {
            // ShortAddress, YTOShortAddress, ZJSShortAddress and ZdyShortAddress are four separate
            // keys, and no getter falls back from one to another when it is empty.
            get { return DataConvert.ToString(entityCus["shortAddress"]); }
            set { entityCus["shortAddress"] = value; }
        }

        /// <summary>
        /// 中通目的网点名称（暂时用于中通面单获取简短地址）
        /// </summary>
        public string ZTOSiteName
        {
            get { return DataConvert.ToString(entityCus["ZTOSiteName"]); }
            set { entityCus["ZTOSiteName"] = value; }
        }

        /// <summary>
        /// 拆件合件衍生订单组合拆分时对原始订单的省份的拼接(增加查询发货实效的性能)
        /// </summary>
        public string JoinProvince
        {
            // JoinProvince, JoinCity, JoinArea and JoinDetailAddress are plain strings under their
            // own keys; the joined text is produced elsewhere and only stored here.
            get { return DataConvert.ToString(entityCus["joinProvince"]); }
            set { entityCus["joinProvince"] = value; }
        }

        /// <summary>
        /// 拆件合件衍生订单组合拆分时对原始订单的市的拼接(增加查询发货实效的性能)
        /// </summary>
        public string JoinCity
        {
            get { return DataConvert.ToString(entityCus["joinCity"]); }
            set { entityCus["joinCity"] = value; }
        }

        /// <summary>
        /// 拆件合件衍生订单组合拆分时对原始订单的区县的拼接(增加查询发货实效的性能)
        /// </summary>
        public string JoinArea
        {
            get { return DataConvert.ToString(entityCus["joinArea"]); }
            set { entityCus["joinArea"] = value; }
        }

        /// <summary>
        /// 拆件合件衍生订单组合拆分时对原始订单的详细地址的拼接(增加查询发货实效的性能)
        /// </summary>
        public string JoinDetailAddress
        {
            get { return DataConvert.ToString(entityCus["joinDetailAddress"]); }
            set { entityCus["joinDetailAddress"] = value; }
        }

        /// <summary>
        /// 配置信息：如uploadLogo=1表示需要上传Logo
        /// </summary>
        public String PrintConfig
        {
            // PrintConfig is kept as one raw string; entries such as uploadLogo=1 are not parsed
            // or split inside this class.
            get { return DataConvert.ToString(entityCus["printConfig"]); }
            set { entityCus["printConfig"] = value; }
        }

        /// <summary>
        /// 寄件网点编号
        /// </summary>
        public String ShippingBranchCode
        {
            get { return DataConvert.ToString(entityCus["shippingBranchCode"]); }
            set { entityCus["shippingBranchCode"] = value; }
        }

        /// <summary>
        /// 寄件网点名称
        /// </summary>
        public String ShippingBranchName
        {
            get { return DataConvert.ToString(entityCus["shippingBranchName"]); }
            set { entityCus["shippingBranchName"] = value; }
        }

        /// <summary>
        /// 始发地代码
        /// </summary>
        public String OriginCode
        {
            get { return DataConvert.ToString(entityCus["originCode"]); }
            set { entityCus["originCode"] = value; }
        }

        /// <summary>
        /// 始发地名称
        /// </summary>
        public String OriginName
        {
            get { return DataConvert.ToString(entityCus["originName"]); }
            set { entityCus["originName"] = value; }
        }

        /// <summary>
        /// 新赛组织ID
        /// </summary>
        public int CN_ShopID
        {
            // The key drops the underscore ("CNShopID") even though the property is CN_ShopID;
            // CN_IsFenxiao and CN_IsJoin follow the same pattern with "CNIsFenxiao" and
            // "CNIsJoin".
            get { return DataConvert.ToInt(entityCus["CNShopID"]); }
            set { entityCus["CNShopID"] = value; }
        }

        /// <summary>
        /// 是否新赛分销
        /// </summary>
        public bool CN_IsFenxiao
        {
            // Bool properties go through DataConvert.ToBoolean, and the setter stores the bool
            // itself, so reading after setting true passes that true back through the converter.
            get { return DataConvert.ToBoolean(entityCus["CNIsFenxiao"]); }
            set { entityCus["CNIsFenxiao"] = value; }
        }

        /// <summary>
        /// 是否是新赛加入的订单
        /// </summary>
        public bool CN_IsJoin
        {
            get { return DataConvert.ToBoolean(entityCus["CNIsJoin"]); }
            set { entityCus["CNIsJoin"] = value; }
        }

        /// <summary>
        /// 标志是否是菜鸟面单
        /// </summary>
        public bool IsCaiNiaoPrint
        {
            get { return DataConvert.ToBoolean(entityCus["IsCaiNiaoPrint"]); }
            set { entityCus["IsCaiNiaoPrint"] = value; }
        }

        /// <summary>
        /// 菜鸟电子面单订单系统编码
        /// </summary>
        public string OrderCodes
        {
            // "orderCodes" differs from Ordercode's "ordercode" only by a plural and the letter
            // case, so they must not be mixed up when reading the store directly.
            get { return DataConvert.ToString(entityCus["orderCodes"]); }
            set { entityCus["orderCodes"] = value; }
        }

        /// <summary>
        /// 获取菜鸟电子面单的的模板Url路径
        /// </summary>
        public string TemplateUrl
        {
            get { return DataConvert.ToString(entityCus["templateUrl"]); }
            set { entityCus["templateUrl"] = value; }
        }

        /// <summary>
        /// 获取菜鸟电子面单的的模板Id
        /// </summary>
        public string TemplateId
        {
            get { return DataConvert.ToString(entityCus["templateId"]); }
            set { entityCus["templateId"] = value; }
        }

        /// <summary>
        /// 获取菜鸟电子面单的的访问链接，主要给面单插件那边使用
        /// </summary>
        public string IsvUrl
        {
            get { return DataConvert.ToString(entityCus["isvUrl"]); }
            set { entityCus["isvUrl"] = value; }
        }

        /// <summary>
        /// 获取菜鸟电子面单失败的原因
        /// </summary>
        public string ErrorMsg
        {
            get { return DataConvert.ToString(entityCus["errorMsg"]); }
            set { entityCus["errorMsg"] = value; }
        }

        /// <summary>
        /// 菜鸟赛组织专用，记录再店小二里面的打印次数批次
        /// </summary>
        public int PrintPageIndex
        {
            // PrintPageIndex and PrintCount are separate ints ("printPageIndex" and "printcount");
            // neither is incremented here, so callers must read, add and write them back
            // themselves.
            get { return DataConvert.ToInt(entityCus["printPageIndex"]); }
            set { entityCus["printPageIndex"] = value; }
        }

        /// <summary>
        /// 菜鸟订单更新时间
        /// </summary>
        public string PrintBatchTime
        {
            // PrintBatchTime is a string, not a DateTime, so its format is whatever was written
            // and no parsing or validation takes place.
            get { return DataConvert.ToString(entityCus["printBatchTime"]); }
            set { entityCus["printBatchTime"] = value; }
        }

        /// <summary>
        /// 菜鸟打印次数
        /// </summary>
        public int PrintCount
        {
            get { return DataConvert.ToInt(entityCus["printcount"]); }
            set { entityCus["printcount"] = value; }
        }

        /// <summary>
        /// 中通的路由信息
        /// </summary>
        public string RouteCode
        {
            get { return DataConvert.ToString(entityCus["routeCode"]); }
            set { entityCus["routeCode"] = value; }
        }

        /// <summary>
        /// 卖家寄货登记编号
        /// </summary>
        public string KcSaleCheckInCode
        {
            get { return DataConvert.ToString(entityCus["kcSaleCheckInCode"]); }
            set { entityCus["kcSaleCheckInCode"] = value; }
        }

        /// <summary>
        /// 出入库存操作的单据Id
        /// </summary>
        public string KcSaleCheckCode
        {
            get { return DataConvert.ToString(entityCus["kcSaleCheckCode"]); }
            set { entityCus["kcSaleCheckCode"] = value; }
        }

        /// <summary>
        /// 出入库存操作登记表Id
        /// </summary>
        public int KcSaleCheckInId
        {
            get { return DataConvert.ToInt(entityCus["kcSaleCheckInId"]); }
            set { entityCus["kcSaleCheckInId"] = value; }
        }


        /// <summary>
        /// 用于保存拼接的订单编号
        /// </summary>
        public string SplitOrderCode
        {
            get { return DataConvert.ToString(entityCus["splitOrderCode"]); }
            set { entityCus["splitOrderCode"] = value; }
        }

        /// <summary>
        /// 拆件合件拆件或者合并之后的数量，无记录则存储为【0】
        /// </summary>
        public int SplitNums
        {
            // Stored under "splitnums"; the summary's rule of 0 when there is no record is
            // whatever the caller writes, since the setter stores any int.
            get { return DataConvert.ToInt(entityCus["splitnums"]); }
            set { entityCus["splitnums"] = value; }
        }


        /// <summary>
        /// 是否是通过套餐拆分衍生的新订单（只有等于true的时候才会在basebillinfo里面设置含套餐商品列表）
        /// </summary>
        public bool IsSplitNew
        {
            // IsSplitNew and SplitPackageId are separate keys; setting the flag does not require
            // or set a package id.
            get { return DataConvert.ToBoolean(entityCus["issplitnew"]); }
            set { entityCus["issplitnew"] = value; }
        }

        /// <summary>
        /// 如果包含套餐商品，则是对应的套餐商品的id
        /// </summary>
        public int SplitPackageId
        {
            get { return DataConvert.ToInt(entityCus["splitpackageid"]); }
            set { entityCus["splitpackageid"] = value; }
        }

        /// <summary>
        /// 申通的转单标识
        /// </summary>
        public string TransferDesc
        {
            get { return DataConvert.ToString(entityCus["transferDesc"]); }
            set { entityCus["transferDesc"] = value; }
        }

        /// <summary>
        /// 自定义简短地址
        /// </summary>
        public string ZdyShortAddress
        {
            get { return DataConvert.ToString(entityCus["zdyShortAddress"]); }
            set { entityCus["zdyShortAddress"] = value; }
        }

        /// <summary>
        /// A bool under "isMust" read through DataConvert.ToBoolean; no other member of this class
        /// reads it.
        /// </summary>
        public bool IsMust
        {
            get { return DataConvert.ToBoolean(entityCus["isMust"]); }
            set { entityCus["isMust"] = value; }
        }

        /// <summary>
        /// 发货物流公司编码
        /// </summary>
        public string ShippingCode
        {
            get { return DataConvert.ToString(entityCus["shippingCode"]); }
            set { entityCus["shippingCode"] = value; }
        }

        /// <summary>
        /// 发货物流公司服务编码
        /// </summary>
        public string ShippingService
        {
            get { return DataConvert.ToString(entityCus["shippingService"]); }
            set { entityCus["shippingService"] = value; }
        }

        /// <summary>
        /// 发货物流公司
        /// </summary>
        public string ShippingTitle
        {
            get { return DataConvert.ToString(entityCus["shippingTitle"]); }
            set { entityCus["shippingTitle"] = value; }
        }

        /// <summary>
        /// 京东的多件同号承诺类型
        /// </summary>
        public int JdPromiseType
        {
            get { return DataConvert.ToInt(entityCus["jdPromiseType"]); }
            set { entityCus["jdPromiseType"] = value; }
        }

        /// <summary>
        /// 德邦京东特有的运输类型（希望通过快递模块分拣才使用传统的快递编号复用）
        /// </summary>
        public int JDTransType
        {
            // The key is all lower case ("jdtranstype") while the property is JDTransType;
            // JdPromiseType uses "jdPromiseType".
            get { return DataConvert.ToInt(entityCus["jdtranstype"]); }
            set { entityCus["jdtranstype"] = value; }
        }

        /// <summary>
        /// 京东的多件同号的发货物流单号
        /// </summary>
        public string JdLogisticsNo
        {
            get { return DataConvert.ToString(entityCus["jdLogisticsNo"]); }
            set { entityCus["jdLogisticsNo"] = value; }
        }

        /// <summary>
        /// 交货路线（大通需要快递路线）
        /// </summary>
        public string Road
        {
            // The property is Road but the key is "roadName", so code that reads the store
            // directly must use "roadName".
            get { return DataConvert.ToString(entityCus["roadName"]); }
            set { entityCus["roadName"] = value; }
        }

        /// <summary>
        /// 时限标识（大通需要快递路线）
        /// </summary>
        public string OrderSign
        {
            get { return DataConvert.ToString(entityCus["orderSign"]); }
            set { entityCus["orderSign"] = value; }
        }

        /// <summary>
        /// 交货站点（大通需要快递路线）
        /// </summary>
        public string SiteName
        {
            get { return DataConvert.ToString(entityCus["siteName"]); }
            set { entityCus["siteName"] = value; }
        }

        /// <summary>
        /// 大通的路由编号
        /// </summary>
        public string originalCrossCodeAndTabletrolleyCode
        {
            // The key is "startNum", unrelated in spelling to the property name.
            get { return DataConvert.ToString(entityCus["startNum"]); }
            set { entityCus["startNum"] = value; }
        }

        /// <summary>
        /// 大通的始发地（大通需要快递路线）
        /// </summary>
        public string destinationCrossCodeAndTabletrolleyCode
        {
            // The key is "endNum", paired with "startNum" above.
            get { return DataConvert.ToString(entityCus["endNum"]); }
            set { entityCus["endNum"] = value; }
        }

        /// <summary>
        /// 京东拆单的新的package_id
        /// </summary>
        public string JDPackgeNum
        {
            // The key is spelled "jdpackageNum" while the property is JDPackgeNum.
            get { return DataConvert.ToString(entityCus["jdpackageNum"]); }
            set { entityCus["jdpackageNum"] = value; }
        }

        /// <summary>
        /// 申通8位内码
        /// </summary>
        public string ShenNei
        {
            get { return DataConvert.ToString(entityCus["shennei"]); }
            set { entityCus["shennei"] = value; }
        }

        /// <summary>
        /// 菜鸟面单是否为猫超卡班次订单（1是0否）
        /// </summary>
        public int TmallDelivery
        {
            // TmallDelivery holds its 1/0 flag as an int rather than a bool, so it goes through
            // DataConvert.ToInt and any int can be written.
            get { return DataConvert.ToInt(entityCus["tmallDelivery"]); }
            set { entityCus["tmallDelivery"] = value; }
        }

        /// <summary>
        /// 菜鸟面单打印出来的三段码出现的“冠英，冠C”（含义：定时发，卡班）
        /// </summary>
        public int ThreePLTiming
        {
            get { return DataConvert.ToInt(entityCus["threePLTiming"]); }
            set { entityCus["threePLTiming"] = value; }
        }

        /// <summary>
        /// 菜鸟电子面单返回的快递类型（总共72种含义 具体看数据库bas_shippingmode表）
        /// </summary>
        public string CnService
        {
            get { return DataConvert.ToString(entityCus["cnService"]); }
            set { entityCus["cnService"] = value; }
        }

        /// <summary>
        /// 菜鸟面单订单预计揽件开始时间
        /// </summary>
        public string OsDate
        {
            // OsDate, EsDate, OsRange, EsRange, EsTime and the Pl* times are all strings; none of
            // them is converted to a DateTime here, so comparing them as dates needs parsing by
            // the caller.
            get { return DataConvert.ToString(entityCus["osDate"]); }
            set { entityCus["osDate"] = value; }
        }

        /// <summary>
        /// 菜鸟面单订单预计揽件截止时间
        /// </summary>
        public string EsDate
        {
            get { return DataConvert.ToString(entityCus["esDate"]); }
            set { entityCus["esDate"] = value; }
        }

        /// <summary>
        /// 菜鸟面单订单预计揽件开始时间范围
        /// </summary>
        public string OsRange
        {
            get { return DataConvert.ToString(entityCus["osRange"]); }
            set { entityCus["osRange"] = value; }
        }

        /// <summary>
        /// 菜鸟面单订单预计揽件截止时间范围
        /// </summary>
        public string EsRange
        {
            get { return DataConvert.ToString(entityCus["esRange"]); }
            set { entityCus["esRange"] = value; }
        }

        /// <summary>
        /// 截单提前分钟数
        /// </summary>
        public string CutoffMinutes
        {
            // CutoffMinutes is a string even though it holds a count; arithmetic on it needs a
            // conversion by the caller.
            get { return DataConvert.ToString(entityCus["cutoffMinutes"]); }
            set { entityCus["cutoffMinutes"] = value; }
        }

        /// <summary>
        /// 菜鸟面单订单预计送达时间（我们取这个时间）
        /// </summary>
        public string EsTime
        {
            get { return DataConvert.ToString(entityCus["esTime"]); }
            set { entityCus["esTime"] = value; }
        }

        /// <summary>
        /// 菜鸟面单订单预计派送时间（我们取这个时间）
        /// </summary>
        public string PlDeliveryTime
        {
            get { return DataConvert.ToString(entityCus["plDeliveryTime"]); }
            set { entityCus["plDeliveryTime"] = value; }
        }

        /// <summary>
        /// 菜鸟面单订单预计揽件时间
        /// </summary>
        public string PlCollectTime
        {
            get { return DataConvert.ToString(entityCus["plCollectTime"]); }
            set { entityCus["plCollectTime"] = value; }
        }

        /// <summary>
        /// 菜鸟面单订单预计发货时间
        /// </summary>
        public string PlSendTime
        {
            get { return DataConvert.ToString(entityCus["plSendTime"]); }
            set { entityCus["plSendTime"] = value; }
        }

        /// <summary>
        /// 菜鸟面单订单预计签收时间
        /// </summary>
        public string PlSignTime
        {
            get { return DataConvert.ToString(entityCus["plSignTime"]); }
            set { entityCus["plSignTime"] = value; }
        }

        /// <summary>
        /// 多仓订单的发货仓储编码对应库存系统的仓储编码
        /// </summary>
        public string DeliveryCps
        {
            // DeliveryCps ("deliveryCps") and Delivery_cps ("delivery_cps") are separate keys, so
            // the two values never overwrite each other.
            get { return DataConvert.ToString(entityCus["deliveryCps"]); }
            set { entityCus["deliveryCps"] = value; }
        }

        /// <summary>
        /// 门店编码
        /// </summary>
        public string StoreCode
        {
            get { return DataConvert.ToString(entityCus["storeCode"]); }
            set { entityCus["storeCode"] = value; }
        }

        /// <summary>
        /// 目的地集包地（云鸟蜂鸟加盟商）值为“I”代表是自己的蜂鸟系统
        /// </summary>
        public string GatherLastCenter
        {
            get { return DataConvert.ToString(entityCus["gatherLastCenter"]); }
            set { entityCus["gatherLastCenter"] = value; }
        }

        /// <summary>
        /// 目的地网点（云鸟蜂鸟加盟商）值为“I”代表是自己的蜂鸟系统
        /// </summary>
        public string GatherStation
        {
            get { return DataConvert.ToString(entityCus["gatherStation"]); }
            set { entityCus["gatherStation"] = value; }
        }

        /// <summary>
        /// 拼多多解析出来的地址Id的第三字段
        /// </summary>
        public int PddReceiverdistrictid
        {
            get { return DataConvert.ToInt(entityCus["pddreceiverdistrictid"]); }
            set { entityCus["pddreceiverdistrictid"] = value; }
        }

        /// <summary>
        /// PRC电子面单的解密密文（此属性没有存储使用到数据库，但业务里面用到）
        /// </summary>
        public string EncryptedData
        {
            // Stored in the store like every other value; the class keeps no separate state, so
            // EncryptedData and Signature live or die with the EntityCustom object.
            get { return DataConvert.ToString(entityCus["encrypteddata"]); }
            set { entityCus["encrypteddata"] = value; }
        }

        /// <summary>
        /// PRC电子面单的签名（此属性没有存储使用到数据库，但业务里面用到）
        /// </summary>
        public string Signature
        {
            get { return DataConvert.ToString(entityCus["signature"]); }
            set { entityCus["signature"] = value; }
        }

        /// <summary>
        /// PRC电子面单的版本号（中通使用1.0.1和1.0.2这个值）
        /// </summary>
        public string Ver
        {
            get { return DataConvert.ToString(entityCus["ver"]); }
            set { entityCus["ver"] = value; }
        }

        /// <summary>
        /// 韵达的机构编码和大头的编码分拣编码中间的部分)
        /// </summary>
        public string CodingMapping
        {
            get { return DataConvert.ToString(entityCus["codingMapping"]); }
            set { entityCus["codingMapping"] = value; }
        }

        /// <summary>
        /// 韵达的机构编码和小头的编码分拣编码前面的部分)
        /// </summary>
        public string CodingMappingOut
        {
            get { return DataConvert.ToString(entityCus["codingMappingOut"]); }
            set { entityCus["codingMappingOut"] = value; }
        }

        /// <summary>
        /// 综合类别代码
        /// </summary>
        public string LimitTypeCode
        {
            get { return DataConvert.ToString(entityCus["limitTypeCode"]); }
            set { entityCus["limitTypeCode"] = value; }
        }

        /// <summary>
        /// 支付方式（具体值记录在订单编辑功能备用）：1发件人支付2收件人支付3第三方支付
        /// </summary>
        public string PayType
        {
            // PayType holds its 1 to 3 codes as text, so "1" and 1 differ to a caller comparing
            // values; it goes through DataConvert.ToString.
            get { return DataConvert.ToString(entityCus["payType"]); }
            set { entityCus["payType"] = value; }
        }

        /// <summary>
        /// 主题标图片（目前对接拼多多使用到）
        /// </summary>
        public string PrintIcon
        {
            // Shares the key "printIcon" with the printIcon property below, so both are views of
            // one stored value: setting PrintIcon to "a" makes printIcon read "a" too.
            get { return DataConvert.ToString(entityCus["printIcon"]); }
            set { entityCus["printIcon"] = value; }
        }

        /// <summary>
        /// 产品代码(结合除机构字段，表示大件和小件(当快件产品类别代码为 ED 时，必填)，0表示大件或小件,1表示小件)
        /// </summary>
        public string ProCode
        {
            get { return DataConvert.ToString(entityCus["proCode"]); }
            set { entityCus["proCode"] = value; }
        }

        /// <summary>
        /// 总行资金清算机构代码和机构代码和产品代码拼接之后转二维码之后返回的url地址
        /// </summary>
        public string ProCodeUrl
        {
            get { return DataConvert.ToString(entityCus["proCodeUrl"]); }
            set { entityCus["proCodeUrl"] = value; }
        }

        /// <summary>
        /// 发货网点（目前主要是拼多多使用）该字段也可以认为是三段码上上三角区域的值
        /// </summary>
        public string SourceTransferCode
        {
            get { return DataConvert.ToString(entityCus["sourceTransferCode"]); }
            set { entityCus["sourceTransferCode"] = value; }
        }

        /// <summary>
        /// 顺丰二维码（目前主要是拼多多使用）
        /// </summary>
        public string TwoDimensionCode
        {
            get { return DataConvert.ToString(entityCus["twoDimensionCode"]); }
            set { entityCus["twoDimensionCode"] = value; }
        }

        /// <summary>
        /// 当月转寄标签-异常件(文通模式)（顺丰快运)
        /// </summary>
        public string ExpressOperationMode
        {
            get { return DataConvert.ToString(entityCus["expressOperationMode"]); }
            set { entityCus["expressOperationMode"] = value; }
        }


        /// <summary>
        /// 加密的收件人姓名（主要是拼多多sha256用到）
        /// </summary>
        public string EncryptReceiverName
        {
            get { return DataConvert.ToString(entityCus["encryptReceiverName"]); }
            set { entityCus["encryptReceiverName"] = value; }
        }

        /// <summary>
        /// 加密的收件人号码(密文电话，主要是拼多多sha256用到)
        /// </summary>
        public string EncryptReceiverPhone
        {
            // EncryptReceiverName, EncryptReceiverPhone and EncryptReceiverAddress are stored
            // apart from the plain receiver fields, and nothing here copies between the encrypted
            // and plain forms.
            get { return DataConvert.ToString(entityCus["encryptReceiverPhone"]); }
            set { entityCus["encryptReceiverPhone"] = value; }
        }

        /// <summary>
        /// 加密之后的收件人详细地址（已经包含了省市区和街道地址）
        /// </summary>
        public string EncryptReceiverAddress
        {
            get { return DataConvert.ToString(entityCus["encryptReceiverAddress"]); }
            set { entityCus["encryptReceiverAddress"] = value; }
        }



        /// <summary>
        /// 邮件编号（对帐用）
        /// </summary>
        public string PDDMailID
        {
            get { return DataConvert.ToString(entityCus["PDDMailID"]); }
            set { entityCus["PDDMailID"] = value; }
        }

        /// <summary>
        /// 省的ID
        /// </summary>
        public int Receiverprovinceid
        {
            // Receiverprovinceid, Receivercityid and Receiverdistrictid are three independent int
            // keys; no getter derives one level from another.
            get { return DataConvert.ToInt(entityCus["receiverprovinceid"]); }
            set { entityCus["receiverprovinceid"] = value; }
        }

        /// <summary>
        /// 市的ID（拼多多解析 设计）
        /// </summary>
        public int Receivercityid
        {
            get { return DataConvert.ToInt(entityCus["receivercityid"]); }
            set { entityCus["receivercityid"] = value; }
        }

        /// <summary>
        /// 品名
        /// </summary>
        public String ProName
        {
            // ProName ("ProName") and Productname ("productname") are different keys, so a product
            // name set through one is not seen through the other.
            get { return DataConvert.ToString(entityCus["ProName"]); }
            set { entityCus["ProName"] = value; }
        }

        /// <summary>
        /// A/B面标志
        /// </summary>
        public string abFlag
        {
            get { return DataConvert.ToString(entityCus["abFlag"]); }
            set { entityCus["abFlag"] = value; }
        }

        /// <summary>
        /// 面单主图标
        /// </summary>
        public string printIcon
        {
            // Same key as PrintIcon, so writing through either property replaces the single stored
            // value both of them read.
            get { return DataConvert.ToString(entityCus["printIcon"]); }
            set { entityCus["printIcon"] = value; }
        }

        /// <summary>
        /// 香港标记
        /// </summary>
        public String xbFlag
        {
            get { return DataConvert.ToString(entityCus["xbFlag"]); }
            set { entityCus["xbFlag"] = value; }
        }

        /// <summary>
        /// A string under the upper-case key "OAID", with no conversion beyond
        /// DataConvert.ToString.
        /// </summary>
        public String OAID
        {
            get { return DataConvert.ToString(entityCus["OAID"]); }
            set { entityCus["OAID"] = value; }
        }

        /// <summary>
        /// 是否解密
        /// </summary>
        public bool IsDecrypt
        {
            // IsDecrypt is a bool flag stored on its own; nothing in this class checks it before
            // returning the plain or the encrypted receiver fields.
            get { return DataConvert.ToBoolean(entityCus["IsDecrypt"]); }
            set { entityCus["IsDecrypt"] = value; }
        }

        /// <summary>
        /// DesenTelephone is separate from Receiverphone and Buyerphone; setting one leaves the
        /// others untouched.
        /// </summary>
        public String DesenTelephone
        {
            get { return DataConvert.ToString(entityCus["desenTelephone"]); }
            set { entityCus["desenTelephone"] = value; }
        }

        /// <summary>
        /// DesenMobile is separate from Receivermobile; each is read from its own key.
        /// </summary>
        public String DesenMobile
        {
            get { return DataConvert.ToString(entityCus["desenMobile"]); }
            set { entityCus["desenMobile"] = value; }
        }

        /// <summary>
        /// 渠道码（必摄）
        /// </summary>
        public String BaseCode
        {
            // BaseCode is the first half of CAID; clearing it makes CAID return an empty string
            // even when ExtCode is set.
            get { return DataConvert.ToString(entityCus["baseCode"]); }
            set { entityCus["baseCode"] = value; }
        }

        /// <summary>
        /// ExtCode is the second half of CAID and is stored under "extCode".
        /// </summary>
        public string ExtCode
        {
            get { return DataConvert.ToString(entityCus["extCode"]); }
            set { entityCus["extCode"] = value; }
        }

        /// <summary>
        /// Read-only and rebuilt on every read from the two stored keys, so it always reflects the
        /// current BaseCode and ExtCode; it writes nothing to the store.
        /// </summary>
        public string CAID
        {
            get
            {
                // Both parts must be non-empty: BaseCode "B" with ExtCode "" returns string.Empty,
                // not "B-".
                if(!string.IsNullOrEmpty(BaseCode)&&!string.IsNullOrEmpty(ExtCode))
                {
                    // For example, BaseCode "B01" and ExtCode "7" give "B01-7".
                    return BaseCode + "-" + ExtCode;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// 订单收件街道信息
        /// </summary>
        public String ReceiverStreeName
        {
            // The key is spelled "ReceiverStreeName", matching the property name, and must be used
            // with that exact spelling.
            get { return DataConvert.ToString(entityCus["ReceiverStreeName"]); }
            set { entityCus["ReceiverStreeName"] = value; }
        }

        /// <summary>
        /// 订单附件param
        /// </summary>
        public String ExtraResp
        {
            // The key is "extra_resp", with an underscore, while the property is ExtraResp.
            get { return DataConvert.ToString(entityCus["extra_resp"]); }
            set { entityCus["extra_resp"] = value; }
        }

        /// <summary>
        /// 先拼的发件人姓名
        /// </summary>
        public string XPName
        {
            get { return DataConvert.ToString(entityCus["XPName"]); }
            set { entityCus["XPName"] = value; }
        }

        /// <summary>
        /// 先拼发件人电话
        /// </summary>
        public string XPPhone
        {
            get { return DataConvert.ToString(entityCus["XPPhone"]); }
            set { entityCus["XPPhone"] = value; }
        }

        /// <summary>
        /// 先拼的发件人详细地址
        /// </summary>
        public string XPFullAddress
        {
            get { return DataConvert.ToString(entityCus["XPFullAddress"]); }
            set { entityCus["XPFullAddress"] = value; }
        }

        /// <summary>
        /// 繁体情况下面单复制过来之后的递四方的原始值，原始值依据模板规则进行编码的时候需要使用到，比如需要把值通过剑桥合并之后取最后6位
        /// </summary>
        public string Delivery_cps
        {
            get { return DataConvert.ToString(entityCus["delivery_cps"]); }
            set { entityCus["delivery_cps"] = value; }
        }

        /// <summary>
        /// 主要是当前订单是否是海淘订单
        /// </summary>
        public string AsdpBizType_Ads
        {
            // Built from asdpBizType and AsdpAds on every read, so it needs no key of its own.
            get
            {
                // Joins the two values with no separator: "X" and "Y" give "XY". C# string
                // concatenation treats a null operand as empty, so a missing half drops out and
                // does not throw.
                return asdpBizType + AsdpAds;
            }
            // The setter stores nothing, so assigning here leaves both keys unchanged; to change
            // the result, write asdpBizType or AsdpAds.
            set
            {
                
            }
        }

        /// <summary>
        /// 主要是当前订单是否是海淘订单
        /// </summary>
        public string asdpBizType
        {
            // The first half of AsdpBizType_Ads, stored under "asdpBizType".
            get { return DataConvert.ToString(entityCus["asdpBizType"]); }
            set { entityCus["asdpBizType"] = value; }
        }

        /// <summary>
        /// 主要是当前订单是否是普通订单
        /// </summary>
        public string AsdpAds
        {
            // The second half of AsdpBizType_Ads, stored under "AsdpAds".
            get { return DataConvert.ToString(entityCus["AsdpAds"]); }
            set { entityCus["AsdpAds"] = value; }
        }

        /// <summary>
        /// 主要是标志是否在插件拆单并打印之后，把拆单状态记录下来
        /// </summary>
        public int IsSplitPrinted
        {
            // An int flag under "isSplitPrinted", independent of the other printed flags.
            get { return DataConvert.ToInt(entityCus["isSplitPrinted"]); }
            set { entityCus["isSplitPrinted"] = value; }
        }

        /// <summary>
        /// 地址中的镇
        /// </summary>
        public String Town
        {
            get { return DataConvert.ToString(entityCus["Town"]); }
            set { entityCus["Town"] = value; }
        }

        /// <summary>
        /// 系统id
        /// </summary>
        public int SysId
        {
            // SysId is a plain int; nothing here ties it to Id or Shopid.
            get { return DataConvert.ToInt(entityCus["SysId"]); }
            set { entityCus["SysId"] = value; }
        }

        /// <summary>
        /// 外部单号（目前暂时用于赛打印，LAZADA订单号）
        /// </summary>
        public string TBOrderCode
        {
            get { return DataConvert.ToString(entityCus["TBOrderCode"]); }
            set { entityCus["TBOrderCode"] = value; }
        }

        /// <summary>
        /// 克隆
        /// </summary>
        public Bill_orders Clone()
        {
            // The constructor gives cloneP its own fresh store, which the next statement replaces.
            Bill_orders cloneP = new Bill_orders();
            // Reassigning another instance's private field compiles because C# private access is
            // per type. After this, cloneP's properties read from whatever EntityCustom.Clone
            // returned, and the store made by the constructor is no longer referenced by cloneP.
            cloneP.entityCus = this.entityCus.Clone();
            return cloneP;
        }

        /// <summary>
        /// 把对象列表里面的对应属性通过字符连接，返回(empty的时候返回比如：'',null的时候返回'')
        /// </summary>
        /// <param name="trim">是否剔除首尾空格</param>
        public static string ConnectValuesWithChar(IList<Bill_orders> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null list and an empty list both return null before ValuesConnectUtil is reached,
            // so callers must be ready for null.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            // Builds a parallel list of stores in the same order as the input, so values reach
            // ValuesConnectUtil in list order.
            IList<EntityCustom> entityCustomList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Each element must be non-null; a null entry throws NullReferenceException when
                // its EntityCustom is read.
                entityCustomList.Add(list[i].EntityCustom);
            }
            // Looking up fieldName, wrapping and trimming all happen inside ValuesConnectUtil;
            // this method only turns the order list into the store list it takes.
            return ValuesConnectUtil.ConnectValuesWithChar(entityCustomList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// 把对象列表里面的对应属性通过逗号符拼接
        /// </summary>
        /// <param name="trim">是否剔除首尾空格</param>
        public static string ConnectValuesWithChar(IList<Bill_orders> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Same as calling the five-argument overload with ',' as the separator, so the null
            // and empty handling above applies unchanged.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }



        /// <summary>
        /// 根据数据库转化得到的DataTable来生成实体列表
        /// </summary>
        public static IList<Bill_orders> TransDataTableToEntityList(DataTable dt)
        {
            // A table with zero rows yields an empty list, not null; a null dt throws when dt.Rows
            // is read.
            IList<Bill_orders> list = new List<Bill_orders>();
            // One variable is reused across rows, but each row assigns a new instance to it, so
            // every list entry is a distinct order with its own store.
            Bill_orders entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_orders();
                // Copies every column, including ones no property reads; a table with 3 rows and 4
                // columns gives 3 entities after 12 SetValue calls.
                foreach (DataColumn col in dt.Columns)
                {
                    // The column's name is passed as the key and the cell is passed as read from
                    // the DataRow, DBNull included; no type conversion happens in this loop, and
                    // it is left to the DataConvert call in each getter.
                    entity.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
                }
                // Entities are added in row order, so list index i matches dt.Rows[i].
                list.Add(entity);
            }
            return list;
        }
    }
}
