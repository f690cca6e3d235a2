using OBLALIA.Response;
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.PDDOrderPrint.Dao
{
    /// <summary>
    /// Local order model built from a downloaded OrderIN. Only the fields copied in the OrderIN
    /// constructor are filled; the rest stay null or zero unless set elsewhere.
    /// </summary>
    public class PddOrder : ICloneable
    {
        /// <summary>
        /// 订单系统器结果返回，标识一个是否下载成功
        /// </summary>
        public string Result { get; set; }
        /// <summary>
        /// 付款时间 [格式]:yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string PayTime { get; set; }
        /// <summary>
        /// 未发货（拍下减库存、付款减库存）的原因描述
        /// </summary>
        public string Cause { get; set; }
        /// <summary>
        /// 买家昵称
        /// </summary>
        public string BuyerName { get; set; }
        /// <summary>
        /// 该订单对应的买家paipai号（buyer_uin=买家QQ号+10）
        /// </summary>
        public string BuyerID { get; set; }
        /// <summary>
        /// 下单时间 [格式]:yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string CreatedTime { get; set; }
        /// <summary>
        /// 国家
        /// </summary>
        public string Country { get; set; }
        /// <summary>
        /// 省份
        /// </summary>
        public string Province { get; set; }
        /// <summary>
        /// 城市
        /// </summary>
        public string City { get; set; }
        /// <summary>
        /// 区县
        /// </summary>
        public string Town { get; set; }
        /// <summary>
        /// 收货详细地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 邮政编码
        /// </summary>
        public string Zip { get; set; }
        /// <summary>
        /// 买家email地址
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// 买家电话
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// 总价：订单总价&gt;0，格式[金额$运费]：如200$2.0表示价格200元，运费2元
        /// </summary>
        public string OrderAmount { get; set; }
        /// <summary>
        /// 商品价格
        /// </summary>
        public string GoodsAmount { get; set; }
        /// <summary>
        /// 店铺优惠总金额，未登录优惠金额为0。
        /// </summary>
        public string DiscountAmount { get; set; }
        /// <summary>
        /// 物流公司名称
        /// </summary>
        public string LogisticsName { get; set; }
        /// <summary>
        /// 快递单号
        /// </summary>
        public string TrackingNumber { get; set; }
        /// <summary>
        /// 发货时间 [格式]:yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string ShippingTime { get; set; }
        /// <summary>
        /// 实际支付邮费
        /// </summary>
        public string Postage { get; set; }
        /// <summary>
        /// 统一支付序列号（paipai依据此序列号订单统一支付）
        /// </summary>
        public string PayNo { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayType { get; set; }
        /// <summary>
        /// 买家身份证号，
        /// 当category_root_id为1的情况下不为空。
        /// </summary>
        public string IdNum { get; set; }
        /// <summary>
        /// 买家留言
        /// </summary>
        public string CustomerRemark { get; set; }
        /// <summary>
        /// 卖家备注
        /// </summary>
        public string SellMemo { get; set; }
        /// <summary>
        /// 发票抬头
        /// </summary>
        public string InvoiceTitle { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string Order_Sn { get; set; }
        /// <summary>
        /// 是否定金预售订单：
        /// 1.是；
        /// 0.否；
        /// </summary>
        public int Is_Pre_Sale { get; set; }
        /// <summary>
        /// 售后状态：
        /// 1无售后或售后关闭，
        /// 2售后处理中，
        /// 3退款中，
        /// 4退款成功
        /// </summary>
        public int Refund_Status { get; set; }
        /// <summary>
        /// 订单状态:
        /// 1:已下单，等待支付
        /// 2:已付款，等待发货
        /// 3:已发货
        /// 5:已拒收
        /// 8:已取消
        /// </summary>
        public int Order_Status { get; set; }
        /// <summary>
        /// 风控状态: 
        /// 0:正常
        /// 4:缺少对应的退货商品；
        /// 9:黑客帮钻单会员；
        /// </summary>
        public int Risk_Control_Status { get; set; }
        /// <summary>
        /// 订单实付金额，具体计算公式如下：实付金额 = 订 单金额-店铺优惠金额+实付运费金额（商品价格+实付运费-优惠金额）  注：订单状态为待支付时不会返回该信息
        /// </summary>
        public decimal Pay_Amount { get; set; }
        /// <summary>
        /// 平台优惠金额
        /// </summary>
        public string Platform_Discount { get; set; }
        /// <summary>
        /// 预计最晚发货时间，定金预售订单则为页面展示的定金最晚支付时间
        /// </summary>
        public string Last_Ship_Time { get; set; }
        /// <summary>
        /// 发货时间
        /// </summary>
        public string Shipping_Time { get; set; }
        /// <summary>
        /// 商家备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 备注(拆分订单字段）
        /// </summary>
        public string BuyerMemo { get; set; }
        /// <summary>
        /// 拼多多的订单邮寄费用
        /// </summary>
        public decimal PostAge { get; set; }
        /// <summary>
        /// 确认收货时间:yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string Confirm_Time { get; set; }
        /// <summary>
        /// 商家优惠金额
        /// </summary>
        public decimal Discount_Amount { get; set; }
        /// <summary>
        /// 收件人电话
        /// </summary>
        public string Receiver_Phone { get; set; }
        /// <summary>
        /// 收货人姓名
        /// </summary>
        public string Receiver_Name { get; set; }
        /// <summary>
        /// 拼多多买家使用优惠券的金额
        /// </summary>
        public string Seller_Discount { get; set; }
        /// <summary>
        /// The five fields below carry no doc comment. Their meanings come from the values copied
        /// in the OrderIN constructor.
        /// </summary>
        public string capital_free_discount { get; set; }
        public int After_sales_status { get; set; }
        public int MtkType { get; set; }
        public int RemarkTag { get; set; }
        public int GroupStatus { get; set; }

        /// <summary>
        /// Holds the same list instance as the source order, not a copy, so changes made through
        /// either object show in both.
        /// </summary>
        public IList<Item_List> ItemList { get; set; }
        public string Tracking_Number { get; set; }
        public string Logistics_Id { get; set; }

       /// <summary>
       /// Also shares the source order's list instance.
       /// </summary>
       public IList<Gift_List> Gift_List { get; set; }
        /// <summary>
        /// 拼多多订单赠品
        /// </summary>
        public IList<Extra_Delivery_List> Extra_Delivery { get; set; }


        /// <summary>
        /// Copies fields one by one from the downloaded order. A field added to OrderIN is not
        /// mapped until it is added here. A null order throws on the first access.
        /// </summary>
        public PddOrder(OrderIN order)
        {

            this.Order_Sn = order.Order_Sn;  //订单编号
            this.Is_Pre_Sale = order.Is_Pre_Sale;  //是否定金预售订单
            this.Refund_Status = order.Refund_Status;  //售后状态
            this.Order_Status = order.Order_Status;  //订单状态
            this.Risk_Control_Status = order.Risk_Control_Status;  //风控状态
            this.Pay_Amount = order.Pay_Amount;  //订单实付金额
            this.Platform_Discount = order.Platform_Discount;  //平台优惠金额
            this.Last_Ship_Time = order.Last_Ship_Time;  //最晚发货时间
            this.Shipping_Time = order.Shipping_Time;  //发货时间
            this.Remark = order.Remark;  //备注
            this.BuyerMemo = order.BuyerMemo;  //备注(拆分订单字段）
            this.PostAge = order.PostAge;  //拼多多的订单邮寄费用
            this.Confirm_Time = order.Confirm_Time;  //确认收货时间
            this.Discount_Amount = order.Discount_Amount;  //商家优惠金额
            this.ItemList = order.Item_List;  //拼多多的
            // Tracking_Number and TrackingNumber are separate properties. Only Tracking_Number is
            // filled here.
            this.Tracking_Number = order.Tracking_Number;  //也是快递单号，该字段已不再更新，等同于shipping_id字段
            this.Logistics_Id = (order.Logistics_Id);  //物流公司编码
            this.Receiver_Phone = order.Receiver_Phone;  //收件人电话
            this.Receiver_Name = order.Receiver_Name;  //收货人姓名
            //以下是与拍拍网差异项
            this.Country = order.Country;  //国家
            this.Province = order.Province;  //省份
            this.City = order.City;  //市名称
            this.Town = order.Town;  //区县
            this.Address = order.Address;  //详细地址
            this.Seller_Discount = order.Seller_Discount;  //拼多多买家使用优惠券的金额
            this.capital_free_discount = order.Capital_Free_Discount;
            // Empty or null after-sales text becomes 0, a value outside the 1 to 4 range.
            // Non-empty text goes through DataConvert.ToInt.
            this.After_sales_status = string.IsNullOrEmpty( order.After_sales_status )? 0 : DataConvert.ToInt(order.After_sales_status);  //售后类型：无售后或售后关闭 1，售后处理中 2，退款中 3，退款成功 4
            // The source field is Mkt_Biz_Type. The property name MtkType differs from it.
            this.MtkType = order.Mkt_Biz_Type;  //交易类型：正常交易 0，营销支持交易 1
            this.RemarkTag = order.Remark_Tag; //备注标记旗帜
            this.GroupStatus = order.Group_Status;  //拼团状态：未成团 0，已成团 1
            this.Gift_List = order.Gift_List;  //拼多多赠品参加赠送活动得到的赠品
            this.Extra_Delivery = order.Extra_Delivery_List;  //拼多多订单赠品
        }

        /// <summary>
        /// Empty constructor; every property keeps its default value.
        /// </summary>
        public PddOrder()
        {
        }

        /// <summary>
        /// Ignores this instance and builds a new order from the given OrderIN, so the result
        /// depends only on the argument.
        /// </summary>
        public object Clone( OrderIN order )
        {
            return new PddOrder( order );
        }

        #region ICloneable 成员

        /// <summary>
        /// Returns a blank PddOrder, not a copy of this one. Callers expecting field values after
        /// Clone get defaults.
        /// </summary>
        public object Clone()
        {
            return new PddOrder();
        }

        #endregion
    }
}
