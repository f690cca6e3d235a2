/*
 * Carries one order's shipment and sync data, along with its item lines, as settable properties
 * with no behaviour of their own.
 */
using System;
using System.Collections.Generic;

namespace AmazonSDK.DTO
{
    public class AmazonApiUploadOfOrderDTO
    {
        /// <summary>
        /// 收货人ID
        /// </summary>
        public int TargetId { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string OrderCode { get; set; }

        /// <summary>
        /// 同步ID
        /// </summary>
        public int BillSendGoodsRelOrderId { get; set; }

        public int BillSendGoodsOperationId { get; set; }

        public string LogisticsCode { get; set; } // 物流渠道code

        public string LogisticsName { get; set; } // 物流渠道名称

        public int ArriveDays { get; set; } // 物流天数

        public DateTime DeliveryTime { get; set; } // 发货时间

        public string LogisticsNo { get; set; } // 物流单号

        public int ContentType { get; set; }// 数据内容的类型：0，全部   1，部分

        public int DataOperateValue { get; set; } //数据同步操作对象：0=不同步;1=同步出库信息;2=同步出库状态;3=同步包裹信息;4=同步包裹状态;5=物流信息同步出库信息和出库状态;5=物流信息及包裹信息同步出库状态;9=出库信息及包裹同步出库状态

        /// <summary>
        /// Not initialised, so it is null until a caller assigns a list.
        /// </summary>
        public List<OrderItemDTO> orderItemList { get; set; }
    }

}
