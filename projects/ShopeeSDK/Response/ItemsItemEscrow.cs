/*
 * Maps one item line of an escrow reply, using JsonProperty to link snake_case JSON keys to
 * PascalCase properties. Only original_price and deal_price are typed as decimal; every other
 * field, including discounted_price, quantity_purchased and the id and flag fields, is kept as a
 * string.
 */
using Newtonsoft.Json;



/// <summary>

///ItemsItemEscrow 的摘要说明

/// </summary>

namespace ShopeeSDK.Response

{
    public class ItemsItemEscrow

    {

        /// <summary>
        /// Original_Price is a non-nullable decimal. A missing key leaves it at 0, and a numeric
        /// string such as "12.50" is converted. A JSON null or other text makes deserialization
        /// throw.
        /// </summary>
        [JsonProperty("original_price")]

        public decimal Original_Price { get; set; }



        /// <summary>
        /// The quantity stays text, so 3 arrives as "3" and must be parsed before any arithmetic.
        /// </summary>
        [JsonProperty("quantity_purchased")]

        public string Quantity_Purchased { get; set; }



        [JsonProperty("deal_price")]

        public decimal Deal_Price { get; set; }



        [JsonProperty("credit_card_promotion")]

        public string Credit_Card_Promotion { get; set; }



        [JsonProperty("item_name")]

        public string Item_Name { get; set; }



        [JsonProperty("discount_from_coin")]

        public string Discount_From_Coin { get; set; }



        [JsonProperty("item_sku")]

        public string Item_Sku { get; set; }



        [JsonProperty("variation_id")]

        public string Variation_Id { get; set; }



        [JsonProperty("variation_name")]

        public string Variation_Name { get; set; }



        [JsonProperty("add_on_deal_id")]

        public string Add_On_Deal_Id { get; set; }



        [JsonProperty("is_add_on_deal")]

        public string Is_Add_On_Deal { get; set; }



        [JsonProperty("item_id")]

        public string Item_Id { get; set; }



        [JsonProperty("discounted_price")]

        public string Discounted_Price { get; set; }



        [JsonProperty("discount_from_voucher_seller")]

        public string Discount_From_Voucher_Seller { get; set; }



        [JsonProperty("variation_sku")]

        public string Variation_Sku { get; set; }



        [JsonProperty("discount_from_voucher")]

        public string Discount_From_Voucher { get; set; }



        [JsonProperty("is_main_item")]

        public string Is_Main_Item { get; set; }



        [JsonProperty("seller_rebate")]

        public string Seller_Rebate { get; set; }

    }



}
