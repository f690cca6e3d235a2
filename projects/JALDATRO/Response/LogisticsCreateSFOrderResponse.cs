/*
 * Maps the reply to an SF order creation call. data holds the order and package ids, origin and
 * destination codes, a filter result, a remark, the waybill number list and a route label block.
 * The route label block puts its own code and message around RouteLabelData, which carries the
 * routing and print codes. Every field is bound by an explicit JsonProperty key. This includes the
 * camel-case keys sourceTeamCode, destCityCode and destDeptCode, which differ in style from the
 * rest.
 */
using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    public class LogisticsCreateSFOrderResponse : MELLEDORResponse
    {
        [JsonProperty("data")]
        public LogisticsCreateSFOrderData data { get; set; }
    }

    public class LogisticsCreateSFOrderData
    {
        /// <summary>
        /// The id is kept as text, so it is not limited to a numeric range.
        /// </summary>
        [JsonProperty("order_id")]        
        public string order_id { get; set; }

        /// <summary>
        /// 包裹号
        /// </summary>
        [JsonProperty("pack_id")]
        public string pack_id { get; set; }         

        /// <summary>
        /// The origin code is kept as text, as returned.
        /// </summary>
        [JsonProperty("origin_code")]    
        public string origin_code { get; set; }

        /// <summary>
        /// The destination code is paired with origin_code above; both are strings.
        /// </summary>
        [JsonProperty("dest_code")]      
        public string dest_code { get; set; }

        /// <summary>
        /// filter_result is an int; a reply without it leaves 0 under Json.NET, which cannot be
        /// told apart from an explicit 0.
        /// </summary>
        [JsonProperty("filter_result")]     
        public int filter_result { get; set; }

        /// <summary>
        /// Free-text remark; it is null when the key is absent.
        /// </summary>
        [JsonProperty("remark")]     
        public string remark { get; set; }

        /// <summary>
        /// Holds one entry per waybill number: waybill_type tells entries apart and track_no holds
        /// the number. It is null when the key is absent, so check it before iterating.
        /// </summary>
        [JsonProperty("waybill_no_info_list")]     
        public List<WayBillNoInfoList> waybill_no_info_list { get; set; }

        /// <summary>
        /// The route label result comes wrapped with its own code and message; the label fields
        /// themselves sit one level down, in route_label_data.
        /// </summary>
        [JsonProperty("route_label_info")]     
        public RouteLabelInfo route_label_info { get; set; }

    }
    /// <summary>
    /// Despite the plural name, each instance is a single waybill entry in the list.
    /// </summary>
    public class WayBillNoInfoList
    {
        /// <summary>
        /// The numeric waybill type, bound as an int; it is 0 if the key is missing.
        /// </summary>
        [JsonProperty("waybill_type")]
        public  int waybill_type { get; set; } 
        /// <summary>
        /// 顺丰运单号（母单）
        /// </summary>
        [JsonProperty("track_no")]
        public  string track_no { get; set; } 
    }

    /// <summary>
    /// Holds a code and a message next to the label data; they belong to this nested block, not to
    /// the outer reply.
    /// </summary>
    public class RouteLabelInfo
    {
        [JsonProperty("code")]
        public string code { get; set; } 

        [JsonProperty("route_label_data")]
        public RouteLabelData route_label_data { get; set; }    

        [JsonProperty("message")]
        public  string message { get; set; }    

    }
    /// <summary>
    /// Every property is a string bound by an explicit JsonProperty key; a key missing from the
    /// reply leaves its property null.
    /// </summary>
    public class RouteLabelData
    {
        /// <summary>
        /// 顺丰运单号（母单）
        /// </summary>
        [JsonProperty("track_no")]
        public string track_no { get; set; }

        /// <summary>
        /// The source transfer code, which sits beside the source city, department and team codes
        /// below.
        /// </summary>
        [JsonProperty("source_transfer_code")]
        public string source_transfer_code { get; set; }
        
        /// <summary>
        /// 派件地点[根据此地址去电子地图寻找详细位置]
        /// </summary>
        [JsonProperty("source_city_code")]
        public string source_city_code { get; set; }
        
        /// <summary>
        /// 起始转运信息[代表收件地始发转运场等]
        /// </summary>
        [JsonProperty("source_dept_code")]
        public string source_dept_code { get; set; }
        
        /// <summary>
        /// 投递网点[大网单号取派件网点编码]
        /// </summary>
        [JsonProperty("sourceTeamCode")]
        public string sourceTeamCode { get; set; }
        
        /// <summary>
        /// 目的地城市代码
        /// </summary>
        [JsonProperty("destCityCode")]
        public string destCityCode { get; set; }
        
        /// <summary>
        /// 到达地
        /// </summary>
        [JsonProperty("destDeptCode")]
        public string destDeptCode { get; set; }
        
        /// <summary>
        /// 标志
        /// </summary>
        [JsonProperty("dest_dept_code_mapping")]
        public string dest_dept_code_mapping { get; set; }
        /// <summary>
        /// 标志
        /// </summary>
        [JsonProperty("dest_team_code")]
        public string dest_team_code { get; set; }
        
        /// <summary>
        /// 打印目的地映射码（公司单独提供）
        /// </summary>
        [JsonProperty("dest_team_code_mapping")]
        public string dest_team_code_mapping { get; set; }

        /// <summary>
        ///到达转运信息[根据到达转运编码可打印出目的地等信息]
        /// </summary>
        [JsonProperty("dest_transfer_code")]
        public string dest_transfer_code { get; set; }
        
        /// <summary>
        /// 线路信息图形[打印出的路由扫描条码串]
        /// </summary>
        [JsonProperty("dest_route_label")]
        public string dest_route_label { get; set; }
        
        /// <summary>
        ///产品名称，概况为产品的中文名称
        /// </summary>
        [JsonProperty("pro_name")]
        public string pro_name { get; set; }
        
        /// <summary>
        /// 货物类型[代表货物类型是文件还是电子产品或是个人物品等]
        /// </summary>
        [JsonProperty("cargo_type_code")]
        public string cargo_type_code { get; set; }
        
        /// <summary>
        /// 时效类型[如当日件等]
        /// </summary>
        [JsonProperty("limit_type_code")]
        public string limit_type_code { get; set; }
        
        /// <summary>
        /// 快件业务类型（标快、特惠专配、医药专送等）
        /// </summary>
        [JsonProperty("express_type_code")]
        public string express_type_code { get; set; }
        
        /// <summary>
        ///（派件路由代码）派送路由码
        /// </summary>
        [JsonProperty("coding_mapping")]
        public string coding_mapping { get; set; }
        
        /// <summary>
        /// 始发路由代码（代理专属）
        /// </summary>
        [JsonProperty("coding_mapping_out")]
        public string coding_mapping_out { get; set; }
        
        /// <summary>
        /// 电商标识[根据此编码您可辨认出电商件与贵司自身产品件]
        /// </summary>
        [JsonProperty("xb_flag")]
        public string xb_flag { get; set; }
        
        /// <summary>
        /// 打印机打印出的日期流码（XB、ECL开头的流水码）
        /// </summary>
        [JsonProperty("print_flag")]
        public string print_flag { get; set; }
        
        /// <summary>
        /// 二维码中自定义信息字段
        /// </summary>
        [JsonProperty("two_dimension_code")]
        public string two_dimension_code { get; set; }
        
        /// <summary>
        /// 产品代码[产品代码分为电商特惠和电商标快两种否则为地区限定标识]
        /// </summary>
        [JsonProperty("pro_code")]
        public string pro_code { get; set; }
        
        /// <summary>
        /// 指定的产品icon图标
        /// </summary>
        [JsonProperty("print_icon")]
        public string print_icon { get; set; }
        
        /// <summary>
        /// 异地标志，收件人地址和大网单号获取的外地地址不同，则此处为string.Empty
        /// </summary>
        [JsonProperty("ab_flag")]
        public string ab_flag { get; set; }
        
        /// <summary>
        /// 路由标签错误提示，有值则路由标签打印异常
        /// </summary>
        [JsonProperty("err_msg")]
        public string err_msg { get; set; }
    }
}
