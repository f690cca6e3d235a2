// ChoosePrinterAndTmpPresenter: no part of this tool holds it; written after the Taobao order tool's ChoosePrinterAndTmpPresenter (projects/jalrero.OrderPrint/Presenter/ChoosePrinterAndTmpPresenter.cs), in this tool's namespace.
using System;
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.IPresenter;
using System.Drawing.Printing;
using jalrero.AliC2MOrderPrint.IService;
using DevExpress.XtraEditors;
using jalrero.AliC2MOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.AliC2MOrderPrint.DbEntity;

namespace jalrero.AliC2MOrderPrint.Presenter
{
    /// <summary>
    /// 选择打印机打印机模板presenter
    /// </summary>
    /// <date>2012-3-22</date>
    public class ChoosePrinterAndTmpPresenter : IChoosePrinterAndTmpPresenter, IPresenterBase
    {
        /// <summary>
        /// The print set is loaded when Start runs and is written back only from SaveAndUniteOrder
        /// when isUpdate is true.
        /// </summary>
        private readonly IChoosePrinterAndTmpService _choosePrinterAndTmpService;
        private readonly IPrintSetService _printSetService;
        private readonly IUserConfigService _userConfigservice;
        private Bill_printSet _billPrintSet;

        private IDeleverBillSetCntPresenter _deleverPresenter;

        /// <summary>
        /// A static instance shared by every presenter. GetPrinters does not read it and creates
        /// its own document.
        /// </summary>
        private static readonly PrintDocument FPrintDocument = new PrintDocument();

        public ChoosePrinterAndTmpPresenter(IChoosePrinterAndTmpService choosePrinterAndTmpService,
                                            IUserConfigService userConfigservice, IPrintSetService printSetService)
        {
            _choosePrinterAndTmpService = choosePrinterAndTmpService;
            _userConfigservice = userConfigservice;
            _printSetService = printSetService;
        }

        private ChoosePrinterAndTmpView View { get; set; }

        /// <summary>
        /// 获取或设置表单模板设置PRESENTER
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

        #region IChoosePrinterAndTmpPresenter 成员

        /// <summary>
        /// Does nothing if the control is not a ChoosePrinterAndTmpView. In that case the getters
        /// below return 0 or an empty string, and SaveAndUniteOrder returns null.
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
        #endregion

        /// <summary>
        /// 查询系统打印机
        /// </summary>
        /// <returns></returns>
        public IList<string> GetPrinters()
        {
            //  获取已安装的打印机名称。
            List<string> printers = new List<string>();
            // Any failure is logged and the printers found so far are returned, so the caller may
            // get an empty list.
            try
            {
                PrintDocument pd = new PrintDocument();
                string printname = pd.PrinterSettings.PrinterName;
                // The default printer goes first so it heads the list. A name holding the "no
                // default printer" placeholder text is skipped.
                if (!String.IsNullOrEmpty(printname) && printname.IndexOf("未设置默认打印机") <= -1)
                {
                    printers.Add(printname);
                }
                foreach (string sPrinterName in PrinterSettings.InstalledPrinters)
                {
                    // The installed printers are added after the default, and duplicates are
                    // skipped so the default is not listed twice.
                    if (printers.IndexOf(sPrinterName) <= -1)
                        printers.Add(sPrinterName);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return printers;
        }

        /// <summary>
        /// 获取系统发货单模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            return _choosePrinterAndTmpService.GetAllSysInvoiceTmp();
        }


        #region 第二个界面 选择发货单模板

        /// <summary>
        /// 显示发货单设置表单
        /// </summary>
        /// <param name="templateFile">全路径</param>
        public void ShowDeleverBillSetCntView(string templateFile)
        {
            Presenter.Start(templateFile);
        }

        /// <summary>
        /// 获取上次打印的单号信息
        /// </summary>
        /// <returns></returns>
        public string GetLastDeliverPrintNo()
        {
            // Falls back to "000000000" when no last number has been saved.
            return _userConfigservice.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000");
        }
        /// <summary>
        /// 保存上次打印的单号信息
        /// </summary>
        /// <param name="lastDeliverPrintNo"></param>
        public void SaveLastDeliverPrintNo(string lastDeliverPrintNo)
        {
            _userConfigservice.SetUserConfig("AppConfig", "Basic", "DeliverPrintNo", lastDeliverPrintNo);
        }
        /// <summary>
        /// 获取打印模板
        /// </summary>
        /// <returns></returns>
        public int InvoiceTmpId
        {
            get
            {
                if (View != null)
                    return View.InvoiceTmpId;
                return 0;
            }
        }

        /// <summary>
        /// 获取打印机
        /// </summary>
        /// <returns></returns>
        public string Printer
        {
            get
            {
                if (View != null)
                    return View.Printer;
                return "";
            }
        }
        /// <summary>
        /// 获取发货单模板
        /// </summary>
        /// <returns></returns>
        public string InvoiceTmp
        {
            get
            {
                if (View != null)
                    return View.InvoiceTmp;
                return "";
            }
        }

        /// <summary>
        /// Returns null when no view is bound. When isUpdate is true, the orders and the chosen
        /// printer and template are saved before the orders are split or merged.
        /// </summary>
        public Dictionary<string, IList<Bill_order>> SaveAndUniteOrder(IList<Bill_order> orders, bool isUpdate,bool isUnit)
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


        public string Check()
        {
            string errorStr = "";
            if (string.IsNullOrEmpty(Printer))
            {
                errorStr += "打印机不能为空";
            }
            if (string.IsNullOrEmpty(InvoiceTmp))
            {
                errorStr += ",发货单模板不能为空";  
            }
            // Trim strips the leading comma when only the template is missing. For example,
            // ",发货单模板不能为空" becomes "发货单模板不能为空".
            return errorStr.Trim(new char[] { ',' });
        }

        private void GetPrintSet()
        {
            _billPrintSet = _printSetService.GetPrintSet();
        }


        private void SavePrinterAndTmp()
        {
            // Skipped when no print set was loaded, so the printer and template choice is then not
            // saved.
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
