/*
 * Builds an item-add request and serializes its list fields here into JSON array text: image
 * strings as quoted values, category ids as bare numbers and SKUs as objects. Because these values
 * start with "[", DefaultClient's BuildeQuery copies them into the business JSON unquoted, while
 * scalar fields become JSON strings. Validate requires version, item name and images before any
 * call.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using PelleVio.Response.Product;
using PelleVio.Domain.Sku;


namespace PelleVio.Request.Product
{
	
	public class VWareAddRequest : BaseRequest<VWareAddResponse>
    {
		private string _ApiVersion;
        private string _ItemName;
        private string[] _Imgs;
        private string _Price;
        private int _Stock;
        private string _MerchantCode;
		private int[] _CateIds;
        private IList<VSku> _Skus;

        public string ApiVersion
        {
            get { return _ApiVersion; }
            set { _ApiVersion = value; }
        }

        public string ItemName
        {
            get { return _ItemName; }
            set { _ItemName = value; }
        }

        public string[] Imgs
        {
            get { return _Imgs; }
            set { _Imgs = value; }
        }

        public string Price
        {
            get { return _Price; }
            set { _Price = value; }
        }

        public int Stock
        {
            get { return _Stock; }
            set { _Stock = value; }
        }        

        public string MerchantCode
        {
            get { return _MerchantCode; }
            set { _MerchantCode = value; }
        }
          

		public int[] CateIds
		{
			get { return _CateIds; }
			set { _CateIds = value; }
		}


        public IList<VSku> Skus
        {
            get { return _Skus; }
            set { _Skus = value; }
        }

        public override string GetApiName()
        {
            return "selvefen.item.add";
        }

        public override string GetApiVsersion()
        {
            return ApiVersion;
        }

        public override System.Collections.Generic.IDictionary<string, string> GetBusinessParams()
        {
            VDictionary parameters = new VDictionary();
            parameters.Add("item_name", ItemName);
            // Example: Imgs {"a.jpg","b.jpg"} becomes ["a.jpg","b.jpg"]; a null or empty array
            // becomes [].
            parameters.Add("imgs", JointStr(Imgs));
            parameters.Add("price", Price);
            parameters.Add("stock", Stock);            
            parameters.Add("merchant_code", MerchantCode);
            // Example: CateIds {3,7} becomes [3,7], with no quotes around the numbers.
            parameters.Add("cate_ids", JointInt(CateIds));
            parameters.Add("skus", JointList(Skus));           
            // 添加额外文本参数
            if (null != this.BusinessParams)
            {
                parameters.AddAll(this.BusinessParams);
            }
            return parameters;
        }

        /// <summary>
        /// Each SKU becomes an object with title, price, stock and sku_merchant_code, all written
        /// as JSON strings through JsonText, so a stock of 5 is sent as "5". A comma follows every
        /// object and the last one is trimmed before the closing bracket; with no SKUs the result
        /// is [].
        /// </summary>
        private string JointList(IList<VSku> skus)
        {
            //skus - 值为object对象类型skus。否
            //title - skus - 值为string。仅在有skus情况下必须填写。 表示多属性商品的属性选项，如一个商品可以有 红，黄，黑， 大，中，小 多个属性选项
            //price - skus - 值为string。仅在有skus情况下必须填写。 表示商品多属性的价格
            //stock - skus - 值为string。仅在有skus情况下必须填写。 表示多属性商品SKU的库存
            //sku_merchant_code - skus - 值为 string， 部份商品在有skus情况下必须填写。 商家编码，可以为空但是不能超过64个字符串
            //采用无序列表输出
            string result = "[";
            if (skus != null && skus.Count > 0)
            {
                for (int i = 0; i < skus.Count; i++)
                {
                    result += "{\"title\":" + JsonText(skus[i].Title) + ",\"price\":" + JsonText(skus[i].Price) + ",\"stock\":" + JsonText(skus[i].Stock) + ",\"sku_merchant_code\":" + JsonText(skus[i].SkuMerchantCodes) + "},";
                }
            }
            // TrimEnd removes the comma after the last element; for an empty list there is none,
            // and "[" plus "]" gives [].
            result = result.TrimEnd(new char[1] { ',' })+"]";
            return result;
        }

        private string JointStr(string[] atterStr)
        {
            string result = "[";
            if (atterStr != null && atterStr.Length > 0)
            {
                for (int i = 0; i < atterStr.Length; i++)
                {
                    result += JsonText(atterStr[i]) + ",";
                }
            }
            result = result.TrimEnd(new char[1] { ',' })+"]";
            return result;
        }

        private static string JsonText(object value)
        {
            return JsonConvert.ToString(string.Format("{0}", value));
        }

        /// <summary>
        /// Writes the ints as bare JSON numbers, unlike JointStr and JointList, which quote every
        /// value.
        /// </summary>
        private string JointInt(int[] atterInt)
        {
            string result = "[";
            if (atterInt != null && atterInt.Length > 0)
            {
                for (int i = 0; i < atterInt.Length; i++)
                {
                    result += string.Format("{0}", atterInt[i]) + ",";
                }
            }
            result = result.TrimEnd(new char[1] { ',' })+"]";
            return result;
        }

        /// <summary>
        /// Price, stock, merchant code, categories and SKUs are not checked here.
        /// </summary>
        public override void Validate()
        {
            RequestValidator.ValidateRequired("version", ApiVersion);            
            RequestValidator.ValidateRequired("item_name", ItemName);
            RequestValidator.ValidateRequired("imgs", Imgs);
        }
    }
}
