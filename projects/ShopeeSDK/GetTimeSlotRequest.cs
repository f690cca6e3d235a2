/*
 * Describes a pickup time slot request. It names the logistics timeslot path and its full
 * endpoint, and sends Ordersn and AddressId under the keys ordersn and address_id. The reply maps
 * to GetTimeSlotResponse.
 */
using System.Collections.Generic;



using System.Web;

using ShopeeSDK.Response;



/// <summary>

///GetTimeSlotRequest 的摘要说明

/// </summary>

namespace ShopeeSDK

{
    public class GetTimeSlotRequest : Request.IShopeeRequest<GetTimeSlotResponse>

    {

        /// <summary>

        /// 订单

        /// </summary>

        public string Ordersn { get; set; }

        /// <summary>

        /// 地址代码

        /// </summary>

        public string AddressId { get; set; }



        public string GetApiName()

        {

            return "/api/v1/logistics/timeslot/get";

        }



        public string GetApiUrl()

        {

            return "https://partner.shopeemobile.com/api/v1/logistics/timeslot/get";

        }



        public IDictionary<string, string> GetParameters()

        {

            return new ShopeeDictionary { { "ordersn", Ordersn }, { "address_id", AddressId} };

        }





}

}
