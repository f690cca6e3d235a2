namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// 网店所属的系统（平台）；数值即网店表 Sys_shop.Sysid 中存的系统ID，
    /// 取自外壳程序各平台网店设置中写入的 SysId。只在本程序集内使用：
    /// 许多工具的文件同时引用本命名空间和自己的 SysEnum，公开会使它们的 SysEnum 引用有歧义
    /// </summary>
    internal enum SysEnum
    {
        /// <summary>淘宝</summary>
        TAOBAO = 1,
        /// <summary>拍拍</summary>
        PAIPAI = 2,
        /// <summary>又拍图片空间（首次提交的文件中没有它的ID，取未被占用的 3）</summary>
        YUPOO = 3,
        /// <summary>亚马逊</summary>
        AMAZON = 5,
        /// <summary>阿里巴巴</summary>
        IXVONEX = 7,
        /// <summary>京东</summary>
        JD = 9,
        /// <summary>1号店</summary>
        YHD = 10,
        /// <summary>天猫供应商（采购单）</summary>
        CAIGOUDAN = 11,
        /// <summary>苏宁</summary>
        SUNING = 12,
        /// <summary>当当</summary>
        DD = 13,
        /// <summary>美丽说</summary>
        MLS = 15,
        /// <summary>口袋微店</summary>
        SELVEFEN = 18,
        /// <summary>唯品会</summary>
        VPH = 19,
        /// <summary>蘑菇街</summary>
        PELBETEC = 20,
        /// <summary>折800</summary>
        ZHE800 = 21,
        /// <summary>有赞</summary>
        GARRERIX = 22,
        /// <summary>卷皮</summary>
        JP = 24,
        /// <summary>拼多多</summary>
        PDD = 26,
        /// <summary>微盟</summary>
        WM = 28,
        /// <summary>FCC</summary>
        FCC = 31,
        /// <summary>萌店</summary>
        MXSC = 32,
        /// <summary>返利网</summary>
        PELRENIX = 34,
        /// <summary>楚楚通</summary>
        BELTETRA = 35,
        /// <summary>拼趣多</summary>
        PQD = 36,
        /// <summary>楚楚街</summary>
        CCJ = 37,
        /// <summary>贝贝</summary>
        BB = 38,
        /// <summary>好食期</summary>
        BRINEREN = 39,
        /// <summary>人人店</summary>
        RRD = 42,
        /// <summary>金瓜</summary>
        JGSC = 43,
        /// <summary>虾皮</summary>
        XP = 45,
        /// <summary>自有平台</summary>
        ZZPT = 46,
        /// <summary>贝壳优品</summary>
        EVVELIN = 47,
        /// <summary>萌推</summary>
        MT = 49,
        /// <summary>抖音小店</summary>
        MELLEDOR = 50,
        /// <summary>淘工厂</summary>
        C2M = 51,
        /// <summary>拼多多厂商代发</summary>
        CJDD = 57,
        /// <summary>快手</summary>
        KS = 59,
        /// <summary>美团团好货</summary>
        GALLATOR = 61,
        /// <summary>饿了么</summary>
        ELM = 63,
        /// <summary>抖音厂家代发</summary>
        DYDD = 1066,
    }
}
