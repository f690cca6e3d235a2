/*
 * Manages the printer and shipping-invoice template picker that is embedded in another screen.
 * Start takes an existing control, attaches this presenter and loads the saved print settings into
 * it. The Printer, InvoiceTmp and InvoiceTmpId properties read from that control and fall back to
 * empty or 0 before Start has attached one. Before printing, SaveAndUniteOrder can persist the
 * orders and the chosen printer and template, then group the orders by logistics number through
 * the control. The last printed delivery number is kept in user configuration.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using DevExpress.XtraEditors;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.Presenter
{
    public class ChoosePrinterAndTmpPresenter : IChoosePrinterAndTmpPresenter
    {
        #region 构造函数， 属性 和 一些变量
        private readonly IChoosePrinterAndTmpService _choosePrinterAndTmpService;
        private readonly IPrintSetService _printSetService;
        private readonly IUserConfigService _userConfigservice;
        /// <summary>
        /// Print settings loaded during Start and written back by SavePrinterAndTmp; the field
        /// stays null until Start succeeds, and while it is null saving does nothing.
        /// </summary>
        private DbEntity.Bill_printSet _billPrintSet;
        private IDeleverBillSetCntPresenter _deleverPresenter;
        private static readonly PrintDocument FPrintDocument = new PrintDocument();
        public ChoosePrinterAndTmpPresenter(IChoosePrinterAndTmpService choosePrinterAndTmpService,IUserConfigService userConfigservice,IPrintSetService printSetService)
        {
            _choosePrinterAndTmpService = choosePrinterAndTmpService;
            _userConfigservice = userConfigservice;
            _printSetService = printSetService;
        }
        private ChoosePrinterAndTmpView View { get; set; }


        /// <summary>
        /// Resolved lazily from the object container on first use and cached for later calls.
        /// </summary>
        public IDeleverBillSetCntPresenter Presenter
        {
            get
            {
                if (_deleverPresenter==null)
                {
                    _deleverPresenter = ObjectGetter.GetPresenter<IDeleverBillSetCntPresenter>();
                }
                return _deleverPresenter;
            }
        }
        #endregion

        #region 初始化
        public void Start(XtraUserControl chooseSalerView)
        {
            // The control is cast with as, so a control of any other type leaves View null and the
            // presenter unattached; the read-only properties then return their empty defaults.
            View = chooseSalerView as ChoosePrinterAndTmpView;
            if (View != null)
            {

                View.Presenter = this;
                GetPrintSet();
                View.InitialView(_billPrintSet);
            }
        }
        #endregion

        public void Dispose()
        {
        }

        public IList<string> GetPrinters()
        {
            #region 获取打印机列表
            var list = new List<string>();
            try
            {
                PrintDocument doc = new PrintDocument();
                string dName = doc.PrinterSettings.PrinterName;
                // The default printer is listed first unless its name is empty or contains the
                // not-set text. Installed printers follow, and any name already in the list is
                // skipped, so the default is not listed twice.
                if (!string.IsNullOrEmpty(dName) && dName.IndexOf("未设置默认打印机") <= -1)
                {
                    list.Add(dName);
                }
                foreach (string item in PrinterSettings.InstalledPrinters)
                {
                    if (list.IndexOf(item) <= -1)
                    {
                        list.Add(item);
                    }

                }
            }
            catch (Exception ex)
            {
                 // Errors are logged, and whatever printers were collected so far are still
                 // returned.
                 Log.WriteLog(ex);
            }
            #endregion
            return list;
        }
        /// <summary>
        /// 获取出货单模板列表
        /// </summary>
        /// <returns>出货单单list</returns>
        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            return _choosePrinterAndTmpService.GetAllSysInvoiceTmp();
        }
        /// <summary>
        /// 启动打印单管理界面
        /// </summary>
        public void ShowDeleverBillSetCntView(string templateFile)
        {
            Presenter.Start(templateFile);
        }
        /// <summary>
        /// 获取上次打印号码
        /// </summary>
        /// <returns></returns>
        public string GetLastDeliverPrintNo()
        {
            // Falls back to 000000000 when no number has been saved yet.
            return _userConfigservice.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000");
        }
        /// <summary>
        /// 保存上次使用的打印单号
        /// </summary>
        /// <returns></returns>
        public void SaveLastDeliverPrintNo(string lastDeliverPrintNo)
        {
            _userConfigservice.SetUserConfig("AppConfig", "Basic", "DeliverPrintNo", lastDeliverPrintNo);
        }

        public int InvoiceTmpId
        {
            get { return View==null?0: View.InvoiceTmpId; }
        }

        public string Printer
        {
            get { return View == null ? "" : View.Printer; }
        }

        public string InvoiceTmp
        {
            get { return View == null ? "" : View.InvoiceTmp; }
        }
        /// <summary>
        /// 打印之前保存 合并物流单 及 运单号的值
        /// </summary>
        /// <param name="orders"></param>
        /// <param name="isUpdate">是否更新打印机和模板</param>
        /// <param name="isUnit">是运单号合并</param>
        /// <returns>快递公司- List[Order]的Dictionary</returns>
        public Dictionary<string, IList<Bill_order>> SaveAndUniteOrder(IList<Bill_order> orders,bool isUpdate,bool isUnit)
        {
            // Without an attached control there is nothing to group with, so null is returned and
            // neither the orders nor the print settings are saved.
            if (View!=null)
            {
                if (isUpdate)
                {
                    _choosePrinterAndTmpService.UpdateOrders(orders);
                    SavePrinterAndTmp();
                }
                if (isUnit)
                {
                    return View.UniteOrderLogisticNo(orders);
                }
                return View.SeperateOrderLogisticNo(orders);
            }
            return null;
        }
        public string Check()
        {
            string returnStr = "";
            if (string.IsNullOrEmpty(Printer))
            {
                returnStr =returnStr+ "打印机不能为空";
            }
            if (string.IsNullOrEmpty(InvoiceTmp))
            {
                returnStr =returnStr + ",发货单模板不能为空";
            }
            // Trimming commas removes the leading separator when only the template is missing.
            // With both empty, the result is both messages joined by a comma, and an empty result
            // means the check passed.
            return returnStr.Trim(',');
        }
        #region
        private void GetPrintSet()
        {
            _billPrintSet = _printSetService.GetPrintSet();
        }
        /// <summary>
        /// Copies the currently chosen printer and template id into the loaded settings and saves
        /// them.
        /// </summary>
        private void SavePrinterAndTmp()
        {
            if (_billPrintSet != null)
            {
                _billPrintSet.Invoicetmpprinter = Printer;
                _billPrintSet.Defaultinvoicetmpid = InvoiceTmpId;
                _printSetService.SavePrintSet(_billPrintSet);
            }
        }
        #endregion
    }
}
