/*
 * Presenter for the panel where the user picks a printer and a delivery-note template. Start binds
 * a ChoosePrinterAndTmpView, loads the stored print settings through IPrintSetService and hands
 * them to the view. After that, the Printer, InvoiceTmp and InvoiceTmpId properties read the
 * user's current choices back from that view. SaveAndUniteOrder can save the orders, write the
 * chosen printer and template back into the loaded settings, and let the view group the orders by
 * logistics number. The last delivery print number is kept as a user config value, and the
 * delivery-note detail presenter is fetched from ObjectGetter on first use.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.View;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace jalrero.OrderSaleQuery.Presenter
{
    /// <summary>
    /// 选择打印机,模板,快递公司的Presenter
    /// </summary>
    public class ChoosePrinterAndTmpPresenter : IChoosePrinterAndTmpPresenter, IPresenterBase
    {
        private readonly IChoosePrinterAndTmpService _choosePrinterAndTmpService;
        private readonly IPrintSetService _printSetService;
        private readonly IUserConfigService _userConfigservice;
        /// <summary>
        /// Print settings loaded in Start. SavePrinterAndTmp writes into this same object, so
        /// nothing is saved if Start never bound a matching view.
        /// </summary>
        private Bill_printSet _billPrintSet;
        private IDeleverBillSetCntPresenter _deleverPresenter;
        private static readonly PrintDocument FPrintDocument = new PrintDocument();
        /// <summary>
        /// 创建本实例
        /// </summary>
        public ChoosePrinterAndTmpPresenter(
            IChoosePrinterAndTmpService choosePrinterAndTmpService,
            IUserConfigService userConfigservice,
            IPrintSetService printSetService)
        {
            _choosePrinterAndTmpService = choosePrinterAndTmpService;
            _userConfigservice = userConfigservice;
            _printSetService = printSetService;
           
        }

        private ChoosePrinterAndTmpView View { get; set; }

        /// <summary>
        /// 发货单信息显示Presenter
        /// </summary>
        public IDeleverBillSetCntPresenter Presenter
        {
            get
            {
                // Fetched from ObjectGetter on first access and reused afterwards.
                if (_deleverPresenter == null)
                {
                    _deleverPresenter = ObjectGetter.GetPresenter<IDeleverBillSetCntPresenter>();
                }
                return _deleverPresenter;
            }
        }

        /// <summary>
        /// 启动界面
        /// </summary>
        public void Start(DevExpress.XtraEditors.XtraUserControl chooseSalerView)
        {
            // A control of another type leaves View null. Every property below then returns its
            // empty default, and SaveAndUniteOrder returns null.
            View = chooseSalerView as ChoosePrinterAndTmpView;
            if (View != null)
            {
                View.Presenter = this;
                // Settings must be loaded before InitialView, because InitialView receives them.
                GetPrintSet();
                View.InitialView(_billPrintSet);

            }
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// 获取打印机
        /// </summary>
        public IList<string> GetPrinters()
        {
            var lst = new List<string>();
            try
            {
                var print = new System.Drawing.Printing.PrintDocument();
                var defaultPinter = print.PrinterSettings.PrinterName;
                // The default printer goes first in the list unless its name is empty or contains
                // the 未设置默认打印机 text.
                if (!String.IsNullOrEmpty(defaultPinter) && defaultPinter.IndexOf("未设置默认打印机") <= -1)
                {
                    lst.Add(defaultPinter);
                }
                foreach (string str in PrinterSettings.InstalledPrinters)
                {
                    // Skips the default printer already added, so each name appears once.
                    if (lst.IndexOf(str) <= -1)
                    {
                        lst.Add(str);
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the error is logged and the names gathered so far are still returned.
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
            return lst;
        }

        /// <summary>
        /// 根据条件,获取发货单模板数据
        /// </summary>
        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            return _choosePrinterAndTmpService.GetAllSysInvoiceTmp();
        }

        /// <summary>
        /// 显示发货单未打印的快递单
        /// </summary>
        public void ShowDeleverBillSetCntView(string templateFile)
        {
            Presenter.Start(templateFile);
        }

        /// <summary>
        /// 获取上次发货单打印编号
        /// </summary>
        public string GetLastDeliverPrintNo()
        {
            // Read from AppConfig/Basic/DeliverPrintNo, with nine zeros passed as the default
            // value.
            return _userConfigservice.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000");
        }

        /// <summary>
        /// 保存上次发货单打印编号
        /// </summary>
        public void SaveLastDeliverPrintNo(string lastDeliverPrintNo)
        {
            _userConfigservice.SetUserConfig("AppConfig", "Basic", "DeliverPrintNo", lastDeliverPrintNo);
        }

        /// <summary>
        /// 发货单模板ID
        /// </summary>
        public int InvoiceTmpId
        {
            get
            {
                return View == null ? 0 : View.InvoiceTmpId;
            }
        }

        /// <summary>
        /// 打印机名称
        /// </summary>
        public string Printer
        {
            get
            {
                 return View == null ? "" : View.Printer;
            }
        }

        /// <summary>
        /// 发货单模板名称
        /// </summary>
        public string InvoiceTmp
        {
            get
            {
                return View == null ? "" : View.InvoiceTmp;
            }
        }

        /// <summary>
        /// 保存并同打订单物流
        /// </summary>
        /// <returns>发货单号,(发货单号,快递单)</returns>
        public Dictionary<string, IList<Bill_order>> SaveAndUniteOrder(IList<Bill_order> orders, bool isUpdate, bool isUnit)
        {
            if (View != null)
            {
                if (isUpdate)
                {
                    // Orders are saved first, and then the view's printer and template become the
                    // stored defaults.
                    _choosePrinterAndTmpService.UpdateOrders(orders);
                    SavePrinterAndTmp();
                }
                //菜鸟物流单发货单合并
                if (isUnit)
                {
                    // isUnit chooses whether the view merges orders under shared logistics numbers
                    // or keeps them separate. Both paths return the view's map keyed by
                    // delivery-note number.
                    return View.UniteOrderLogisticNo(orders);
                }
                return View.SeperateOrderLogisticNo(orders);
            }
            return null;
        }

        /// <summary>
        /// 检查
        /// </summary>
        public string Check()
        {
            string errors = "";
            if (String.IsNullOrEmpty(Printer))
            {
                errors += "打印机不能为空";
            }
            if (String.IsNullOrEmpty(InvoiceTmp))
            {
                errors += ",发货单模板不能为空";
            }
            // Trim drops the leading comma when only the template is missing, so that case yields
            // just the template message. Both missing gives two messages joined by a comma, and
            // none missing gives an empty string.
            return errors.Trim(',');
        }

        /// <summary>
        /// 获取PrintSet,更新全局打印设置
        /// </summary>
        private void GetPrintSet()
        {
            _billPrintSet = _printSetService.GetPrintSet();
        }

        private void SavePrinterAndTmp()
        {
            if (_billPrintSet != null)
            {
                // The view's current printer and template id overwrite the loaded settings before
                // the whole entity is saved.
                _billPrintSet.Invoicetmpprinter = Printer;
                _billPrintSet.Defaultinvoicetmpid = InvoiceTmpId;
                _printSetService.SavePrintSet(_billPrintSet);
            }
        }
    }
}
