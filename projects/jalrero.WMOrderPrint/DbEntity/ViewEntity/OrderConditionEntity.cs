using Renrafen.CommonUtil;
using System;

namespace jalrero.WMOrderPrint.DbEntity.ViewEntity
{
    //订单列表查询条件
    public class OrderConditionEntity
    {
        //店铺id,没有传0
        public int ShopId { get; set; }      //店铺id,没有传0

        //系统类型id,没有传0
        public int SysId { get; set; }    //系统类型id,没有传0

        //订单支付状态
        public string Pay_Status { get; set; }  //订单支付状态

        //订单状态
        public string Order_Status { get; set; }  //订单状态

        //发货状态
        public string Delivery_Status { get; set; }   //发货状态

        //时间条件 付款时间 修改时间
        public string CreateOrUpdate { get; set; }     //时间条件 付款时间 修改时间

        //起始时间
        public DateTime StartTime { get; set; }  //起始时间

        //截止时间
        public DateTime EndTime { get; set; }   //截止时间

        //订单编码
        public string OrderCodes { get; set; }     //多个订单code用逗号分隔开

        //是否通过订单编码查找多个订单
        public bool IsSearchByCode { get; set; }

        //价格中是否包含运费
        public bool IsCoverProperty { get; set; }

        /// <summary>
        /// 筛选是否是供应商代发订单
        /// </summary>
        public bool Is_Supplier_Delivery { get; set; }
    }
}
