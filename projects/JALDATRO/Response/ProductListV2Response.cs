using JALDATRO.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    /// <summary>
    /// Later version of the product list reply, paged by page and size.
    /// </summary>
    public class ProductListV2Response : MELLEDORResponse
    {
        /// <summary>
        /// 响应
        /// </summary>
        public ProductListV2Data data { get; set; }
    }

    /// <summary>
    /// Page count is total divided by size, rounded up: total 45 with size 20 gives 3 pages.
    /// </summary>
    public class ProductListV2Data
    {
        /// <summary>
        /// 符合条件的商品总数
        /// </summary>
        public long total { get; set; }
        /// <summary>
        /// 当前页码
        /// </summary>
        public long page { get; set; }
        /// <summary>
        /// 每页商品数量
        /// </summary>
        public long size { get; set; }
        /// <summary>
        /// 返回值
        /// </summary>
        public List<ProductListV2Info> data { get; set; }
    }
    /// <summary>
    /// 返回值详情
    /// </summary>
    public class ProductListV2Info
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public long product_id { get; set; }
        /// <summary>
        /// 商品状态
        /// </summary>
        public int status { get; set; }
        /// <summary>
        /// 商品审核状态
        /// </summary>
        public int check_status { get; set; }
        /// <summary>
        /// 商品市场价
        /// </summary>
        public decimal market_price { get; set; }
        /// <summary>
        /// 商品折扣价
        /// </summary>
        public decimal discount_price { get; set; }
        /// <summary>
        /// 商品图片url
        /// </summary>
        public string img { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        ///  付款类型 
        /// </summary>
        public int pay_type { get; set; }
        /// <summary>
        /// 分佣权限ID
        /// </summary>
        public long spec_id { get; set; }
        /// <summary>
        /// 分佣比例
        /// </summary>
        public long cos_ratio { get; set; }
        /// <summary>
        /// 外部商品ID
        /// </summary>
        public long out_product_id { get; set; }
        /// <summary>
        /// 额外信息
        /// </summary>
        public string extra { get; set; }
        /// <summary>
        /// 是否商品组合
        /// </summary>
        public bool is_package_product { get; set; }
        /// <summary>
        /// 外部商品id
        /// </summary>
        public string outer_product_id { get; set; }
        /// <summary>
        /// 开放平台用户id
        /// </summary>
        public long open_user_id { get; set; }
        /// <summary>
        /// 商品描述
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 结算价
        /// </summary>
        public decimal settlement_price { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
        public string mobile { get; set; }
        /// <summary>
        /// 一级类目id
        /// </summary>
        public long first_cid { get; set; }
        /// <summary>
        /// 二级类目id
        /// </summary>
        public long second_cid { get; set; }
        /// <summary>
        /// 三级类目id
        /// </summary>
        public long third_cid { get; set; }
        /// <summary>
        /// 推荐理由
        /// </summary>
        public string recommend_remark { get; set; }
        /// <summary>
        /// 责任类目状态
        /// </summary>
        public int is_create { get; set; }
        /// <summary>
        /// 商品创建时间
        /// </summary>
        public long create_time { get; set; }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public long update_time { get; set; }
        /// <summary>
        /// 组合商品属性中的商品id列表
        /// </summary>
        public List<long> package_product_list { get; set; }
        /// <summary>
        /// 组合商品中的商品id列表
        /// </summary>
        public List<long> sub_product_list { get; set; }
        /// <summary>
        /// 商品类目详情
        /// </summary>
        public ProductListV2CategoryDetail category_detail { get; set; }
    }
}
