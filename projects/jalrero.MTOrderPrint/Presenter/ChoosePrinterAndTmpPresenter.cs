/*
 * Backs the printer and invoice-template chooser that is embedded as a user control. Start
 * attaches to the control, loads the saved print settings and fills the view with them. The
 * Printer, InvoiceTmp and InvoiceTmpId properties read the current choices back from the view.
 * Check validates those choices, and SaveAndUniteOrder can save orders and settings before asking
 * the view to merge or split logistic numbers. When Start gets a control of another type, View
 * stays null and these members return empty values or null.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using DevExpress.XtraEditors;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.MTOrderPrint.Presenter
{
    public class ChoosePrinterAndTmpPresenter : IChoosePrinterAndTmpPresenter
    {
        private readonly IChoosePrinterAndTmpService _choosePrinterAndTmpService;
        private readonly IPrintSetService _printSetService;
        private readonly IUserConfigService _userConfigservice;
        /// <summary>
        /// Loaded by Start. SavePrinterAndTmp changes only the printer and default template id on
        /// this same object before saving it.
        /// </summary>
        private Bill_printSet _billPrintSet;
        private IDeleverBillSetCntPresenter _deleverPresenter;

        public ChoosePrinterAndTmpPresenter(IChoosePrinterAndTmpService choosePrinterAndTmpService, IUserConfigService userConfigservice, IPrintSetService printSetService)
        {
            _choosePrinterAndTmpService = choosePrinterAndTmpService;
            _userConfigservice = userConfigservice;
            _printSetService = printSetService;
        }

        private ChoosePrinterAndTmpView View { get; set; }

        /// <summary>
        /// Fetched from ObjectGetter on first read and reused afterwards.
        /// </summary>
        public IDeleverBillSetCntPresenter Presenter
        {
            get
            {
                if (_deleverPresenter == null)
                {
                    _deleverPresenter = ObjectGetter.GetPresenter<IDeleverBillSetCntPresenter>();
                }
                return _deleverPresenter;
            }
        }

        public void Start(XtraUserControl chooseSalerView)
        {
            // The as cast leaves View null when the control is not a ChoosePrinterAndTmpView. In
            // that case nothing is initialised.
            View = chooseSalerView as ChoosePrinterAndTmpView;
            if (View != null)
            {
                View.Presenter = this;
                // Settings are loaded before InitialView so the view starts from the saved printer
                // and template.
                GetPrintSet();
                View.InitialView(_billPrintSet);
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// 获取本机打印机列表
        /// </summary>
        /// <returns></returns>
        public IList<string> GetPrinters()
        {
            // The default printer goes first, then each installed printer not already listed. With
            // default B and installed A, B, C, the result is B, A, C.
            var printerList = new List<string>();
            try
            {
                //默认打印机
                var fPrintDocument = new PrintDocument();
                var defaultPrinter = fPrintDocument.PrinterSettings.PrinterName;
                // Skips a default name that is empty or contains the no-default-printer text.
                if (!string.IsNullOrEmpty(defaultPrinter) && defaultPrinter.IndexOf("未设置默认打印机") <= -1)
                {
                    printerList.Add(defaultPrinter);
                }

                foreach (string localPrinter in PrinterSettings.InstalledPrinters)
                {
                    if (printerList.IndexOf(localPrinter) <= -1)
                    {
                        printerList.Add(localPrinter);
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception, the printers collected so far are still returned.
                Log.WriteLog(ex);
            }
            return printerList;
        }

        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            return _choosePrinterAndTmpService.GetAllSysInvoiceTmp();
        }

        /// <summary>
        /// 打开打印客户发货单模板设置窗体
        /// </summary>
        /// <param name="templateFile"></param>
        public void ShowDeleverBillSetCntView(string templateFile)
        {
            Presenter.Start(templateFile);
        }

        /// <summary>
        /// 获取客户发货单最后打印编号
        /// </summary>
        /// <returns></returns>
        public string GetLastDeliverPrintNo()
        {
            // Uses the same AppConfig/Basic/DeliverPrintNo key path as SaveLastDeliverPrintNo.
            // Both must name the same keys for the saved number to be read back.
            return _userConfigservice.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000");
        }

        /// <summary>
        /// 保存客户发货单最后打印编号
        /// </summary>
        /// <param name="lastDeliverPrintNo">最后打印编号</param>
        public void SaveLastDeliverPrintNo(string lastDeliverPrintNo)
        {
            _userConfigservice.SetUserConfig("AppConfig", "Basic", "DeliverPrintNo", lastDeliverPrintNo);
        }

        /// <summary>
        /// This property and the two below read the view's current selection. They give 0 or an
        /// empty string while no view is attached.
        /// </summary>
        public int InvoiceTmpId
        {
            get
            {
                if (View != null)
                {
                    return View.InvoiceTmpId;
                }
                return 0;
            }
        }

        public string Printer
        {
            get
            {
                if (View != null)
                {
                    return View.Printer;
                }
                return "";
            }
        }

        public string InvoiceTmp
        {
            get
            {
                if (View != null)
                {
                    return View.InvoiceTmp;
                }
                return "";
            }
        }

        /// <summary>
        /// 保存设置并合并物流单号
        /// </summary>
        /// <param name="orders"></param>
        /// <param name="isUpdate"></param>
        /// <param name="isUnit">是否合并物流单号</param>
        public Dictionary<string, IList<Bill_order>> SaveAndUniteOrder(IList<Bill_order> orders, bool isUpdate,bool isUnit)
        {
            if (View != null)
            {
                // With isUpdate the orders are saved first, then the chosen printer and template
                // are written into the loaded print settings.
                if (isUpdate)
                {
                    _choosePrinterAndTmpService.UpdateOrders(orders);
                    SavePrinterAndTmp();
                }
                // isUnit selects merging logistic numbers, otherwise they are split. The view
                // builds the returned dictionary of orders keyed by string.
                if (isUnit)
                {
                    return View.UniteOrderLogisticNo(orders);
                }
                else
                {
                    return View.SeperateOrderLogisticNo(orders);
                }
            }
            // Null when Start attached no view, whatever the flags.
            return null;
        }

        /// <summary>
        /// 验证数据合法性
        /// </summary>
        /// <returns></returns>
        public string Check()
        {
            // Messages are joined with a leading comma and then trimmed. With both empty, the
            // result is the printer message, a comma, then the template message. With only the
            // template empty, its leading comma is trimmed away. With both set, the result is
            // empty.
            string result = "";
            if (String.IsNullOrEmpty(Printer))
            {
                result += "打印机不能为空";
            }
            if (String.IsNullOrEmpty(InvoiceTmp))
            {
                result += ",发货单模板不能为空";
            }
            return result.Trim(',');
        }

        /// <summary>
        /// 获取打印设置
        /// </summary>
        private void GetPrintSet()
        {
            _billPrintSet = _printSetService.GetPrintSet();
        }

        /// <summary>
        /// 保存打印机和发货单模板
        /// </summary>
        private void SavePrinterAndTmp()
        {
            // Does nothing when no print settings were loaded.
            if (_billPrintSet != null)
            {
                _billPrintSet.Invoicetmpprinter = Printer;
                _billPrintSet.Defaultinvoicetmpid = InvoiceTmpId;
                _printSetService.SavePrintSet(_billPrintSet);
            }
        }
    }
}
