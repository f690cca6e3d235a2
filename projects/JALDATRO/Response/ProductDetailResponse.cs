using JALDATRO.Common;
using System;
using System.Collections.Generic;

namespace JALDATRO.Response
{
    /// <summary>
    /// No JsonProperty attributes are set, so property names must match the JSON keys exactly.
    /// </summary>
    public class ProductDetailResponse : MELLEDORResponse
    {
        //获取信息成功后返回的信息
        public ProductDateialData data { get; set; }
    }

    /// <summary>
    /// 商品详情
    /// </summary>
    public class ProductDateialData
    {
        /// <summary>
        /// pugongying 商品Id
        /// </summary>
        public long product_id { get; set; }
        /// <summary>
        /// 对应product_id的String类型
        /// </summary> 
        public string product_id_str { get; set; }
        /// <summary>
        /// 外部商品id
        /// </summary>
        public long out_product_id { get; set; }
        /// <summary>
        /// 该商品对应的开放平台用户Id
        /// </summary>
        public long open_user_id { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 商品描述
        /// </summary>
        public string description { get; set; }
        /// <summary>
        /// 商品图片链接
        /// </summary> 
        public string img { get; set; }
        /// <summary>
        /// 市场价
        /// </summary> 
        public decimal market_price { get; set; }
        /// <summary>
        /// 折扣价
        /// </summary>
        public decimal discount_price { get; set; }
        /// <summary>
        /// 商品状态 0：待审核 1: 未上架 6：审核通过 7：审核拒绝 
        /// </summary>
        public int status { get; set; }
        /// <summary>
        /// 对应的分佣比例Id
        /// </summary>
        public long spec_id { get; set; }
        /// <summary>
        /// 商品审核状态，0：待送审  1：待审核 2：审核拒绝 3：违规下架 4：审核通过
        /// </summary>
        public int check_status { get; set; }
        /// <summary>
        /// 联系方式
        /// </summary>
        public string mobile { get; set; }
        /// <summary>
        /// 一级类目id
        /// </summary> 
        public int first_cid { get; set; }
        /// <summary>
        /// 二级类目id
        /// </summary>
        public int second_cid { get; set; }
        /// <summary>
        /// 三级类目id
        /// </summary>
        public int third_cid { get; set; }
        /// <summary>
        /// 单品的前置还是全款付，0:全款 6:定金
        /// </summary>
        public int pay_type { get; set; }
        /// <summary>
        /// 推荐理由
        /// </summary>
        public string recommend_remark { get; set; }
        /// <summary>
        /// 责任类目状态 0:草稿状态 1:待确认 2:已确认 3:拒绝
        /// </summary>
        public int is_create { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime create_time { get; set; }
        /// <summary>
        /// 商品图片列表
        /// </summary>
        public List<string> pic { get; set; }
        /// <summary>
        ///  json对象，商品规格属性的格式，1：箱 2：盒 3：件 4：条 5：瓶 6：包 7：袋 8：捆 9：支 10：对 11：组 12：付 13：罐 14：桶 15：匹 16：张 17：片 18：双 19：个
        /// </summary>
        public string product_format { get; set; }
        /// <summary>
        /// 商品预售类型-2 ：1序2:不可预约3:可预约
        /// </summary> 
        public string presell_type { get; set; }
        /// <summary>
        /// 运费模板ID 
        /// </summary>
        public long freight_id { get; set; }
        /// <summary>
        /// 运费模板名称
        /// </summary>  
        public string freight_name { get; set; }
        /// <summary>
        /// 分类详情
        /// </summary> 
        public ProductDateilCategoryDetail category_detail { get; set; }
        /// <summary>
        /// 规格图片详情
        /// </summary>
        public List<ProductDateilDataSpecPic> spec_pics { get; set; }
        /// <summary>
        /// 规格价格详情
        /// </summary>
        public List<ProductDateilDataSpecPrices> spec_prices { get; set; }
        /// <summary>
        /// 规格类型详情
        /// </summary>
        public List<ProductDateilDataSpec> specs { get; set; }
        /// <summary>
        /// 售后服务，'{"supply_7day_return": 0}'，supply_7day_return表示是否支持7天无理由退货，0不支持，1支持
        /// </summary> 
        public string after_sale_service { get; set; }
    }
    /// <summary>
    /// 商品规格图片
    /// </summary>
    public class ProductDateilDataSpecPic
    {
        /// <summary>
        /// 规格ID
        /// </summary> 
        public long spec_detail_id { get; set; }

        /// <summary>
        /// 图片Url
        /// </summary> 
        public string pic { get; set; }
    }
    /// <summary>
    /// 规格参数
    /// </summary>
    public class ProductDateilDataSpecPrices
    {
        /// <summary>
        /// sku_id
        /// </summary>
        public long sku_id { get; set; }
        /// <summary>
        /// 外部sku_id
        /// </summary>
        public long out_sku_i { get; set; }
        /// <summary>
        /// 外部sku_id
        /// </summary>
        public long out_sku_id { get { return out_sku_i; } set { out_sku_i = value; } }
        /// <summary>
        /// 规格ID列表
        /// </summary>
        public long[] spec_detail_ids { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        public long stock_num { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal price { get; set; }
        /// <summary>
        /// 结算价
        /// </summary>
        public decimal settlement_price { get; set; }
        /// <summary>
        /// 规格编码
        /// </summary>
        public string code { get; set; }
    }

    /// <summary>
    /// 商品规格
    /// </summary>
    public class ProductDateilDataSpec
    {
        /// <summary>
        /// 规格ID
        /// </summary> 
        public long id { get; set; }

        /// <summary>
        /// Ids of the spec values under this spec; an array, so a missing field leaves null.
        /// </summary>
        public long[] spec_detail_ids { get; set; }
        /// <summary>
        /// 规格类型id
        /// </summary>
        public long spec_id { get; set; }
        /// <summary>
        /// 规格名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 父规格ID
        /// </summary>
        public long pid { get; set; }
        /// <summary>
        /// 是否为叶子节点
        /// </summary>
        public long is_leaf { get; set; }
        /// <summary>
        /// 具体的各规格细节
        /// </summary>
        public List<ProductDateilDataSpecValues> values { get; set; }
    }
    /// <summary>
    /// 规格
    /// </summary>
    public class ProductDateilDataSpecValues
    {
        /// <summary>
        /// 规格ID
        /// </summary> 
        public long id { get; set; }
        /// <summary>
        ///规格类型id
        /// </summary>
        public long spec_id { get; set; }
        /// <summary>
        /// 规格名称
        /// </summary> 
        public string name { get; set; }
        /// <summary>
        /// 父规格ID
        /// </summary>
        public long pid { get; set; }
        /// <summary>
        /// 是否为叶子节点，1：否 2：是
        /// </summary>
        public int is_leaf { get; set; }
        /// <summary>
        /// 1:不删除状态编辑删除 2:正常规格已删除； 3:删除不在删除状态编辑删除
        /// </summary>
        public int status { get; set; }
    }


    /// <summary>
    /// 售后服务信息
    /// </summary>
    public class ProductAfterSaleService
    {
        /// <summary>
        /// 是否支持7天无理由退货
        /// </summary>
        public int supply_7day_return { get; set; }
    }
}
