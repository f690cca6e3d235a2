// OrderListHighSearchConditionEntity of the order query tool: copied from projects/jalrero.OrderPrint/DbEntity/ViewEntity/OrderListHighSearchConditionEntity.cs (the same class of another order tool) and fitted to this tool.
using System;

namespace jalrero.OrderSaleCount.DbEntity.ViewEntity
{
    /// <summary>
    /// Advanced order search filter. Int filters use -1 for no restriction; string filters use null
    /// for no condition, so an empty string still counts as a filter.
    /// </summary>
    public class OrderListHighSearchConditionEntity
    {
        /// <summary>
        /// Public fields rather than properties; serialisers that only map properties will skip
        /// these four.
        /// </summary>
        public string addressProvince;
        public string addressCity;
        public string addressDistrict;
        public string scanSearch;


        /// <summary>
        ///要搜索的店铺Id  -1代表全部店铺
        /// </summary>
        public int shopId
        {
            get;
            set;
        }
        /// <summary>
        /// 支付方式 -1 代表全部
        /// </summary>
        public int payType
        {
            get;
            set;
        }
        /// <summary>
        /// 订单状态 -1代表全部
        /// </summary>
        public int orderState
        {
            get;
            set;
        }
        /// <summary>
        /// 退款状态 -1代表全部
        /// </summary>
        public int refundState
        {
            get;
            set;
        }
        /// <summary>
        /// 快递打印状态 -1代表全部 
        /// </summary>
        public int expressPrintState
        {
            get;
            set;
        }
        /// <summary>
        /// 发货单打印状态 -1代表全部 
        /// </summary>
        public int sendPrintState
        {
            get;
            set;
        }
        /// <summary>
        /// 是否评价 -1代表全部
        /// </summary>
        public int evaluateState
        {
            get;
            set;
        }
        /// <summary>
        /// 备注颜色 -1代表全部
        /// </summary>
        public int remarkColor
        {
            get;
            set;
        }
        /// <summary>
        /// 修改过地址 -1代表全部
        /// </summary>
        public int billOfLoading
        {
            // Filters on whether the address was changed, despite the property name.
            get;
            set;
        }


        /// <summary>
        /// 要搜索的订单编号 null代表为用户添加查询条件
        /// </summary>
        public string orderCode
        {
            get;
            set;
        }

        public string nums
        {
            get;
            set;
        }

        /// <summary>
        /// ///要搜索的买家会员名 null代表为用户添加查询条件
        /// </summary>
        public string buyerNick
        {
            get;
            set;
        }
        /// <summary>
        /// 要搜索的商品名 null代表为用户添加查询条件
        /// </summary>
        public string productName
        {
            get;
            set;
        }
        /// <summary>
        ///要搜索的商品编码 null代表为用户添加查询条件
        /// </summary>
        public string productCode
        {
            get;
            set;
        }

        /// <summary>
        /// 收件人姓名 
        /// </summary>
        public string receiverName
        {
            get;
            set;
        }

        /// <summary>
        /// 收件人电话 
        /// </summary>
        public string receiverPhone
        {
            get;
            set;
        }

        /// <summary>
        /// 收件人地址 
        /// </summary>
        public string receiverAddress
        {
            get;
            set;
        }


        /// <summary>
        /// 买家给卖家的留言
        /// </summary>
        public string buyerMessage
        {
            get;
            set;
        }

        /// <summary>
        /// 要搜索的支付宝订单 null代表为用户添加查询条件
        /// </summary>
        public string TradeCode
        {
            get;
            set;
        }

        /// <summary>
        /// 要搜索的付款账号 null代表为用户添加查询条件
        /// </summary>
        public string paypalAccount
        {
            get;
            set;
        }

        /// <summary>
        /// 要搜索的物流单号 null代表为用户添加查询条件
        /// </summary>
        public string logisticsNo
        {
            get;
            set;
        }

        /// <summary>
        /// 要搜索的卖家备注 null代表为用户添加查询条件
        /// </summary>
        public string sellerRemark
        {
            get;
            set;
        }

        /// <summary>
        /// 下单时间状态 代表全部
        /// </summary>
        public int orderTimeState
        {
            // Selects a preset order-time range; orderStartTime and orderEndTime give the bounds.
            get;
            set;
        }

        public DateTime orderStartTime
        {
            get;
            set;
        }

        public DateTime orderEndTime
        {
            get;
            set;
        }

        /// <summary>
        /// 要搜索的下单时间限定值 -1 代表全部
        /// </summary>
        public int payTimeState
        {
            // Despite its summary, this filters pay time through payStartTime and payEndTime.
            get;
            set;
        }

        public DateTime payStartTime
        {
            get;
            set;
        }

        public DateTime payEndTime
        {
            get;
            set;
        }


        /// <summary>
        /// 要搜索的下单时间限定值 -1 代表全部
        /// </summary>
        public int sendtTimeState
        {
            // Despite its summary, this filters send time through sendStartTime and sendEndTime.
            get;
            set;
        }

        public DateTime sendStartTime
        {
            get;
            set;
        }

        public DateTime sendEndTime
        {
            get;
            set;
        }

        /// <summary>
        /// 要搜索的快递单打印时间限定值 -1 代表全部
        /// </summary>
        public int printTimeState
        {
            // Uses printStartTime and printEndTime as bounds.
            get;
            set;
        }

        public DateTime printStartTime
        {
            get;
            set;
        }

        public DateTime printEndTime
        {
            get;
            set;
        }
        /// <summary>
        /// 要搜索的省份
        /// </summary>
        public string Province
        {
            // Separate from the addressProvince field above; both exist.
            get;
            set;
        }
    }
}
