// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System.Collections.Generic;
using Newtonsoft.Json;
using ShopeeSDK.Response;

namespace ShopeeSDK.Request
{
    /// <summary>
    /// 物流初始化（发货）：上门取件带地址与时间段，自送带网点、寄件人与运单号，非集成物流只带运单号。
    /// </summary>
    public class InitRequest : IShopeeRequest<InitResponse>
    {
        public string OrderSn { get; set; }

        public bool IsPickUp { get; set; }

        public bool IsDropOff { get; set; }

        public bool IsNonIntegrated { get; set; }

        /// <summary>
        /// 取件地址
        /// </summary>
        public int AddressId { get; set; }

        /// <summary>
        /// 取件时间段
        /// </summary>
        public string PickupTimeId { get; set; }

        /// <summary>
        /// 自送网点
        /// </summary>
        public int BranchId { get; set; }

        public string SenderRealName { get; set; }

        public string TrackingNo { get; set; }

        public string GetApiName()
        {
            return "/api/v1/logistics/init";
        }

        public string GetApiUrl()
        {
            return "https://partner.shopeemobile.com/api/v1/logistics/init";
        }

        public IDictionary<string, string> GetParameters()
        {
            ShopeeDictionary parameters = new ShopeeDictionary();
            parameters.Add("ordersn", this.OrderSn);
            if (this.IsPickUp)
            {
                parameters.Add("pickup", JsonConvert.SerializeObject(new Dictionary<string, object> { { "address_id", this.AddressId }, { "pickup_time_id", this.PickupTimeId } }));
            }
            if (this.IsDropOff)
            {
                parameters.Add("dropoff", JsonConvert.SerializeObject(new Dictionary<string, object> { { "branch_id", this.BranchId }, { "sender_real_name", this.SenderRealName }, { "tracking_no", this.TrackingNo } }));
            }
            if (this.IsNonIntegrated)
            {
                parameters.Add("non_integrated", JsonConvert.SerializeObject(new Dictionary<string, object> { { "tracking_no", this.TrackingNo } }));
            }
            return parameters;
        }
    }
}
