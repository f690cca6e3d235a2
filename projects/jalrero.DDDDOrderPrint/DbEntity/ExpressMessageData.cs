/*
 * Carries tracking data for one shipment: its shop, order and logistics company, its waybill
 * number, two integer state flags and the list of tracking messages. It holds only auto-properties
 * with no logic, so callers fill and read it directly.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace jalrero.DDDDOrderPrint.DbEntity
{
    public class ExpressMessageData
    {
        /// <summary>
        /// 物流公司
        /// </summary>
        public int Logisticscompanyid
        {
            get;
            set;
        }

        /// <summary>
        /// 店铺Id
        /// </summary>
        public int Shopid
        {
            get;
            set;
        }

        /// <summary>
        /// 订单code
        /// </summary>
        public string Ordercode
        {
            get;
            set;
        }

        /// <summary>
        /// 物流单号
        /// </summary>
        public string Logisticsno
        {
            get;
            set;
        }

        /// <summary>
        /// 运单异常状态标记
        /// </summary>
        public int ExpressUnusualState
        {
            get;
            set;
        }

        /// <summary>
        /// 配送状态
        /// </summary>
        public int ExpressState
        {
            get;
            set;
        }

        /// <summary>
        /// 物流流转情况
        /// </summary>
        public IList<string> MessageList
        {
            // Left null until a caller assigns a list; nothing here creates it.
            get;
            set;
        }

    }
}
