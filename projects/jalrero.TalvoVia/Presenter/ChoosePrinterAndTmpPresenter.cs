/*
 * Drives a printer-and-invoice-template chooser that lives inside a user control supplied by the
 * caller, not in a window of its own. Start adopts that control, loads the saved print set and
 * fills the view. Afterwards the Printer, InvoiceTmp and InvoiceTmpId getters read the current
 * choices back from the view, and Check turns missing choices into a message. SaveAndUniteOrder
 * can write the orders and the chosen printer and template back, then lets the view group the
 * orders by logistics number. The last delivery print number is kept in user config.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IPresenter;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.TalvoVia.Presenter
{
    /// <summary>
    /// 选择打印模版和打印机表现层
    /// </summary>
    public class ChoosePrinterAndTmpPresenter:IChoosePrinterAndTmpPresenter
    {

        private readonly IChoosePrinterAndTmpService _choosePrinterAndTmpService;
        private readonly IPrintSetService _printSetService;
        private readonly IUserConfigService _userConfigservice;
        private ChoosePrinterAndTmpView View { get; set; }
        private Bill_printSet _billPrintSet;
        /// <summary>
        /// Presenter for the delivery bill count screen, resolved lazily through the Presenter
        /// property.
        /// </summary>
        private IDeleverBillSetCntPresenter _deleverPresenter;

        private static readonly System.Drawing.Printing.PrintDocument FPrintDocument = new System.Drawing.Printing.PrintDocument();

        public ChoosePrinterAndTmpPresenter(
            IChoosePrinterAndTmpService choosePrinterAndTmpService, IUserConfigService userConfigservice,
            IPrintSetService printSetService)
        {
            _choosePrinterAndTmpService = choosePrinterAndTmpService;
            _userConfigservice = userConfigservice;
            _printSetService = printSetService;
        }

        public IDeleverBillSetCntPresenter Presenter
        {
            get
            {
                // Resolved on first call and reused afterwards; ShowDeleverBillSetCntView is its
                // only user here.
                if (this._deleverPresenter == null)
                {
                    _deleverPresenter = ObjectGetter.GetPresenter<IDeleverBillSetCntPresenter>();
                }
                return _deleverPresenter;
            }
        }

        /// <summary>
        /// 启动页面
        /// </summary>
        public void Start(XtraUserControl chooseSalerView)
        {
            // If the control is not a ChoosePrinterAndTmpView, the cast gives null and nothing is
            // initialised. The getters below then fall back to 0 or an empty string, and
            // SaveAndUniteOrder returns null.
            View = chooseSalerView as ChoosePrinterAndTmpView;
            if (View != null)
            {
                View.Presenter = this;
                // The print set must be loaded before InitialView receives it and before
                // SavePrinterAndTmp writes to it.
                GetPrintSet();
                View.InitialView(_billPrintSet);
            }
        }

        public void Dispose()
        {
        }

        #region IChoosePrinterAndTmpPresenter 成员

        public IList<string> GetPrinters()
        {
            IList<string> list = new List<string>();
            try
            {
                var printDocument = new System.Drawing.Printing.PrintDocument();
                string strDefault = printDocument.PrinterSettings.PrinterName; //默认打印机

                // The default printer comes first unless its name is empty or contains the
                // no-default text. Installed printers follow, and names already in the list are
                // skipped.
                if (!string.IsNullOrEmpty(strDefault) && strDefault.IndexOf("未设置默认打印机") <= -1)
                {
                    list.Add(strDefault);
                }

                foreach (string strPrinter in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    if (list.IndexOf(strPrinter) <= -1)
                        //重复的不加入到打印机列表下拉菜单
                    {
                        list.Add(strPrinter);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors are logged, and the list is returned as far as it was filled.
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }

            return list;
        }


        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            return _choosePrinterAndTmpService.GetAllSysInvoiceTmp();
        }


        public void ShowDeleverBillSetCntView(string templateFile)
        {
            Presenter.Start(templateFile);
        }

        public string GetLastDeliverPrintNo()
        {
            // Reads DeliverPrintNo from the AppConfig/Basic section, passing "000000000" as the
            // last argument. SaveLastDeliverPrintNo writes to the same key.
            return _userConfigservice.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000");
        }

        public void SaveLastDeliverPrintNo(string lastDeliverPrintNo)
        {
            _userConfigservice.SetUserConfig("AppConfig", "Basic", "DeliverPrintNo", lastDeliverPrintNo);
        }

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
        /// 根据是否子母单合并订单
        /// </summary>
        /// <param name="orders"></param>
        public Dictionary<string, IList<Bill_order>> SaveAndUniteOrder(IList<Bill_order> orders, bool isUpdate, bool isUnit)
        {
            // With no adopted view, nothing is saved and null is returned.
            if (View != null)
            {
                //保存订单
                if (isUpdate)
                {
                    _choosePrinterAndTmpService.UpdateOrders(orders);
                    // Printer and template are saved to the print set only together with an order
                    // update, so choices made during a non-updating call are not stored.
                    SavePrinterAndTmp();
                }

                // isUnit picks the grouping: UniteOrderLogisticNo or SeperateOrderLogisticNo. The
                // view does the grouping in both cases, and its dictionary is returned as is.
                if (isUnit)
                {
                    return View.UniteOrderLogisticNo(orders);
                }

                return View.SeperateOrderLogisticNo(orders);
            }
            return null;
        }


        /// <summary>
        /// 判断打印机和模板是否有信息错误
        /// </summary>
        public string Check()
        {
            string strTips = "";
            if (string.IsNullOrEmpty(Printer))
            {
                strTips += "打印机不能为空";
            }
            if (string.IsNullOrEmpty(InvoiceTmp))
            {
                strTips += ",发货单模板不能为空";
            }

            // Trim(',') removes the leading comma when only the template is missing, so
            // ",发货单模板不能为空" becomes "发货单模板不能为空". With both missing the result is
            // "打印机不能为空,发货单模板不能为空", and with neither missing it is an empty string.
            return strTips.Trim(',');
        }

        /// <summary>
        /// 从配置中获取打印机和打印模板信息
        /// </summary>
        private void GetPrintSet()
        {
            _billPrintSet = _printSetService.GetPrintSet();
        }

        /// <summary>
        /// 保存打印机和打印模板信息到配置表中
        /// </summary>
        private void SavePrinterAndTmp()
        {
            // Skipped when GetPrintSet returned no settings. Otherwise the current view choices
            // overwrite the printer and default template id before saving.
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
