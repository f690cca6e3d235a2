/*
 * Chooses and builds the connector for a print tool. The factory either creates the connector for
 * one given connection kind or, for SocketEnum.All, tries each other kind in turn and keeps the
 * first whose CheckIsExit succeeds. CheckIsExit wraps that search and reports which kind answered.
 * CheckPrintTool adds a prompt that can open an install page when nothing answers. The file also
 * holds marker attributes and an action attribute that writes progress tips to an
 * IWaybilliiGetAndPrint.
 */
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Renrafen.CommonUtil;
using System;
using System.Linq;
using DevExpress.XtraEditors;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public class SocketPrinterHelper
    {
        /// <summary>
        /// 连接器连接方法工厂
        /// </summary>
        /// <param name="printToolEnum"></param>
        /// <returns></returns>
        public static ISocketPrinter SocketPrinterFactory(PrintToolEnum printToolEnum)
        {
            // Same as asking for SocketEnum.All, which probes the connection kinds one after
            // another.
            return SocketPrinterFactory(printToolEnum, SocketEnum.All);
        }
        /// <summary>
        /// 连接器连接方法工厂
        /// </summary>
        /// <param name="printToolEnum"></param>
        /// <returns></returns>
        public static ISocketPrinter SocketPrinterFactory(PrintToolEnum printToolEnum, SocketEnum socketenum)
        {
            ISocketPrinter socketPrinter = null;
            switch (socketenum)
            {
                case SocketEnum.All:
                    // Enum.GetValues returns the values sorted by their numeric value, so that
                    // order decides which kind wins when several answer. Each probe tries to
                    // connect, so a search where nothing answers costs every probe in turn.
                    foreach (SocketEnum one in Enum.GetValues(typeof(SocketEnum)))
                    {
                        if (one != SocketEnum.All)
                        {
                            // Recurses with a single kind, which lands in one of the constructing
                            // cases below.
                            socketPrinter = SocketPrinterFactory(printToolEnum, one);
                            // If no kind answers, the loop ends with socketPrinter holding the
                            // connector built last, not null.
                            if (socketPrinter.CheckIsExit())
                            {
                                break;
                            }
                        }
                    }
                    break;
                case SocketEnum.Kernel32:
                    socketPrinter = new SocketPrinterToKernel32(printToolEnum);
                    break;
                case SocketEnum.WebSocketNM:
                    socketPrinter = new NMSocketSharpPrinter(printToolEnum);
                    break;
                case SocketEnum.Socket7:
                    socketPrinter = new Socket7Printer(printToolEnum);
                    break;
            }
            // Null only when socketenum matches none of the cases.
            return socketPrinter;
        }

        /// <summary>
        /// 检测连接方式是否为可用,如果是 则实例化成功
        /// </summary>
        /// <param name="printToolEnum"></param>
        /// <param name="socketenum"></param>
        /// <returns></returns>
        public static bool CheckPrintTool(PrintToolEnum printToolEnum, out SocketEnum socketenum)
        {
            // CheckIsExit sets socketenum to the kind found, or to All when nothing answered.
            if (!CheckIsExit(printToolEnum, out socketenum))
            {
                string msg = string.Empty;
                string url = string.Empty;
                // Each listed tool gets its own prompt and install address. Any other tool gets a
                // plain cannot-connect message with no address, so pressing OK only closes the
                // box.
                if (printToolEnum == PrintToolEnum.PddPrintTool)
                {
                    msg = "如您已安装拼多多打印组件请先启动，如未安装请点击确定安装，以保证能正常使用拼多多打印组件";
                    url = "https://meta.pinduoduo.com/api/one/app/v1/lateststable?appId=com.xunmeng.pddprint&platform=windows&subType=main";
                }
                else if (printToolEnum == PrintToolEnum.DouyinPrintTool)
                {
                    msg = "如果您已安装抖音打印组件请先启动，如未安装请点击确定安装，否则无法使用";
                    url = "https://logistics.douyinec.com/davinci/CloudPrintClient";
                }
                else if (printToolEnum == PrintToolEnum.JDPrintTool)
                {
                    msg = "如果您已安装京东打印组件请先启动，如未安装请点击确定安装，否则无法使用";
                    url = "http://prod-oms-app-cprt.jdwl.com/OpenCloudPrint/setup.exe";
                }
                else if (printToolEnum == PrintToolEnum.CaiNiaoPrintTool)
                {
                    msg = "如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请点击确定安装，否则无法使用";
                    url = "https://www.taobao.com/markets/cnwww/print";
                }
                else
                {
                    msg = "无法连接到组件!";
                }
                if (!string.IsNullOrEmpty(msg))
                {
                    // OK opens the address in the default browser. Either way the method returns
                    // false, so the caller has to check again after the user starts the component.
                    if (XtraMessageBox.Show(msg, "提示", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                    {
                        if(!string.IsNullOrEmpty(url))
                        {
                            UrlUtil.OpenUrlUseDefaultBrowser(url);
                        }
                    }
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// 根据打印组件返回连接类型
        /// </summary>
        /// <param name="printToolEnum"></param>
        /// <param name="socketenum"></param>
        /// <returns></returns>
        public static bool CheckIsExit(PrintToolEnum printToolEnum, out SocketEnum socketenum)
        {
            // Defaults to All so the out value is defined on the false path.
            socketenum = SocketEnum.All;
            // The factory with All returns a connector even when every probe failed, so this check
            // probes the returned connector again.
            var printer = SocketPrinterFactory(printToolEnum);
            if (printer != null && printer.CheckIsExit())
            {
                socketenum = printer.socketenum;
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 表示Controller的Action执行之前的自定义Attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = false)]
    public class OnActionExecuting : Attribute
    {

    }
    /// <summary>
    /// Marker attribute; DeleteActionAttr tags its Executed method with it, as it tags Executing
    /// with OnActionExecuting.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = false)]
    public class OnResultExecuted : Attribute
    {

    }

    /// <summary>
    /// 表示Action的自定义Attribute
    /// 比如：DeleteActionAttr,ActionActionAttr,AddActionAttr
    /// 捕捉Action提示
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
    public class DeleteActionAttr : Attribute
    {
        /// <summary>
        /// Action text that is inserted into both tips, once before the action and once after it.
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// Tagged as the before-action step; shows the in-progress tip built from Msg.
        /// </summary>
        [OnActionExecuting]
        public void Executing(IWaybilliiGetAndPrint waybilliiGetAndPrint)
        {
            waybilliiGetAndPrint.SetFormTips("正在" + Msg + "...");
        }

        /// <summary>
        /// Tagged as the after-result step; shows the completion tip built from Msg.
        /// </summary>
        [OnResultExecuted]
        public void Executed(IWaybilliiGetAndPrint waybilliiGetAndPrint)
        {
            waybilliiGetAndPrint.SetFormTips(Msg + " 已完成。");
        }
    }
}
