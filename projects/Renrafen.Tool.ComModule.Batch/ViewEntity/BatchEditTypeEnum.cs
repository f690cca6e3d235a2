namespace Renrafen.Tool.ComModule.Batch.ViewEntity
{
    /// <summary>
    /// Kind of batch edit, one per field and marketplace. The explicit values run from 0 to 73 with
    /// no gaps. Taobao uses 1 to 30, with 25 for Tmall properties; Paipai uses 31 to 57; Taobao
    /// food properties are 58; JingDong uses 59 to 68; Ixvonex uses 69 to 73. A new kind must take
    /// the next free value, 74. Renumbering an existing value would change its meaning anywhere it
    /// is stored or compared as a number. The same field on another marketplace has its own value;
    /// for example, product name is 8 on Taobao, 38 on Paipai, 61 on JingDong and 69 on Ixvonex. So
    /// code that switches on one marketplace's members does not handle the others. 0 means no edit
    /// was chosen.
    /// </summary>
    public enum BatchEditTypeEnum
    {
        /// <summary>
        /// 无修改类型
        /// </summary>
        BatchEdit_None = 0,
        /// <summary>
        /// 有无发票
        /// </summary>
        BatchEdit_IsTicket_Taobao = 1,
        /// <summary>
        /// 是否定制
        /// </summary>
        BatchEdit_IsCustomMade_Taobao = 2,
        /// <summary>
        /// 是否包修
        /// </summary>
        BatchEdit_IsRepair_Taobao = 3,
        /// <summary>
        /// 是否自动上架
        /// </summary>
        BatchEdit_IsAutoPub_Taobao = 4,
        /// <summary>
        /// 是否自动上架推荐
        /// </summary>
        BatchEdit_IsRmd_Taobao = 5,
        /// <summary>
        /// 付款方式
        /// </summary>
        BatchEdit_PayType_Taobao = 6,
        /// <summary>
        /// 是否可退货
        /// </summary>
        BatchEdit_IsReturn_Taobao = 7,
        /// <summary>
        /// 产品名称
        /// </summary>
        BatchEdit_Name_Taobao = 8,
        /// <summary>
        /// 一口价
        /// </summary>
        BatchEdit_Price_Taobao = 9,
        /// <summary>
        /// 商品图片
        /// </summary>
        BatchEdit_Photo_Taobao = 10,
        /// <summary>
        /// 商家编码
        /// </summary>
        BatchEdit_Code_Taobao = 11,
        /// <summary>
        /// 宝贝数量
        /// </summary>
        BatchEdit_Nums_Taobao = 12,
        /// <summary>
        /// 上架时间
        /// </summary>
        BatchEdit_OnSellDate_Taobao = 13,
        /// <summary>
        /// 有效期
        /// </summary>
        BatchEdit_ValidDate_Taobao = 14,
        /// <summary>
        /// 所在地
        /// </summary>
        BatchEdit_City_Taobao = 15,
        /// <summary>
        /// 新旧程度
        /// </summary>
        BatchEdit_NewOrOld_Taobao = 16,
        /// <summary>
        /// 宝贝描述
        /// </summary>
        BatchEdit_Content_Taobao = 17,
        /// <summary>
        /// 销售方式
        /// </summary>
        BatchEdit_SellType_Taobao = 18,
        /// <summary>
        /// 快递
        /// </summary>
        BatchEdit_ShipFast_Taobao = 19,
        /// <summary>
        /// EMS
        /// </summary>
        BatchEdit_ShipEMS_Taobao = 20,
        /// <summary>
        /// 平邮
        /// </summary>
        BatchEdit_ShipSlow_Taobao = 21,
        /// <summary>
        /// 加价金额
        /// </summary>
        BatchEdit_PriceRise_Taobao = 22,
        /// <summary>
        /// 类目属性
        /// </summary>
        BatchEdit_Sort_Taobao = 23,
        /// <summary>
        /// 商品属性
        /// </summary>
        BatchEdit_Property_Taobao = 24,
        /// <summary>
        /// 商品属性
        /// </summary>
        BatchEdit_Property_Tmall = 25,
        /// <summary>
        /// 邮费
        /// </summary>
        BatchEdit_ShipWay_Taobao = 26,
        /// <summary>
        /// 本店分类
        /// </summary>
        BatchEdit_ShopSort_Taobao = 27,
        /// <summary>
        /// 打折促销
        /// </summary>
        BatchEdit_Discount_Taobao = 28,
        /// <summary>
        /// 橱窗位置
        /// </summary>
        BatchEdit_AuctionPoint_Taobao = 29,
        /// <summary>
        /// 卖点
        /// </summary>
        BatchEdit_SellPoint_Taobao = 30,
        /// <summary>
        /// 本店闲置
        /// </summary>
        BatchEdit_IsXn_Paipai = 31,
        /// <summary>
        /// 有无发票
        /// </summary>
        BatchEdit_IsTicket_Paipai = 32,
        /// <summary>
        /// 是否包修
        /// </summary>
        BatchEdit_IsRepair_Paipai = 33,
        /// <summary>
        /// 是否自动上架
        /// </summary>
        BatchEdit_IsAutoPub_Paipai = 34,
        /// <summary>
        /// 是否自动上架推荐
        /// </summary>
        BatchEdit_IsRmd_Paipai = 35,
        /// <summary>
        /// 付款方式
        /// </summary>
        BatchEdit_PayType_Paipai = 36,
        /// <summary>
        /// 是否可退货
        /// </summary>
        BatchEdit_IsReturn_Paipai = 37,
        /// <summary>
        /// 产品名称
        /// </summary>
        BatchEdit_Name_Paipai = 38,
        /// <summary>
        /// 一口价
        /// </summary>
        BatchEdit_Price_Paipai = 39,
        /// <summary>
        /// 商品图片
        /// </summary>
        BatchEdit_Photo_Paipai = 40,
        /// <summary>
        /// 商家编码
        /// </summary>
        BatchEdit_Code_Paipai = 41,
        /// <summary>
        /// 宝贝数量
        /// </summary>
        BatchEdit_Nums_Paipai = 42,
        /// <summary>
        /// 上架时间
        /// </summary>
        BatchEdit_OnSellDate_Paipai = 43,
        /// <summary>
        /// 有效期
        /// </summary>
        BatchEdit_ValidDate_Paipai = 44,
        /// <summary>
        /// 所在地
        /// </summary>
        BatchEdit_City_Paipai = 45,
        /// <summary>
        /// 新旧程度
        /// </summary>
        BatchEdit_NewOrOld_Paipai = 46,
        /// <summary>
        /// 宝贝描述
        /// </summary>
        BatchEdit_Content_Paipai = 47,
        /// <summary>
        /// 销售方式
        /// </summary>
        BatchEdit_SellType_Paipai = 48,
        /// <summary>
        /// 快递
        /// </summary>
        BatchEdit_ShipFast_Paipai = 49,
        /// <summary>
        /// EMS
        /// </summary>
        BatchEdit_ShipEMS_Paipai = 50,
        /// <summary>
        /// 平邮
        /// </summary>
        BatchEdit_ShipSlow_Paipai = 51,
        /// <summary>
        /// 加价金额
        /// </summary>
        BatchEdit_PriceRise_Paipai = 52,
        /// <summary>
        /// 拍拍类目
        /// </summary>
        BatchEdit_Sort_Paipai =53,
        /// <summary>
        /// 商品属性
        /// </summary>
        BatchEdit_Property_Paipai=54,
        /// <summary>
        /// 邮费
        /// </summary>
        BatchEdit_ShipWay_Paipai=55,
        /// <summary>
        /// 本店分类
        /// </summary>
        BatchEdit_ShopSort_Paipai=56,
        /// <summary>
        /// 打折促销
        /// </summary>
        BatchEdit_Discount_Paipai=57,
        /// <summary>
        /// 食品属性
        /// </summary>
        BatchEdit_FoodProperty_Taobao=58,
        /// <summary>
        /// 自有商品编号
        /// </summary>
        BatchEdit_AdCount_JingDong=59,
        /// <summary>
        /// 分类
        /// </summary>
        BatchEdit_Category_JingDong=60,
        /// <summary>
        /// 产品名称
        /// </summary>
        BatchEdit_Name_JingDong=61,
        /// <summary>
        /// 产品介绍
        /// </summary>
        BatchEdit_Desc_JingDong=62,
        /// <summary>
        /// 京东价
        /// </summary>
        BatchEdit_JDPrice_JingDong=63,
        /// <summary>
        /// 协议价
        /// </summary>
        BatchEdit_Cost_JingDong=64,
        /// <summary>
        /// 市场价
        /// </summary>
        BatchEdit_MarkPrice_JingDong=65,
        /// <summary>
        /// 包装清单
        /// </summary>
        BatchEdit_PackList_JingDong=66,
        /// <summary>
        /// 售后服务
        /// </summary>
        BatchEdit_Service_JingDong=67,
        /// <summary>
        /// 商品属性
        /// </summary>
        BatchEdit_Property_JingDong=68,
        /// <summary>
        /// 阿里产品名称
        /// </summary>
        BatchEdit_Name_Ixvonex=69,
        /// <summary>
        /// 阿里产品数量
        /// </summary>
        BatchEdit_Nums_Ixvonex=70,
        /// <summary>
        /// 阿里产品价格
        /// </summary>
        BatchEdit_Price_Ixvonex=71,
        /// <summary>
        /// 是否支持混批
        /// </summary>
        BatchEdit_IsSupportMix_Ixvonex=72,
        /// <summary>
        /// 产品是否免费
        /// </summary>
        BatchEdit_IsPicAndPriceAuthOffer_Ixvonex=73,
        BtachEdit_Title = 74
    }
}
