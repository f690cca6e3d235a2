/*
 * Drives a printer-and-invoice-template selection control that is embedded in another form. Start
 * binds the control, loads the saved print settings and hands them to the control. Callers later
 * read the chosen printer, template name and template id back through properties that fall back to
 * 0 or an empty string when no control is bound. SaveAndUniteOrder can save the orders and write
 * the current choice into the loaded settings, then asks the control to group or split the orders
 * by logistics number. The last delivery print number is kept in user configuration under
 * AppConfig/Basic.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using Jalrero.OrderCommon;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public class ChoosePrinterAndTmpPresenter:IPresenter.IChoosePrinterAndTmpPresenter
    {
        private readonly IChoosePrinterAndTmpService _choosePrinterAndTmpService;
        private readonly IPrintSetService _printSetService;
        private readonly IUserConfigService _userConfigservice;
        /// <summary>
        /// Loaded in Start, then updated and saved in SavePrinterAndTmp, so it stays null until
        /// Start has run with a matching control.
        /// </summary>
        private Bill_printSet _billPrintSet;

        public ChoosePrinterAndTmpPresenter(IChoosePrinterAndTmpService choosePrinterAndTmpService, IUserConfigService userConfigservice, IPrintSetService printSetService)
        {
            _choosePrinterAndTmpService = choosePrinterAndTmpService;
            _userConfigservice = userConfigservice;
            _printSetService = printSetService;
        }

        #region 属性
        private View.ChoosePrinterAndTmpView View { get; set; }

        private IPresenter.IDeleverBillSetCntPresenter _deleverPresenter;
        public IPresenter.IDeleverBillSetCntPresenter Presenter
        {
            get
            {
                if (_deleverPresenter == null)
                {
                    // Resolved through ObjectGetter on first use and cached for later calls.
                    _deleverPresenter = ObjectGetter.GetPresenter<IPresenter.IDeleverBillSetCntPresenter>();
                }

                return _deleverPresenter;
            }
        }
        #endregion

        #region 公共方法

        private static readonly PrintDocument FPrintDocument = new PrintDocument();
        public void Start(XtraUserControl chooseSalerView)
        {
            // A control of any other type leaves View null, so Start returns without loading
            // settings and the read-back properties report nothing.
            View = chooseSalerView as View.ChoosePrinterAndTmpView;
            if (View == null)
            {
                return ;
            }
            View.Presenter = this;

            // The settings must be loaded before InitialView, which receives them.
            GetPrintSet();
            View.InitialView(_billPrintSet);
         
        }

        public void Dispose()
        {
        }

        public IList<string> GetPrinters()
        {
            List<string> printers = new List<string>();
            try
            {
               
                //添加当前电脑的默认打印机
                PrintDocument defaultPrintDoucument = new PrintDocument();
                string printer = defaultPrintDoucument.PrinterSettings.PrinterName;
                // The default printer name is skipped when it is empty or contains the not-set
                // marker text, so only a real default ends up first in the list.
                if (!string.IsNullOrEmpty(printer) && printer.IndexOf("未设置默认打印机") <= -1)
                {
                    printers.Add(printer);
                }


                //添加已安装的打印机
                foreach (String strPrinterName in PrinterSettings.InstalledPrinters)
                {
                    // Skips names that are already listed, such as the default printer, so each
                    // name appears once.
                    if (printers.IndexOf(strPrinterName) <= -1)
                    {
                        printers.Add(strPrinterName);
                    }
                }
               
            }
            catch (Exception ex)
            {
                // On failure the names gathered so far are returned instead of an error.
                Log.WriteLog(ex);
                return printers;
            }
            return printers;
        }

        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            return _choosePrinterAndTmpService.GetAllSysInvoiceTmp();
        }


        #region 发货单模板设置时的风格样式
        public void ShowDeleverBillSetCntView(string templateFile)
        {
            Presenter.Start(templateFile);
        }
        #endregion

        public string GetLastDeliverPrintNo()
        {
            // Falls back to 000000000 when no number has been stored.
            return _userConfigservice.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000");
        }

        /// <summary>
        /// 刷新并保存发货单号
        /// </summary>
        /// <param name="lastDeliverPrintNo"></param>
        public void SaveLastDeliverPrintNo(string lastDeliverPrintNo)
        {
            _userConfigservice.SetUserConfig("AppConfig", "Basic", "DeliverPrintNo", lastDeliverPrintNo);
        }
        #endregion

        #region 公共属性

        /// <summary>
        /// 返回发货单号模板的ID值
        /// </summary>
        public int InvoiceTmpId
        {
            get { return View == null ? 0 : View.InvoiceTmpId; }
        }

        /// <summary>
        /// 返回所先择的打印机名
        /// </summary>
        public string Printer
        {
            get { return View == null ? "" : View.Printer; }
        }

        /// <summary>
        /// 返回发货单模板的名字
        /// </summary>
        public string InvoiceTmp
        {
            get { return View == null ? "" : View.InvoiceTmp; }
        }

        /// <summary>
        /// 合并当前订单和保存货运方式
        /// </summary>
        /// <param name="orders">订单集合</param>
        /// <param name="isUpdate">True=保存，FALSE＝不保存</param>
        public Dictionary<string, IList<Bill_order>> SaveAndUniteOrder(IList<Bill_order> orders, bool isUpdate, bool isUnit)
        {

            // With no bound control nothing is saved and null is returned, so callers must handle
            // null.
            if (View != null)
            {
                if (isUpdate)// 保存
                {
                    // Saving writes the orders first and then copies the control's current printer
                    // and template into the stored print settings.
                    _choosePrinterAndTmpService.UpdateOrders(orders);
                    //保存打印机和单据模板信息
                    SavePrinterAndTmp();
                }

                if (isUnit)//合并
                {
                    // The control builds the dictionary, and isUnit alone chooses between grouping
                    // and splitting.
                    return View.UniteOrderLogisticNo(orders);
                }
                else
                {
                    return View.SeperateOrderLogisticNo(orders);
                }
            }
            return null;
        }
        #endregion

        /// <summary>
        /// 验证打印机和模板是否为空
        /// </summary>
        /// <returns></returns>
        public string Check()
        {
            string errMsg = "";
            if (string.IsNullOrEmpty(Printer))
            {
                errMsg += "打印机不能为空";
            }

            if (string.IsNullOrEmpty(InvoiceTmp))
            {
                errMsg += ",发货单模板不能为空";
            }
            // Trim removes the leading comma when only the template is missing. When both are
            // missing the two messages stay joined by a comma, and an empty result means both are
            // set.
            return errMsg.Trim(',');
        }

       /// <summary>
       /// 获取打印设置
       /// </summary>
        private void GetPrintSet()
        {
            _billPrintSet = _printSetService.GetPrintSet();
        }
        /// <summary>
        /// 保存打印机和模板（解决当前页面和上一次设置不一致问题）
        /// </summary>
        private void SavePrinterAndTmp()
        {
            // If the settings were never loaded, the choice is not saved.
            if (_billPrintSet != null)
            {
                _billPrintSet.Invoicetmpprinter = Printer;
                _billPrintSet.Defaultinvoicetmpid = InvoiceTmpId;
                _printSetService.SavePrintSet(_billPrintSet);
            }
        }
    }
}
