/*
 * Models one order's escrow reply for Json.NET deserialization. Every field is a plain string
 * matched to its snake_case key. The income_details value goes through the nested converter, so
 * nested data arrives as text rather than as typed objects.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ShopeeSDK.Response
{
	public class orderEscrow
	{
		[JsonProperty("ordersn")]
		public string ordersn { get; set; }

		[JsonProperty("country")]
		public string country { get; set; }

		/// <summary>
		/// Kept as raw JSON text; any nested structure is not deserialized here.
		/// </summary>
		[JsonProperty("income_details")]
		[JsonConverter(typeof(RawJsonStringConverter))]
		public string income_details { get; set; }

		[JsonProperty("local_currency")]
		public string local_currency { get; set; }


		/// <summary>
		/// Amounts stay strings here, so callers must parse them to do arithmetic.
		/// </summary>
		[JsonProperty("total_amount")]
		public string total_amount { get; set; }


		[JsonProperty("coin")]
		public string coin { get; set; }


		[JsonProperty("voucher")]
		public string voucher { get; set; }


		[JsonProperty("voucher_seller")]
		public string voucher_seller { get; set; }


		[JsonProperty("seller_rebate")]
		public string seller_rebate { get; set; }


		[JsonProperty("actual_shipping_cost")]
		public string actual_shipping_cost { get; set; }


		[JsonProperty("shipping_fee_rebate")]
		public string shipping_fee_rebate { get; set; }


		[JsonProperty("commission_fee")]
		public string commission_fee { get; set; }


		[JsonProperty("voucher_code")]
		public string voucher_code { get; set; }


		[JsonProperty("voucher_name")]
		public string voucher_name { get; set; }


		[JsonProperty("escrow_amount")]
		public string escrow_amount { get; set; }


		[JsonProperty("credit_card_promotion")]
		public string credit_card_promotion { get; set; }


		[JsonProperty("shipping_carrier")]
		public string shipping_carrier { get; set; }


		[JsonProperty("escrow_currency")]
		public string escrow_currency { get; set; }

		/// <summary>
		/// Turns whatever JSON income_details holds into a string.
		/// </summary>
		private class RawJsonStringConverter : JsonConverter
		{
			public override bool CanConvert(Type objectType)
			{
				return objectType == typeof(string);
			}

			public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
			{
				JToken token = JToken.Load(reader);
				// Objects and arrays are written back out compactly, so {"a": 1} becomes the
				// string {"a":1}.
				if (token.Type == JTokenType.Object || token.Type == JTokenType.Array)
					return token.ToString(Formatting.None);
				// Scalars use JToken's explicit string cast, so 12.5 becomes "12.5" and a JSON
				// null becomes null.
				return (string)token;
			}

			public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
			{
				// Serializing emits the stored text as one quoted JSON string. Nested
				// income_details therefore goes out as a string, not an object.
				writer.WriteValue((string)value);
			}
		}

		
	}
}
