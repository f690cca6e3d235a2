namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// 属性类型
    /// </summary>
    public enum PropertyTypeEnum
    {
        /// <summary>
        /// 基础属性
        /// </summary>
        BaseProperty = 0,
        /// <summary>
        /// 销售属性
        /// </summary>
        SellProperty = 1,
        // 调用方使用的同义写法（淘宝属性页即基础属性）
        Basic = BaseProperty,
        淘宝属性 = BaseProperty,
        Keyprops = BaseProperty,
    }

    /// <summary>
    /// 基础数据类型枚举
    /// </summary>
    public enum ToolBaseDataTypeEnum
    {
        /// <summary>
        /// 无(空)
        /// </summary>
        None = 0,
        /// <summary>
        /// 淘宝商品类目
        /// </summary>
        PrdSort = 1,
        /// <summary>
        /// 亚马逊类目
        /// </summary>
        AmazonBrowseNode,
        /// <summary>
        /// 发货地址
        /// </summary>
        ShipInfo,
        /// <summary>
        /// 店铺
        /// </summary>
        ShopData,
        /// <summary>
        /// 淘宝商品类目（导入商品工具的叫法）
        /// </summary>
        Sz_item_cat = PrdSort,
        /// <summary>
        /// 店铺（订单查询工具的叫法）
        /// </summary>
        SzSoftShop = ShopData,
        /// <summary>
        /// 发货信息（销售统计工具的叫法）
        /// </summary>
        Shipper = ShipInfo,
        /// <summary>
        /// 店铺（重复商品检测、手机详情工具的叫法）
        /// </summary>
        Shop = ShopData,
        /// <summary>
        /// 用户数（淘宝/天猫/拍拍订单工具初始化时需要更新）
        /// </summary>
        UserCount,
        /// <summary>
        /// 地区数据
        /// </summary>
        AreaData,
        /// <summary>
        /// 交易（拼多多订单工具初始化时需要更新）
        /// </summary>
        交易,
        /// <summary>
        /// 在线订单（自主平台订单工具的叫法）
        /// </summary>
        OnLineOrder = 交易,
        PicCategoryNeedRefresh,
        /// <summary>
        /// 物流公司，即物流接口数据（京东订单工具初始化时需要更新）
        /// </summary>
        LogisticsCompany = ShipInfo,
        /// <summary>
        /// 快递公司数据（拼多多厂家代打订单工具初始化时需要更新）
        /// </summary>
        SysLogistics = LogisticsCompany,
        /// <summary>
        /// 商品类目（复制商品工具初始化时需要更新）
        /// </summary>
        Sort = PrdSort,
        /// <summary>
        /// 全部基础数据（萌推订单工具初始化时需要更新）
        /// </summary>
        All,
        PlatformInfo, // 平台信息（自由订单工具初始化时需要更新）
        Employee, // 员工（天猫采购单工具初始化时需要更新）
        Other = None, // the Amazon order tool's start names no base data so (its patch update)
        AllBaseData = All, // the FCC order tool's start names all the base data so
        Express = LogisticsCompany // the Fanli order tool's start names the courier data so (更新物流公司基础数据)
    }
}
