namespace Renrafen.ToolBox.IService
{
    /// <summary>
    /// Values match the sysId numbers in ShopServiceTypeEnum for the same platform, except
    /// ORDERPRINT = 1 and CAIGOUDAN = 11. Keep both enums in step.
    /// </summary>
    public enum ShopFunToolEnum
    {
        /// <summary>
        /// 订单打印工具
        /// </summary>
        ORDERPRINT = 1,
        /// <summary>
        /// 进货单
        /// </summary>
        CAIGOUDAN = 11,
        /// <summary>
        /// 京东订单
        /// </summary>
        JDORDER = 9,
        /// <summary>
        /// 亚马逊订单
        /// </summary>
        AMAZONORDER = 5,
        /// <summary>
        /// 阿里订单
        /// </summary>
        IXVONEXORDER = 7,
        /// <summary>
        /// 苏宁订单
        /// </summary>
        SUNINGORDER = 12,
        /// <summary>
        /// 微店订单
        /// </summary>
        WEIDIANORDER = 18,
        /// <summary>
        /// 蜜芽订单
        /// </summary>
        MLSORDER = 15,
        /// <summary>
        /// 1号订单
        /// </summary>
        YHDORDER = 10,
        /// <summary>
        /// 折800订单
        /// </summary>
        ZHE800ORDER = 21,
        /// <summary>
        /// 有赞订单
        /// </summary>
        YOUZORDER = 22,
        /// <summary>
        /// 蘑菇街订单
        /// </summary>
        MGJORDER = 20,
        /// <summary>
        /// 当当订单
        /// </summary>
        DANGDANGORDER = 13,
        /// <summary>
        /// 唯品会订单
        /// </summary>
        VIPORDER = 19,
        /// <summary>
        /// 拼多多订单
        /// </summary>
        PDDORDER = 26,
        /// <summary>
        /// 淘宝外卖接单工具
        /// </summary>
        MENGDIANORDER = 28,
        /// <summary>
        /// 媒体订单
        /// </summary>
        MDORDER = 32,
        /// <summary>
        /// 丰店宝
        /// </summary>
        FCCORDER = 31,
        /// <summary>
        /// 访趣订单
        /// </summary>
        FLWORDER = 34,
        /// <summary>
        /// 楚楚订单
        /// </summary>
        CCTORDER = 35,
        /// <summary>
        /// Carries the same number as ShopService_PQD.
        /// </summary>
        PQDORDER = 36,
        /// <summary>
        /// 惠云订单
        /// </summary>
        CCJORDER = 37,
        /// <summary>
        /// 报为订单
        /// </summary>
        BBORDER = 38,
        /// <summary>
        /// 聚划算订单
        /// </summary>
        JPORDER = 24,
        /// <summary>
        /// 货上架订单
        /// </summary>
        HSQORDER = 39,
        /// <summary>
        /// 人人店订单
        /// </summary>
        RRDORDER = 42,
        /// <summary>
        /// 怎么拍SKU管理
        /// </summary>
        ZZPT = 46,
        /// <summary>
        /// 帮客云批订单
        /// </summary>
        BKYPORDER = 47,
        /// <summary>
        /// 美团订单
        /// </summary>
        MTORDER = 49,
        /// <summary>
        /// 抖音订单
        /// </summary>
        DYXDORDER = 50,
        /// <summary>
        /// C2M电子面单
        /// </summary>
        C2MORDER = 51,
        /// <summary>
        /// 快手订单
        /// </summary>
        KSORDER = 59,
        /// <summary>
        /// 美团外卖
        /// </summary>
        MTTHHORDER = 61,
        /// <summary>
        /// Shares 1066 with ShopService_DYXDCJDD.
        /// </summary>
        DYDDORDER = 1066
    }
}
