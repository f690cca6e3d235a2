// Renrafen.Tool.ComModule.DbEntity validator enums: the check items of each platform's item check, one member per item that the checkers and the item editors name.
namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 淘宝商品检测项
    /// </summary>
    public enum ValidatorTaobaoEnum
    {
        Name, Neworld, NewOrOld, Price, Province, City, SellType, PriceRise, Nums, NumsError, LimitNums, Stock,
        Shipway, ShipType, ShipSlow, ShipFast, ShipEms, ShipTpl, ShipTemplate, Freight, NewShipWayRe,
        OnSell, OnSellData, TimingDate, ValidDate, Code, BarCode, Sort, ShopNameRe, ShopSortIdRe,
        FoodSecurity, Content, PhotoRequire, Photo1Require, ProductImage, BasicProperty, SellProperty,
        // 天猫商品检测（按发布规则）的检测项
        商品检查错误, 省份错误, 城市错误, 价格错误, 数量错误, 限购件数错误, 运费类型错误, 运费错误, 运费模板错误, 上架时间错误,
        商品编码错误, 拍卖编码错误, 条形码错误, 库存配置错误, 食品安全错误, 商品描述错误, 商品图片错误, 商品属性检查错误, 销售属性检查错误
    }

    /// <summary>
    /// 京东商品检测项
    /// </summary>
    public enum ValidatorJingDongEnum
    {
        Title, Sort, MainPic, ItemContent, BasicPro, SellPro, JDPrice, MarkPrice, StockNum, Weight, Length, Wide, High,
        Sp_jdItemName, Sp_jdItemJDprice, Sp_jdItemMarketprice, Sp_jdItemStockNum, Sp_jdItemWeight, Sp_jdItemLength, Sp_jdItemWide, Sp_jdItemHigh
    }

    /// <summary>
    /// 阿里巴巴商品检测项
    /// </summary>
    public enum ValidatorIxvonexEnum
    {
        ItemNameMinStError, CheckIxvonexSt, ContentIsNotNull, ImgIsNotNull, HasNullProperty, HasSelectProperty
    }

    /// <summary>
    /// 拍拍商品检测项
    /// </summary>
    public enum ValidatorPaipaiEnum
    {
        Name, Price, Nums, Photo
    }
}
