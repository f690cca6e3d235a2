// Stand-in for the Vipshop (VPH) open-platform client SDK (vipapis): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace vipapis.product
{
    /// <summary>MultiGetProductSkuResponse</summary>
    public class MultiGetProductSkuResponse
    {
    }

    /// <summary>VendorProductServiceHelper：供应商商品服务的参数与客户端</summary>
    public class VendorProductServiceHelper
    {
        /// <summary>multiGetProductSkuInfo_args：商品 SKU 查询参数</summary>
        public class multiGetProductSkuInfo_args
        {
            private int? vendor_id;
            private string barcode;
            private string brand_id;
            private string category_id;
            private string sn;
            private int? page;
            private int? limit;
            private string source;

            public int? GetVendor_id() { return vendor_id; }
            public void SetVendor_id(int? value) { vendor_id = value; }
            public string GetBarcode() { return barcode; }
            public void SetBarcode(string value) { barcode = value; }
            public string GetBrand_id() { return brand_id; }
            public void SetBrand_id(string value) { brand_id = value; }
            public string GetCategory_id() { return category_id; }
            public void SetCategory_id(string value) { category_id = value; }
            public string GetSn() { return sn; }
            public void SetSn(string value) { sn = value; }
            public int? GetPage() { return page; }
            public void SetPage(int? value) { page = value; }
            public int? GetLimit() { return limit; }
            public void SetLimit(int? value) { limit = value; }
            public string GetSource() { return source; }
            public void SetSource(string value) { source = value; }
        }

        /// <summary>VendorProductServiceClient：供应商商品服务客户端，经当前线程的调用上下文调用网关</summary>
        public class VendorProductServiceClient
        {
            /// <summary>按条码、品牌、分类等查询商品 SKU</summary>
            public MultiGetProductSkuResponse multiGetProductSkuInfo(int vendor_id, string barcode, string brand_id, string category_id, string sn, int? page, int? limit, string source)
            {
                JObject args = new JObject();
                args["vendor_id"] = vendor_id;
                Put(args, "barcode", barcode);
                Put(args, "brand_id", brand_id);
                Put(args, "category_id", category_id);
                Put(args, "sn", sn);
                Put(args, "page", page);
                Put(args, "limit", limit);
                Put(args, "source", source);
                return Invoker.ToResult<MultiGetProductSkuResponse>(Invoker.Invoke("vipapis.product.VendorProductService", "multiGetProductSkuInfo", "1.0.0", args));
            }

            private static void Put(JObject args, string name, object value)
            {
                if (value != null)
                {
                    args[name] = JToken.FromObject(value);
                }
            }
        }
    }
}
