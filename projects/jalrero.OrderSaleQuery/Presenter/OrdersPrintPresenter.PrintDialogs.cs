// OrdersPrintPresenter (part 069, an older version of the print presenter): the members its own print dialogs (part 071 LogisticsSinglePrintView,
// DeliveryPrintView) call and it has not; no part holds them. Written after the Taobao tool's halves (part 164) and the FCC tool's
// (projects/jalrero.SoldaFen/Presenter): each e-waybill overload hands on to this presenter's own method that does the work.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleQuery.DbEntity;

namespace jalrero.OrderSaleQuery.Presenter
{
    public partial class OrdersPrintPresenter
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)] string lpLibFileName);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)] string lpProcName);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr hModule);

        private delegate int InitPrinterManager(char[] cs);

        private delegate int ClosePrinterManager();

        /// <summary>
        /// The shop's e-waybill (菜鸟/淘宝面单): this presenter gets the numbers of the shop's subscription (SetPrintInfoDzmd), then
        /// prints or previews the slips with the template as any other (LogisticsPrinted, LogisticsPrintedView); only getting stops there.
        /// </summary>
        public void LogisticsPrintedDzmd(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle,
            bool isLogisticsAndDelivery, int sysId)
        {
            SetPrintInfoDzmd(_billOrderList, isUnite, isSF, isCaiNiaoPrint);
            if (isView)
            {
                LogisticsPrintedView(_billOrderList, isUnite, isLogisticsAndDelivery);
            }
            else if (isSingle)
            {
                LogisticsPrinted(_billOrderList, isUnite);
            }
        }

        /// <summary>
        /// The e-waybill of a courier account (中通/圆通/韵达 网点账号): preview (or only get), else print.
        /// </summary>
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView,
            bool isSingle, int sysId)
        {
            if (isView || !isSingle)
            {
                LogisticsPrintedViewDzmd(kdName, _billOrderList, isUnite, isLogisticsAndDelivery);
            }
            else
            {
                LogisticsPrintedDzmd(kdName, _billOrderList, isUnite, isLogisticsAndDelivery);
            }
        }

        /// <summary>
        /// 菜鸟打印（按账号）: this presenter has one e-waybill of the shop's subscription, which the account print hands on to.
        /// </summary>
        public void TMSPrint(IList<Bill_order> _billOrderList, bool isUnite, bool isSF, bool isCaiNiaoPrint, bool isView, bool isSingle,
            bool isLogisticsAndDelivery, int sysId)
        {
            LogisticsPrintedDzmd(_billOrderList, isUnite, isSF, isCaiNiaoPrint, isView, isSingle, isLogisticsAndDelivery, sysId);
        }

        /// <summary>
        /// 京东快递: printed or previewed with the express template of the chosen JD shop's slip.
        /// </summary>
        public void LogisticsPrintedViewJD(IList<Bill_order> _billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isPrint, bool isCainiaoPrint,
            bool isGetNewCode, int sysId)
        {
            if (isPrint)
            {
                LogisticsPrinted(_billOrderList, isUnite);
            }
            else
            {
                LogisticsPrintedView(_billOrderList, isUnite, isLogisticsAndDelivery);
            }
        }

        /// <summary>
        /// 打开商铺绑定（京东）
        /// </summary>
        public void ShowJDShop()
        {
            ToolServer.ShopData.AddNewShopBySys(new[] { 9 }); // the JD shops (the shell's SysEnum.JD)
        }

        /// <summary>
        /// Whether the cloud print component (Tool\ORDERCOMMON\PrinterManager.dll) loads and its init and close calls answer 0
        /// (where the system has no Windows loader, as under Mono, it does not).
        /// </summary>
        public bool CheckIsExit()
        {
            IntPtr hModule;
            try
            {
                hModule = LoadLibrary(AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\PrinterManager.dll");
            }
            catch (DllNotFoundException)
            {
                return false;
            }
            if (hModule == IntPtr.Zero)
            {
                return false;
            }
            bool flag = false;
            IntPtr init = GetProcAddress(hModule, "initPrinterManager");
            IntPtr close = GetProcAddress(hModule, "closePrinterManager");
            if (init != IntPtr.Zero && close != IntPtr.Zero)
            {
                InitPrinterManager manager = (InitPrinterManager)Marshal.GetDelegateForFunctionPointer(init, typeof(InitPrinterManager));
                ClosePrinterManager closeManager = (ClosePrinterManager)Marshal.GetDelegateForFunctionPointer(close, typeof(ClosePrinterManager));
                flag = manager("ws://127.0.0.1:13528".ToCharArray()) == 0 && closeManager() == 0;
            }
            FreeLibrary(hModule);
            return flag;
        }
    }
}
