/*
 * Backs an embedded control where the user picks a printer and an invoice template before
 * printing, then saves those choices and groups orders by logistics number. Start accepts the
 * control only if it is a ChoosePrinterAndTmpView, attaches itself and loads the print settings
 * that SavePrinterAndTmp later updates. Printer, InvoiceTmp and InvoiceTmpId read straight from
 * that control and fall back to empty or zero when no view was accepted. The last deliver print
 * number is stored in user configuration under fixed section and key names.
 */
using System;
using System.Collections.Generic;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.IService;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using jalrero.VPHOrderPrint.View;
using System.Drawing.Printing;
using jalrero.VPHOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.VPHOrderPrint.Presenter
{
    public class ChoosePrinterAndTmpPresenter : IChoosePrinterAndTmpPresenter
    {
        private readonly IChoosePrinterAndTmpService _choosePrinterAndTmpService;
        private readonly IUserConfigService _userConfigservice;
        private readonly IPrintSetService _printSetService;
        /// <summary>
        /// Stays null when Start receives another control type; the properties and
        /// SaveAndUniteOrder check it before use.
        /// </summary>
        private ChoosePrinterAndTmpView View { get; set; }
        private static readonly PrintDocument FPrintDocument = new PrintDocument();
        private Bill_printSet _billPrintSet;
        private IDeleverBillSetCntPresenter _deleverPresenter;
        /// <summary>
        /// Resolved through ObjectGetter on first read and reused after that.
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

        public ChoosePrinterAndTmpPresenter(IChoosePrinterAndTmpService choosePrinterAndTmpService,
            IUserConfigService userConfigservice, IPrintSetService printSetService)
        {
            _choosePrinterAndTmpService = choosePrinterAndTmpService;
            _userConfigservice = userConfigservice;
            _printSetService = printSetService;
        }
        /// <summary>
        /// A control of any other type leaves View null, and then no settings are loaded.
        /// </summary>
        public void Start(XtraUserControl chooseSalerView)
        {
            View = chooseSalerView as ChoosePrinterAndTmpView;
            if (View != null)
            {
                View.Presenter = this;
                GetPrintSet();
                View.InitialView(_billPrintSet);
            }
        }
        public void Dispose()
        {
        }
        /// <summary>
        /// 获取打印机列表 
        /// </summary>
        /// <returns></returns>
        public IList<string> GetPrinters()
        {
            // Lists the default printer first, then each installed printer not yet listed. On an
            // exception the error is logged and the partial list is returned.
            List<string> lstPrinters = new List<string>();
            try
            {
                PrintDocument doc = new PrintDocument();
                string printerName = doc.PrinterSettings.PrinterName;
                if (!string.IsNullOrEmpty(printerName) && printerName.IndexOf("未设置默认打印机") <= -1)
                {
                    lstPrinters.Add(printerName);
                }
                foreach (string item in PrinterSettings.InstalledPrinters)
                {
                    if (lstPrinters.IndexOf(item) <= -1)
                    {
                        lstPrinters.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return lstPrinters;
        }

        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            return _choosePrinterAndTmpService.GetAllSysInvoiceTmp();
        }

        /// <summary>
        /// 显示发货单设置界面
        /// </summary>
        /// <param name="templateFile"></param>
        public void ShowDeleverBillSetCntView(string templateFile)
        {
            Presenter.Start(templateFile);
        }

        /// <summary>
        /// 获取上次发货单打印单号
        /// </summary>
        /// <returns></returns>
        public string GetLastDeliverPrintNo()
        {
            // The section, group and key names must match SaveLastDeliverPrintNo so that the saved
            // number is read back.
            return _userConfigservice.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000");
        }
        /// <summary>
        /// 保存单号
        /// </summary>
        /// <param name="lastDeliverPrintNo"></param>
        public void SaveLastDeliverPrintNo(string lastDeliverPrintNo)
        {
            _userConfigservice.SetUserConfig("AppConfig", "Basic", "DeliverPrintNo", lastDeliverPrintNo);
        }

        /// <summary>
        /// 发货单模板id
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
        /// <summary>
        /// 打印机
        /// </summary>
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
        /// <summary>
        /// 发货单模板
        /// </summary>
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
        /// Returns null without touching the orders when no view was accepted. With isUpdate, the
        /// orders are saved and the chosen printer and template are written to the print settings
        /// before grouping. isUnit then chooses between uniting and separating by logistics number,
        /// and the view does both.
        /// </summary>
        public Dictionary<string, IList<Bill_order>> SaveAndUniteOrder(IList<Bill_order> orders, bool isUpdate, bool isUnit)
        {
            if (View != null)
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

        /// <summary>
        /// Joins the two messages and trims commas at either end, so a lone template message loses
        /// its leading comma. An empty result means both values are set.
        /// </summary>
        public string Check()
        {
            string strMessage = "";
            if (string.IsNullOrEmpty(Printer))
            {
                strMessage += "打印机不能为空";
            }
            if (string.IsNullOrEmpty(InvoiceTmp))
            {
                strMessage += ",发货单模板不能为空";
            }
            return strMessage.Trim(',');
        }

        private void GetPrintSet()
        {
            _billPrintSet = _printSetService.GetPrintSet();
        }

        /// <summary>
        /// Skipped when no print settings were loaded. Otherwise the current printer and template
        /// id overwrite the loaded settings, which are then saved.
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
    }
}
