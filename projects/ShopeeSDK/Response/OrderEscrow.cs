/*
 * Maps an order's escrow details from JSON. The nested activity, bank account, income details and
 * item lists use their own mapped types, while ids, rate, currency, channel and country are plain
 * strings.
 */
using System.Collections.Generic;




using Newtonsoft.Json;



/// <summary>

///OrderEscrow 的摘要说明

/// </summary>

namespace ShopeeSDK.Response

{
    public class OrderEscrow

    {

        [JsonProperty("activity")]

        public List<ActivityItemEscrow> Activity { get; set; }



        [JsonProperty("payee_id")]

        public string Payee_Id { get; set; }



        [JsonProperty("shipping_carrier")]

        public string Shipping_Carrier { get; set; }



        /// <summary>
        /// The exchange rate is kept as text, so any currency conversion must parse it first.
        /// </summary>
        [JsonProperty("exchange_rate")]

        public string Exchange_Rate { get; set; }



        [JsonProperty("bank_account")]

        public BankAccountEscrow Bank_Account { get; set; }



        /// <summary>
        /// income_details is the only property whose C# name keeps the lowercase JSON spelling; the
        /// attribute, not the property name, decides the mapping.
        /// </summary>
        [JsonProperty("income_details")]

        public IncomeDetailsEscrow income_details { get; set; }



        [JsonProperty("country")]

        public string Country { get; set; }



        [JsonProperty("escrow_currency")]

        public string Escrow_Currency { get; set; }



        [JsonProperty("escrow_channel")]

        public string Escrow_Channel { get; set; }



        [JsonProperty("items")]

        public IList<ItemsItemEscrow> Items { get; set; }



        [JsonProperty("ordersn")]

        public string OrderSn { get; set; }

        [JsonProperty("fm_tn")]

        public string Fm_Tn { get; set; }

    }

}
