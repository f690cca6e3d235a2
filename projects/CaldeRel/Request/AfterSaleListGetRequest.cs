/*
 * Describes the aftersale_list call and turns its filters into API parameters. Paging, status and
 * type are always sent, even at 0, while the modification time window is sent only when both ends
 * are set, as seconds from the Unix epoch.
 */
using CaldeRel.Response;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CaldeRel.Request
{
    /// <summary>
    /// 获取售后单列表请求
    /// </summary>
    public class AfterSaleListGetRequest : BaseRequest<AfterSaleListGetResponse>
    {
        /// <summary>
        /// 当前页数
        /// </summary>
        public int JPage { get; set; }
        /// <summary>
        /// 每页取多少条记录，默认50
        /// </summary>
        public int JPagesize { get; set; }
        /// <summary>
        /// 1:待审核（不传 默认查询待审核状态)、2:已同意退换货、0：已过期、3：已驳回、4：已同意仅退款退货、5：仅退款未退货审核通过、6：已退货、7：一次性退款、8：待商家退货审核通过(超时30天)、9=待确认退款(超时30自动退款)
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 开始时间(售后单修改时间,时间格式:yyyy-MM-dd HH:mm:ss)
        /// </summary>
        public DateTime StarModifiedTime { get; set; }
        /// <summary>
        /// 结束时间(售后单修改时间,时间格式:yyyy-MM-dd HH:mm:ss)
        /// </summary>
        public DateTime EndModifiedTime { get; set; }
        /// <summary>
        /// 售后单类型[0或空：全部，1：退货，2：退款]
        /// </summary>
        public int AftersaleType { get; set; }

        public AfterSaleListGetRequest()
        {
            // Status defaults to 1 so a request that never sets it asks for that status rather
            // than 0.
            Status = 1;
        }

        public override string GetApiName()
        {
            return "aftersale_list";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary dic = new MDictionary();
            dic.Add("jPage", JPage);
            dic.Add("jPagesize", JPagesize);
            dic.Add("status", Status);
            // DateTime.MinValue marks an unset end; if either end is unset the modified_time
            // filter is left out.
            if (StarModifiedTime > DateTime.MinValue && EndModifiedTime > DateTime.MinValue)
            {
                // Sent as "start|end", for example "60|120" for one and two minutes past the
                // epoch.
                dic.Add("modified_time", string.Concat(ConvertDateTimeInt(StarModifiedTime), "|", ConvertDateTimeInt(EndModifiedTime)));
            }
            dic.Add("aftersaleType", AftersaleType);

            //合并业务参数
            if (BusinessParams != null)
            {
                dic.AddAll(BusinessParams);
            }

            return dic;
        }

        private int ConvertDateTimeInt(DateTime time)
        {
            // The epoch is shifted to local time, so a local time is measured from the UTC epoch;
            // at UTC+8 the epoch becomes 08:00 local, and a time one minute after that gives 60.
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            return (int)(time - startTime).TotalSeconds;
        }


        public override void Validate()
        {

        }
    }
}
