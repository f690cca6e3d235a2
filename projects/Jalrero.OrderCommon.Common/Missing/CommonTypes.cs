// Types of Jalrero.OrderCommon.Common that its own files (and the order modules) use and no part holds, written from their callers.
using System.Collections.Generic;

namespace Jalrero.OrderCommon.Common
{
    /// <summary>
    /// Platform ids (sysId) whose order database SessionHelperByLog opens in a special way. The ids are those of
    /// PathGetter (0 ZYORDER, 1 ORDERPRINT, 9 JDORDER, 13 DANGDANGORDER, 18 WEIDIANORDER); no part gives an id to the
    /// combined-order and Tmall-store order tools, so they take ids that no platform uses.
    /// </summary>
    public enum SysInfo
    {
        ZYDD = 0,
        TmallOrderPrint = 1,
        JdOrderPrint = 9,
        DangDangOrderPrint = 13,
        Wx = 18,
        CombineOrderPrint = -2,
        STMallOrdersPrint = -3
    }

    /// <summary>Sort settings that Reverser compares by (member name and direction).</summary>
    public struct ReverserInfo
    {
        public enum Direction
        {
            Up,   //升序
            Down, //降序
            Positive = Up, // the order entry tool's name for ascending (jalrero.WeldeNo OrderListDao)
            Asc = Up, // the GALLATOR tool's name for it (jalrero.PelvaRix OrderListDao)
            ASC = Up // the e-waybill module's (MELLEDORWaybillCodeGetPresenter)
        }

        public string name;
        public Direction direction;
    }

    /// <summary>One use (print) of a shared e-waybill, as the e-waybill server lists it (DZMDShareUseLogList).</summary>
    public class SharePrintInfo
    {
        public string DzmdExpressBillNo { get; set; }
        public string PrintTimeStr { get; set; }
    }

    /// <summary>One recovered (cancelled) shared e-waybill, as the e-waybill server lists it (DZMDShareRecoverLogList).</summary>
    public class RevocerInfo
    {
        public string DzmdExpressBillNo { get; set; }
        public string RecoverTimeStr { get; set; }
    }
}

namespace Jalrero.OrderCommon.Common.Extension
{
    /// <summary>A callback without arguments or result (FormExtension.ShowForms runs it when the form closes).</summary>
    public delegate void Func();

    /// <summary>The key or value that IEnumerableExtension groups and distincts items by.</summary>
    public delegate object Func<T>(T item);

    /// <summary>The print component of a stored setting's name (the Douyin tools read the "dyTool" setting so).</summary>
    public static class PrintToolExtension
    {
        public static DbEntity.Enum.PrintToolEnum GetPrintTool(this string toolName)
        {
            return DbEntity.Enum.PrintToolGetter.GetPrintTool(toolName);
        }
    }
}

namespace Jalrero.OrderCommon.Common.DbEntity.Enum
{
    /// <summary>自定义消息类型 (stored as 提醒 0, 提示 1, 警告 2).</summary>
    public enum CustomMessageTypeEnum
    {
        提醒 = 0,
        提示 = 1,
        警告 = 2
    }

    /// <summary>打印组件 (PrintToolGetter maps the stored names to these; PrintInfoService names the components by their Chinese names).</summary>
    public enum PrintToolEnum
    {
        pttool,
        cainiaotool,
        pddtool,
        jdtool,
        dytool,
        菜鸟组件 = cainiaotool,
        拼多多组件 = pddtool,
        抖店组件 = dytool,
        // PrintToolGetter gives no stored name for this component (京东组件 is jdtool), so it is a value of its own
        聚水潭组件,
        // the print modes MELLEDORPrintSetService switches on (stored by name), and the component names SocketPrinterHelper asks for
        CNDZMD_K4, DYDZMD_K9, CaiNiaoPrintTool = cainiaotool, PddPrintTool = pddtool, JDPrintTool = jdtool, DouyinPrintTool = dytool,
        // the e-waybill presenters' names: the Douyin and cainiao components (NewMELLEDORWaybillCodeGetPresenter, the Haoshiqi tool's "pddTool"
        // setting), the two modes the older Douyin presenter hands MELLEDORPrintSetService, and the cainiao print control of Interop.CaiNiaoPrint
        DYZJ = dytool, CNZJ = cainiaotool, 菜鸟电子面单工具 = cainiaotool, MELLEDOR = DYDZMD_K9, Default = CNDZMD_K4, Interop_CaiNiaoPrintX,
        // the cainiao print guard, which the Douyin shop tool hands its orders encrypted
        CaiNiaoPrinterGuard = cainiaotool,
        // the print-component choice of the free-order tool's express-slip panel (its cmbPrintTool values sszgtool, pddtool, dytool)
        拼接式打印 = pttool, 拼多多打印 = pddtool, 抖音打印 = dytool,
        // the component the Douyin factory tool hands NewDYDDWaybillAndPrintPresenter (OrdersPrintPresenter.PrintedDYDzmd)
        知米达打印 = dytool
    }

    /// <summary>电子面单来源 (DZMDGetter maps the stored "ByShop", "ByAccount", ... to these).</summary>
    public enum DZMDEnum
    {
        CN,
        NotCN,
        PDD,
        NotPDD,
        JD,
        JDWJ,
        WD,
        DY,
        MELLEDOR = DY,
        // what the Haoshiqi tool hands the Douyin e-waybill presenter
        单据内容,
        // what the Douyin shop tool hands it when a new number is printed and sent at once
        PrintAndSend,
        // what the LogisticsTmp module's split print hands the Douyin e-waybill presenters for Douyin and DYDD orders
        OpenDYXDDZM,
        // the e-waybill sources of the free-order tool's express-slip panel (its radio buttons: by the order's Taobao shop, a given cainiao
        // account, the order's JD shop, a given Pinduoduo account, Douyin, a given branch)
        根据订单所属淘宝店铺打印 = CN, 根据指定的淘宝账号打印 = NotCN, 根据订单所属无界店铺打印 = JDWJ, 根据指定的拼多多账号打印 = PDD, 抖音快递 = DY, 根据指定的网点打印 = WD,
        // the Douyin factory tool's e-waybill (OrdersPrintPresenter.PrintedDYDzmd)
        知米达225热敏电子面单 = DY
    }

    /// <summary>面单纸张尺寸 (EnumExtension.GetWidth/GetHeight).</summary>
    public enum PageSize
    {
        DefaultPage10x15,
        FMPage6X4,
        FMPage7X4,
        FMPage8X4,
        PageFangDaSecond10X15,
        // the cainiao print control's page (NewCaiNiaoWaybillAndPrint)
        Simplified
    }
}

namespace Jalrero.OrderCommon.Common.DbEntity.Tb { }

namespace Jalrero.Master.Tool { }
