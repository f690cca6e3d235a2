// DownloadMessage and OrderConditionEntity: the download result and conditions of this tool, after the Chuchujie tool's (projects/
// jalrero.CCJOrderPrint/DbEntity/ViewEntity), with the members its download service reads and sets; no part of this tool holds them.
using System;

namespace jalrero.BELTETRAOrderPrint.DbEntity.ViewEntity
{
    public class DownloadMessage
    {
        public bool IsOk { get; set; }

        public string ErrorMessage { get; set; }

        public long TotalResults { get; set; }
    }

    public class OrderConditionEntity
    {
        public int ShopId { get; set; }      //店铺id,没有传0

        /// <summary>
        /// 下单时间段的起始时间
        /// </summary>
        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }   //截止时间

        /// <summary>
        /// 楚楚通订单状态，多个以';'分隔，各自查询；为空时查所有状态（0）
        /// </summary>
        public string State { get; set; }

        public string OrderCodes { get; set; }     //多个订单code用';'分隔开

        public bool IsSearchByCode { get; set; }

        public bool IsCoverProperty { get; set; }
    }
}
