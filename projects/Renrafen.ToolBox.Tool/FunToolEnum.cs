namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// 功能工具
    /// </summary>
    public enum FunToolEnum
    {
        /// <summary>
        /// 导入工具
        /// </summary>
        IMPORTTOOL,
        /// <summary>
        /// 复制工具
        /// </summary>
        COPYTOOL,
        /// <summary>
        /// 批量修改商品
        /// </summary>
        BATCHEDIT,
        /// <summary>
        /// 批量删除商品
        /// </summary>
        BATCHDEL,
        /// <summary>
        /// No member sets a value, so each takes its place counted from zero: IMPORTTOOL is 0 and
        /// DUPLICATE is 4. Other parts pick a function by these numbers, so inserting, removing or
        /// reordering a member shifts every later value.
        /// </summary>
        DUPLICATE,
        /// <summary>
        /// 订单打印
        /// </summary>
        ORDERPRINT,
        /// <summary>
        /// 手机助手
        /// </summary>
        MOBILEDESC,
        /// <summary>
        /// 采购单
        /// </summary>
        CAIGOUDAN,
        /// <summary>
        /// 商品配货
        /// </summary>
        MAKEPACKAGE,
        /// <summary>
        /// 京东订单
        /// </summary>
        JDORDER,
        /// <summary>
        /// 亚马逊订单
        /// </summary>
        AMAZONORDER,
        /// <summary>
        /// 复制到京东
        /// </summary>
        COPYTOJD,
        /// <summary>
        /// 视频工具
        /// </summary>
        CREATEVIDEO_YZG,
        /// <summary>
        /// 阿里巴巴订单
        /// </summary>
        IXVONEXORDER,
        /// <summary>
        /// 苏宁订单
        /// </summary>
        SUNINGORDER,
        /// <summary>
        /// 微店订单
        /// </summary>
        WEIDIANORDER,
        MLSORDER,
        /// <summary>
        /// 一号店订单
        /// </summary>
        YHDORDER,
        ZYORDER,
        /// <summary>
        /// 折800订单
        /// </summary>
        ZHE800ORDER,
        /// <summary>
        /// 有赞订单
        /// </summary>
        YOUZORDER,
        MGJORDER,
        /// <summary>
        /// 当当
        /// </summary>
        DANGDANGORDER,
        /// <summary>
        /// 唯品会
        /// </summary>
        VIPORDER,
        /// <summary>
        /// 拼多多
        /// </summary>
        PDDORDER,
        /// <summary>
        /// MENGDIANORDER is 25 and MDORDER is 26. They are separate values.
        /// </summary>
        MENGDIANORDER,
        MDORDER,
        FCCORDER,
        /// <summary>
        /// 查单
        /// </summary>
        ORDERQUERY,
        /// <summary>
        /// 销售统计
        /// </summary>
        SALESTATICS,
        /// <summary>
        /// 客户资料
        /// </summary>
        CUSTOMER,
        FLWORDER,
        CCTORDER,
        PQDORDER,
        CCJORDER,
        /// <summary>
        /// 贝贝订单
        /// </summary>
        BBORDER,
        JPORDER,
        HSQORDER,
        /// <summary>
        /// 人人店订单
        /// </summary>
        RRDORDER,
        ZZPTORDER,
        /// <summary>
        /// 贝壳优品订单
        /// </summary>
        BKYPORDER,
        MTORDER,
        JGORDER,
        XPORDER,
        DYXDORDER,
        C2MORDER,
        /// <summary>
        /// 订单管理
        /// </summary>
        ORDERMANAGE,
        /// <summary>
        /// ORDERMANAGE counts toward the numbering like any order source, so CJDDORDER is 47.
        /// </summary>
        CJDDORDER,
        KSORDER,
        MTTHHORDER,
        /// <summary>
        /// 饿了么订单
        /// </summary>
        ELMORDER,
        /// <summary>
        /// DYDDORDER is 51, the last value. Add new members after it so that existing numbers stay
        /// the same.
        /// </summary>
        DYDDORDER,
        /// <summary>
        /// 常用短信、批量打印、修改地址：按功能收费时不计费的功能（ChargeService）
        /// </summary>
        TOOLCOMMONMSG,
        TOOL_BULK_PRINT,
        TOOL_CHANGEADDRESS,
    }
}
