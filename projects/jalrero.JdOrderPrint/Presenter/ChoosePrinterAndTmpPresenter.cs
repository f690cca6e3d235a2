/*
 * Drives an embedded control for picking the printer and the invoice template. Start takes an
 * XtraUserControl, treats it as a ChoosePrinterAndTmpView and fills it from the stored print set.
 * Callers read the chosen printer, template id and name through properties and validate them with
 * Check. SaveAndUniteOrder then updates orders, stores the choice, and lets the view unite or
 * separate the orders' serial numbers. When the control is not a ChoosePrinterAndTmpView, View
 * stays null and the properties fall back to 0 or an empty string.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using DevExpress.XtraEditors;
using jalrero.JdOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.JdOrderPrint.Presenter
{
    /// <summary>
    /// 选择打印机和模板的Presenter
    /// </summary>
    public class ChoosePrinterAndTmpPresenter : IChoosePrinterAndTmpPresenter
    {
        private readonly IChoosePrinterAndTmpService _choosePrinterAndTmpService;
        private readonly IPrintSetService _printSetService;
        private readonly IUserConfigService _userConfigservice;
        private Bill_printSet _billPrintSet;
        private IDeleverBillSetCntPresenter _deleverPresenter;
        private static readonly PrintDocument FPrintDocument = new PrintDocument();
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="choosePrinterAndTmpService"></param>
        /// <param name="userConfigservice"></param>
        /// <param name="printSetService"></param>
        public ChoosePrinterAndTmpPresenter(IChoosePrinterAndTmpService choosePrinterAndTmpService,IUserConfigService userConfigservice,IPrintSetService printSetService)
        {
            _choosePrinterAndTmpService = choosePrinterAndTmpService;
            _userConfigservice = userConfigservice;
            _printSetService = printSetService;
        }
        /// <summary>
        /// 获取或设置视图
        /// </summary>
        private ChoosePrinterAndTmpView View { get; set; }

        public IDeleverBillSetCntPresenter Presenter
        {
            get
            {
                //懒加载服务
                if (_deleverPresenter == null)
                {
                    // Resolved from ObjectGetter on first use, then reused for template preview
                    // and setup.
                    _deleverPresenter = ObjectGetter.GetPresenter<IDeleverBillSetCntPresenter>();
                }
                return _deleverPresenter;
            }
        }
        /// <summary>
        /// 开始
        /// </summary>
        /// <param name="chooseSalerView"></param>
        public void Start(XtraUserControl chooseSalerView)
        {
            // A control of any other type makes View null. Start then does nothing more, so no
            // print set is loaded either.
            View = chooseSalerView as ChoosePrinterAndTmpView;
            if (View != null)
            {
                
                View.Presenter = this;
                // The print set must be loaded here, both for InitialView and so that
                // SavePrinterAndTmp has a set to write into.
                GetPrintSet();
                View.InitialView(_billPrintSet);
            }

        }

        public void Dispose()
        {
        }

        #region 得到和设置打印机列表
        /// <summary>
        /// 得到和设置打印机列表
        /// </summary>
        public IList<string> GetPrinters()
        {
            var result = new List<string>();
            try
            {
                // Same printer order as elsewhere: the default printer first, unless empty or
                // showing the no-default marker, then every other installed printer once. Errors
                // are logged and the partial list is returned.
                var t = new PrintDocument();
                var defaultPrinter = t.PrinterSettings.PrinterName;
                if (!string.IsNullOrEmpty(defaultPrinter) && defaultPrinter.IndexOf("未设置默认打印机") <= (-1))
                {
                    result.Add(defaultPrinter);
                }
                foreach (string s in PrinterSettings.InstalledPrinters)
                {
                    if (result.IndexOf(s) <= (-1))
                    {
                        result.Add(s);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex);
            }
            return result;
        }
        #endregion

        #region 获取发货单模板列表
        /// <summary>
        /// 获取发货单模板列表
        /// </summary>
        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            return _choosePrinterAndTmpService.GetAllSysInvoiceTmp();
        }
        #endregion

        #region 预览和模板设置
        public void ShowDeleverBillSetCntView(string templateFile)
        {
            Presenter.Start(templateFile);
        }
        #endregion

        #region 得到最后一次打印的发货单流水号
        public string GetLastDeliverPrintNo()
        {
            // Reads the same AppConfig, Basic, DeliverPrintNo key that SaveLastDeliverPrintNo
            // writes.
            return _userConfigservice.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000");
        }

        public void SaveLastDeliverPrintNo(string lastDeliverPrintNo)
        {
            _userConfigservice.SetUserConfig("AppConfig", "Basic", "DeliverPrintNo", lastDeliverPrintNo);
        }
        #endregion

        #region 获取界面选择的Id
        /// <summary>
        /// 获取界面选择的发货单模板ID
        /// </summary>
        public int InvoiceTmpId
        {
            get
            {
                if (View!=null)
                {
                    return View.InvoiceTmpId;
                }
                return 0;
            }
        }

        /// <summary>
        /// 获取界面选择的打印机名称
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
        /// 获取界面选择的发货单模板名称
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
        #endregion

        /// <summary>
        /// 拆分合并订单流水号
        /// </summary>
        /// <param name="orders">订单</param>
        /// <param name="isUpdate">是否保存选中的打印机和模板</param>
        /// <param name="isUnit">是否合并流水号</param>
        /// <returns></returns>
        public Dictionary<string, IList<Bill_order>> SaveAndUniteOrder(IList<Bill_order> orders,bool isUpdate,bool isUnit)
        {
            // Without a view, nothing is updated or saved and null is returned.
            if (View != null)
            {
                // With isUpdate, the orders are updated first. The chosen printer and template id
                // are then written into the print set before the grouping step.
                if (isUpdate)
                {
                    _choosePrinterAndTmpService.UpdateOrders(orders);
                    SavePrinterAndTmp();

                }
                // isUnit picks UniteOrderLogisticNo; otherwise SeperateOrderLogisticNo is used.
                // The view's result is returned as is.
                if (isUnit)
                    return View.UniteOrderLogisticNo(orders);
                else
                    return View.SeperateOrderLogisticNo(orders);
            }
            return null;
        }

        public string Check()
        {
            // Messages are appended with a leading comma, and outer commas are trimmed. Both empty
            // gives "打印机不能为空,发货单模板不能为空"; only the template empty gives "发货单模板不能为空". An empty
            // result means nothing is missing.
            string checkStr = "";
            if (string.IsNullOrEmpty(Printer))
            {
                checkStr += "打印机不能为空";
            }
            if (string.IsNullOrEmpty(InvoiceTmp))
            {
                checkStr += ",发货单模板不能为空";
            }
            return checkStr.Trim(',');
        }

        #region 打印参数配置

        private void GetPrintSet()
        {
            _billPrintSet = _printSetService.GetPrintSet();
        }

        private void SavePrinterAndTmp()
        {
            // Skipped when Start never loaded a print set; the printer and template choice is then
            // not stored.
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
