// DownloadMessage and OrderConditionEntity: the download result and conditions of this tool, with the members that DownloadOfOrderDetailService (part 134) reads and sets; no part of this tool holds them.
using System;

namespace jalrero.JGOrderPrint.DbEntity.ViewEntity
{
    public class DownloadMessage
    {
        public bool IsOk { get; set; }

        public string ErrorMessage { get; set; }

        public long TotalResults { get; set; }
    }

    public class OrderConditionEntity
    {
        public int ShopId { get; set; }

        /// <summary>
        /// DownloadTypeEnum.Create by creation time, any other value by update time.
        /// </summary>
        public string CreateOrUpdate { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        /// <summary>
        /// ';'-separated states, each queried on its own.
        /// </summary>
        public string State { get; set; }

        public bool IsSearchByCode { get; set; }

        /// <summary>
        /// ';'-separated order numbers.
        /// </summary>
        public string OrderCodes { get; set; }
    }
}
