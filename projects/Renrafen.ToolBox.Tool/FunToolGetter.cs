/*
 * Translates between the two enums the tool box uses. GetFunToolName turns a FunToolEnum member
 * into the fixed Chinese text shown for that tool, and GetSysToolCode turns a platform id, passed
 * as the int value of a SysEnum member, into the FunToolEnum order tool for that platform. The two
 * chain: a platform id gives a tool code, and that code gives its display name. Neither method
 * keeps state or throws; each is one switch that falls back to a fixed result when no case
 * matches. Nothing ties the two enums together except these tables, so a new platform needs a case
 * in both switches.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// 功能工具获取类
    /// </summary>
    public static class FunToolGetter
    {
        /// <summary>
        /// 获取工具名称（中文）
        /// </summary>
        /// <param name="funtool"></param>
        /// <returns></returns>
        public static string GetFunToolName(FunToolEnum funtool)
        {
            // Every case returns a literal, so names come from no resource or config. A member
            // without a case, or an int cast to FunToolEnum that matches no member, falls through
            // to default and does not throw.
            switch (funtool)
            {
                case FunToolEnum.IMPORTTOOL:
                    return "导入商品";
                case FunToolEnum.COPYTOOL:
                    return "复制商品";
                case FunToolEnum.BATCHEDIT:
                    return "批量修改商品";
                case FunToolEnum.BATCHDEL:
                    return "批量删除商品";
                case FunToolEnum.DUPLICATE:
                    return "重复商品检测";
                // One entry covers more than one platform's orders, and GetSysToolCode maps
                // SysEnum.TAOBAO here instead of to a dedicated member.
                case FunToolEnum.ORDERPRINT:
                    return "淘宝/天猫/拍拍订单";
                case FunToolEnum.MOBILEDESC:
                    return "生成手机详情";
                // CAIGOUDAN exists in both enums, and GetSysToolCode maps the SysEnum member of
                // that name straight to this tool.
                case FunToolEnum.CAIGOUDAN:
                    return "天猫采购单";
                case FunToolEnum.MAKEPACKAGE:
                    return "制作数据包";
                case FunToolEnum.JDORDER:
                    return "京东订单";
                case FunToolEnum.AMAZONORDER:
                    return "亚马逊订单";
                case FunToolEnum.COPYTOJD:
                    return "复制到京东";
                case FunToolEnum.CREATEVIDEO_YZG:
                    return "生成主图视频";
                case FunToolEnum.WEIDIANORDER:
                    return "口袋微店订单";
                case FunToolEnum.SUNINGORDER:
                    return "苏宁订单";
                case FunToolEnum.MLSORDER:
                    return "美丽说订单";
                case FunToolEnum.YHDORDER:
                    return "1号店订单";
                case FunToolEnum.ZYORDER:
                    return "自由订单";
                case FunToolEnum.ZHE800ORDER:
                    return "折800订单";
                case FunToolEnum.YOUZORDER:
                    return "有赞订单";
                case FunToolEnum.MGJORDER:
                    return "蘑菇街订单";
                case FunToolEnum.DANGDANGORDER:
                    return "当当订单";
                case FunToolEnum.VIPORDER:
                    return "唯品会订单";
                case FunToolEnum.ORDERQUERY:
                    return "订单查询";
                case FunToolEnum.SALESTATICS:
                    return "销售统计";
                case FunToolEnum.CUSTOMER:
                    return "短信营销";
                case FunToolEnum.MENGDIANORDER:
                    return "微盟订单";
                case FunToolEnum.FCCORDER:
                    return "非常采购订单";
                case FunToolEnum.MDORDER:
                    return "萌店订单";
                case FunToolEnum.FLWORDER:
                    return "返利网订单";
                case FunToolEnum.CCTORDER:
                    return "楚楚通订单";
                case FunToolEnum.PQDORDER:
                    return "拼趣多订单";
                case FunToolEnum.CCJORDER:
                    return "楚楚街订单";
                case FunToolEnum.BBORDER:
                    return "贝贝网订单";
                case FunToolEnum.JPORDER:
                    return "卷皮网订单";
                case FunToolEnum.HSQORDER:
                    return "好食期订单";
                case FunToolEnum.RRDORDER:
                    return "人人店订单";
                case FunToolEnum.ZZPTORDER:
                    return "自主平台";
                case FunToolEnum.BKYPORDER:
                    return "贝壳优品";
                case FunToolEnum.MTORDER:
                    return "萌推订单";
                case FunToolEnum.JGORDER:
                    return "金瓜商城订单";
                case FunToolEnum.XPORDER:
                    return "虾皮订单";
                case FunToolEnum.DYXDORDER:
                    return "抖音小店订单";
                case FunToolEnum.C2MORDER:
                    return "阿里淘工厂订单";
                case FunToolEnum.ORDERMANAGE:
                    return "售后管理";
                case FunToolEnum.CJDDORDER:
                    return "拼多多厂家代打";
                case FunToolEnum.KSORDER:
                    return "快手订单";
                case FunToolEnum.PDDORDER:
                    return "拼多多订单";
                case FunToolEnum.MTTHHORDER:
                    return "美团团好货订单";
                case FunToolEnum.ELMORDER:
                    return "饿了么订单";
                case FunToolEnum.DYDDORDER:
                    return "抖音厂家代发";
                // Any member without a case ends up here, including IXVONEXORDER, which
                // GetSysToolCode returns for SysEnum.IXVONEX. Callers get this placeholder text
                // rather than an exception, so a new FunToolEnum member needs its own case to show
                // a real name.
                default:
                    return "未定义名称";
            }
        }


        /// <summary>
        /// 通过系统类型获取系统工具代码
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public static FunToolEnum GetSysToolCode(int sysId)
        {
            // sysId is a plain int, so each case compares it with the int value of a SysEnum
            // member. An id outside that set, such as the -1 that GetSysImg treats specially,
            // reaches default. Example: sysId equal to (int)SysEnum.JD returns JDORDER, and
            // passing that to GetFunToolName gives its display text.
            switch (sysId)
            {
                // Taobao ids go to the shared ORDERPRINT tool, not to a member named after the
                // platform.
                case (int)SysEnum.TAOBAO:
                    return FunToolEnum.ORDERPRINT;

                case (int)SysEnum.AMAZON:
                    return FunToolEnum.AMAZONORDER;

                case (int)SysEnum.IXVONEX:
                    return FunToolEnum.IXVONEXORDER;

                case (int)SysEnum.JD:
                    return FunToolEnum.JDORDER;

                case (int)SysEnum.YHD:
                    return FunToolEnum.YHDORDER;

                case (int)SysEnum.CAIGOUDAN:
                    return FunToolEnum.CAIGOUDAN;

                case (int)SysEnum.SUNING:
                    return FunToolEnum.SUNINGORDER;

                case (int)SysEnum.DD:
                    return FunToolEnum.DANGDANGORDER;

                case (int)SysEnum.MLS:
                    return FunToolEnum.MLSORDER;

                // Names on the two sides often differ: SELVEFEN maps to WEIDIANORDER, PELBETEC to
                // MGJORDER, EVVELIN to BKYPORDER. Match entries by these cases, not by spelling.
                case (int)SysEnum.SELVEFEN:
                    return FunToolEnum.WEIDIANORDER;

                case (int)SysEnum.VPH:
                    return FunToolEnum.VIPORDER;

                case (int)SysEnum.PELBETEC:
                    return FunToolEnum.MGJORDER;

                case (int)SysEnum.ZHE800:
                    return FunToolEnum.ZHE800ORDER;

                case (int)SysEnum.GARRERIX:
                    return FunToolEnum.YOUZORDER;

                case (int)SysEnum.PDD:
                    return FunToolEnum.PDDORDER;

                case (int)SysEnum.WM:
                    return FunToolEnum.MENGDIANORDER;
                case (int)SysEnum.FCC:
                    return FunToolEnum.FCCORDER;

                case (int)SysEnum.MXSC:
                    return FunToolEnum.MDORDER;

                case (int)SysEnum.PELRENIX:
                    return FunToolEnum.FLWORDER;

                case (int)SysEnum.BELTETRA:
                    return FunToolEnum.CCTORDER;

                case (int)SysEnum.PQD:
                    return FunToolEnum.PQDORDER;

                case (int)SysEnum.CCJ:
                    return FunToolEnum.CCJORDER;

                case (int)SysEnum.BB:
                    return FunToolEnum.BBORDER;

                case (int)SysEnum.JP:
                    return FunToolEnum.JPORDER;

                case (int)SysEnum.BRINEREN:
                    return FunToolEnum.HSQORDER;

                case (int)SysEnum.RRD:
                    return FunToolEnum.RRDORDER;

                case (int)SysEnum.ZZPT:
                    return FunToolEnum.ZZPTORDER;

                case (int)SysEnum.EVVELIN:
                    return FunToolEnum.BKYPORDER;

                case (int)SysEnum.MT:
                    return FunToolEnum.MTORDER;

                case (int)SysEnum.JGSC:
                    return FunToolEnum.JGORDER;

                case (int)SysEnum.XP:
                    return FunToolEnum.XPORDER;

                case (int)SysEnum.MELLEDOR:
                    return FunToolEnum.DYXDORDER;

                case (int)SysEnum.C2M:
                    return FunToolEnum.C2MORDER;

                case (int)SysEnum.CJDD:
                    return FunToolEnum.CJDDORDER;

                case (int)SysEnum.KS:
                    return FunToolEnum.KSORDER;

                case (int)SysEnum.GALLATOR:
                    return FunToolEnum.MTTHHORDER;

                case (int)SysEnum.ELM:
                    return FunToolEnum.ELMORDER;

                case (int)SysEnum.DYDD:
                    return FunToolEnum.DYDDORDER;

                // SysEnum.PAIPAI and SysEnum.YUPOO have no case, so they get PDDORDER here like
                // any unknown id. SysEnum.PDD returns the same value, so the result alone cannot
                // tell an unmatched id from PDD.
                default:
                        return FunToolEnum.PDDORDER;
            }
        }

    }
}
