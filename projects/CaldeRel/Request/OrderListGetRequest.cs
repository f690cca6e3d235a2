/*
 * Builds the order_list call's parameters: paging, status filter, detail flag and optional
 * creation and modification time ranges. Each range is sent as two Unix-second values joined by a
 * pipe, and is sent only when both ends are later than DateTime.MinValue; otherwise its key is
 * left out. Extra base-class business parameters are appended last.
 */
using System;
using System.Collections.Generic;
using CaldeRel.Parser;
using CaldeRel.Response;

namespace CaldeRel.Request
{
    public class OrderListGetRequest : BaseRequest<OrderListGetResponse>
    {
        /// <summary>
        /// Page number
        /// </summary>
        public int JPage { get; set; }

        /// <summary>
        /// Page size
        /// </summary>
        public int JPagesize { get; set; }

        /// <summary>
        /// 订单状态筛选条件(UN=未确认,WAIT=等待下载,WDOWNLOAD=已经确认,CANCEL=已取消,TEMP=草稿),list 批量使用
        /// </summary>
        public string JOrderStatus { get; set; }

        /// <summary>
        /// 下单时间-开始
        /// </summary>
        public DateTime StarCreateTime { get; set; }

        /// <summary>
        /// 下单时间-结束
        /// </summary>
        public DateTime EndCreateTime { get; set; }

        private string CreateTime { get; set; }

        /// <summary>
        /// 订单修改时间-开始
        /// </summary>
        public DateTime StarModifiedTime { get; set; }

        /// <summary>
        /// 订单修改时间-结束
        /// </summary>
        public DateTime EndModifiedTime { get; set; }

        private string ModifiedTime { get; set; }
        public int ShowDetail { get; set; }

        public override string GetApiName()
        {
            return "order_list";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            MDictionary txtParams = new MDictionary();
            txtParams.Add("jPage", JPage);
            txtParams.Add("jPagesize", JPagesize);
            txtParams.Add("jOrderStatus", JOrderStatus);
            // Default DateTime values mean unset; if only one end is given, the whole range is
            // omitted.
            if (this.StarCreateTime > DateTime.MinValue && this.EndCreateTime > DateTime.MinValue)
            {
                txtParams.Add("create_time", string.Concat(ConvertDateTimeInt(this.StarCreateTime), "|", ConvertDateTimeInt(this.EndCreateTime)));
            }
            if (this.StarModifiedTime > DateTime.MinValue && this.EndModifiedTime > DateTime.MinValue)
            {
                txtParams.Add("modified_time", string.Concat(ConvertDateTimeInt(this.StarModifiedTime), "|", ConvertDateTimeInt(this.EndModifiedTime)));
            }
            txtParams.Add("show_detail", ShowDetail);

            if (this.BusinessParams != null)
            {
                txtParams.AddAll(this.BusinessParams);
            }
            return txtParams;
        }

        private int ConvertDateTimeInt(System.DateTime time)
        {
            // The epoch, taken as UTC, is shifted to local clock time, so local times subtract to
            // true seconds: in UTC+8, startTime is 1970-01-01 08:00 and 08:01:40 yields 100.
            System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // The cast drops fractional seconds.
            return (int)(time - startTime).TotalSeconds;
        }

        public override void Validate()
        {
        }



    }
}
