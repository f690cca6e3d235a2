// Stand-in for the Vipshop (VPH) open-platform client SDK (vipapis): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using vipapis.common;

namespace vipapis.delivery
{
    /// <summary>DvdDeliveryServiceHelper：直发订单服务的参数与客户端</summary>
    public class DvdDeliveryServiceHelper
    {
        /// <summary>getOrderDetail_args：订单明细查询参数</summary>
        public class getOrderDetail_args
        {
            private int? vendor_id;
            private string order_id;
            private int? page;
            private int? limit;

            public int? GetVendor_id() { return vendor_id; }
            public void SetVendor_id(int? value) { vendor_id = value; }
            public string GetOrder_id() { return order_id; }
            public void SetOrder_id(string value) { order_id = value; }
            public int? GetPage() { return page; }
            public void SetPage(int? value) { page = value; }
            public int? GetLimit() { return limit; }
            public void SetLimit(int? value) { limit = value; }
        }

        /// <summary>getOrderList_args：订单列表查询参数（vendor_id 为字符串）</summary>
        public class getOrderList_args
        {
            private string st_add_time;
            private string et_add_time;
            private OrderStatus order_status;
            private string po_no;
            private string order_id;
            private string vendor_id;
            private int? page;
            private int? limit;
            private string sale_type;

            public string GetSt_add_time() { return st_add_time; }
            public void SetSt_add_time(string value) { st_add_time = value; }
            public string GetEt_add_time() { return et_add_time; }
            public void SetEt_add_time(string value) { et_add_time = value; }
            public OrderStatus GetOrder_status() { return order_status; }
            public void SetOrder_status(OrderStatus value) { order_status = value; }
            public string GetPo_no() { return po_no; }
            public void SetPo_no(string value) { po_no = value; }
            public string GetOrder_id() { return order_id; }
            public void SetOrder_id(string value) { order_id = value; }
            public string GetVendor_id() { return vendor_id; }
            public void SetVendor_id(string value) { vendor_id = value; }
            public int? GetPage() { return page; }
            public void SetPage(int? value) { page = value; }
            public int? GetLimit() { return limit; }
            public void SetLimit(int? value) { limit = value; }
            public string GetSale_type() { return sale_type; }
            public void SetSale_type(string value) { sale_type = value; }
        }

        /// <summary>ship_args：发货参数</summary>
        public class ship_args
        {
            private int? vendor_id;
            private List<Ship> ship_list;

            public int? GetVendor_id() { return vendor_id; }
            public void SetVendor_id(int? value) { vendor_id = value; }
            public List<Ship> GetShip_list() { return ship_list; }
            public void SetShip_list(List<Ship> value) { ship_list = value; }
        }

        /// <summary>DvdDeliveryServiceClient：直发订单服务客户端，经当前线程的调用上下文调用网关</summary>
        public class DvdDeliveryServiceClient
        {
            private const string Service = "vipapis.delivery.DvdDeliveryService";
            private const string Version = "1.0.0";

            /// <summary>按时间、状态等查询订单列表</summary>
            public GetOrderListResponse getOrderList(string st_add_time, string et_add_time, OrderStatus order_status, string po_no, string order_id, string vendor_id, int? page, int? limit, string sale_type)
            {
                JObject args = new JObject();
                Put(args, "st_add_time", st_add_time);
                Put(args, "et_add_time", et_add_time);
                Put(args, "order_status", order_status == null ? null : (object)order_status.GetValue());
                Put(args, "po_no", po_no);
                Put(args, "order_id", order_id);
                Put(args, "vendor_id", vendor_id);
                Put(args, "page", page);
                Put(args, "limit", limit);
                Put(args, "sale_type", sale_type);
                return Invoker.ToResult<GetOrderListResponse>(Invoker.Invoke(Service, "getOrderList", Version, args));
            }

            /// <summary>查询订单明细</summary>
            public GetOrderDetailResponse getOrderDetail(int vendor_id, string order_id, int? page, int? limit)
            {
                JObject args = new JObject();
                Put(args, "vendor_id", vendor_id);
                Put(args, "order_id", order_id);
                Put(args, "page", page);
                Put(args, "limit", limit);
                return Invoker.ToResult<GetOrderDetailResponse>(Invoker.Invoke(Service, "getOrderDetail", Version, args));
            }

            /// <summary>订单发货</summary>
            public ShipResult ship(int vendor_id, List<Ship> ship_list)
            {
                JObject args = new JObject();
                Put(args, "vendor_id", vendor_id);
                Put(args, "ship_list", ship_list);
                return Invoker.ToResult<ShipResult>(Invoker.Invoke(Service, "ship", Version, args));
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

    /// <summary>DvdOrder：直发订单（订单号、状态码、下单时间、收货人与地址、金额与运费、备注，由唯品会订单工具的下载读取）</summary>
    public class DvdOrder
    {
        [JsonProperty("order_id")]
        private string order_id;

        [JsonProperty("order_status")]
        private int? order_status;

        [JsonProperty("add_time")]
        private string add_time;

        [JsonProperty("buyer")]
        private string buyer;

        [JsonProperty("mobile")]
        private string mobile;

        [JsonProperty("tel")]
        private string tel;

        [JsonProperty("state")]
        private string state;

        [JsonProperty("city")]
        private string city;

        [JsonProperty("county")]
        private string county;

        [JsonProperty("address")]
        private string address;

        [JsonProperty("postcode")]
        private string postcode;

        [JsonProperty("amount")]
        private string amount;

        [JsonProperty("carriage")]
        private string carriage;

        [JsonProperty("remark")]
        private string remark;

        public string GetOrder_id() { return order_id; }
        public int? GetOrder_status() { return order_status; }
        public string GetAdd_time() { return add_time; }
        public string GetBuyer() { return buyer; }
        public string GetMobile() { return mobile; }
        public string GetTel() { return tel; }
        public string GetState() { return state; }
        public string GetCity() { return city; }
        public string GetCounty() { return county; }
        public string GetAddress() { return address; }
        public string GetPostcode() { return postcode; }
        public string GetAmount() { return amount; }
        public string GetCarriage() { return carriage; }
        public string GetRemark() { return remark; }
    }

    /// <summary>Ship：一条发货信息（订单号、承运商编码与名称、运单号），由唯品会订单工具的发货服务填写</summary>
    public class Ship
    {
        [JsonProperty("order_id")]
        private string order_id;

        [JsonProperty("carrier_code")]
        private string carrier_code;

        [JsonProperty("carrier_name")]
        private string carrier_name;

        [JsonProperty("transport_no")]
        private string transport_no;

        public string GetOrder_id() { return order_id; }
        public void SetOrder_id(string value) { order_id = value; }
        public string GetCarrier_code() { return carrier_code; }
        public void SetCarrier_code(string value) { carrier_code = value; }
        public string GetCarrier_name() { return carrier_name; }
        public void SetCarrier_name(string value) { carrier_name = value; }
        public string GetTransport_no() { return transport_no; }
        public void SetTransport_no(string value) { transport_no = value; }
    }

    /// <summary>ShipFailDetail：发货失败的订单与原因</summary>
    public class ShipFailDetail
    {
        [JsonProperty("order_id")]
        private string order_id;

        [JsonProperty("error_msg")]
        private string error_msg;

        public string GetOrder_id() { return order_id; }
        public string GetError_msg() { return error_msg; }
    }

    /// <summary>DvdOrderDetail：订单的一行商品（商品名称、尺码、数量、单价、条码），由唯品会订单工具的下载保存为订单商品</summary>
    public class DvdOrderDetail
    {
        [JsonProperty("good_name")]
        private string good_name;

        [JsonProperty("size")]
        private string size;

        [JsonProperty("amount")]
        private int? amount;

        [JsonProperty("price")]
        private string price;

        [JsonProperty("barcode")]
        private string barcode;

        public string GetGood_name() { return good_name; }
        public string GetSize() { return size; }
        public int? GetAmount() { return amount; }
        public string GetPrice() { return price; }
        public string GetBarcode() { return barcode; }
    }

    /// <summary>GetOrderDetailResponse：订单的商品行与总数</summary>
    public class GetOrderDetailResponse
    {
        [JsonProperty("total")]
        private int? total;

        [JsonProperty("orders_detail")]
        private List<DvdOrderDetail> orders_detail;

        public int? GetTotal() { return total; }
        public List<DvdOrderDetail> GetOrders_detail() { return orders_detail; }
    }

    /// <summary>GetOrderListResponse：订单列表与总数</summary>
    public class GetOrderListResponse
    {
        [JsonProperty("total")]
        private int? total;

        [JsonProperty("dvd_order_list")]
        private List<DvdOrder> dvd_order_list;

        public int? GetTotal() { return total; }
        public List<DvdOrder> GetDvd_order_list() { return dvd_order_list; }
    }

    /// <summary>ShipResult：发货成功的单数与失败的订单</summary>
    public class ShipResult
    {
        [JsonProperty("success_num")]
        private int? success_num;

        [JsonProperty("fail_data")]
        private List<ShipFailDetail> fail_data;

        public int? GetSuccess_num() { return success_num; }
        public List<ShipFailDetail> GetFail_data() { return fail_data; }
    }
}
