/*
 * Backs an embedded control where the user picks the invoice printer and template, and turns the
 * chosen orders into print groups. Start accepts the control only if it is a
 * ChoosePrinterAndTmpView, links it, loads the stored print settings into _billPrintSet and binds
 * them. With any other control View stays null, and Printer, InvoiceTmp, InvoiceTmpId and
 * SaveAndUniteOrder fall back to empty, zero or null. SaveAndUniteOrder can update the orders and
 * write the selected printer and template into the loaded settings before the view merges or
 * separates logistics numbers.
 */
using System;

using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;     
using jalrero.KSOrderPrint.View;

namespace jalrero.KSOrderPrint.Presenter
{
    /// <summary>
    /// 选择模板和打印机的控制类
    /// </summary>
    public class ChoosePrinterAndTmpPresenter:IChoosePrinterAndTmpPresenter
    {
        private readonly IChoosePrinterAndTmpService _choosePrinterAndTmpService = null;
        private readonly IPrintSetService _printSetService = null;
        private readonly IUserConfigService _userConfigservice = null;
        /// <summary>
        /// Loaded by Start through GetPrintSet and reused by SavePrinterAndTmp, which writes only
        /// when it is not null.
        /// </summary>
        private Bill_printSet _billPrintSet = null;
        /// <summary>
        /// Fetched from ObjectGetter on first use of Presenter.
        /// </summary>
        private IDeleverBillSetCntPresenter _deleverPresenter = null;


        /// <summary>
        /// 构造函数,注入各种service接口
        /// </summary>
        /// <param name="choosePrinterAndTmpService"></param>
        /// <param name="userConfigservice"></param>
        /// <param name="printSetService"></param>
        public ChoosePrinterAndTmpPresenter(IChoosePrinterAndTmpService choosePrinterAndTmpService, IUserConfigService userConfigservice,
            IPrintSetService printSetService)
        {
            _choosePrinterAndTmpService = choosePrinterAndTmpService;
            _userConfigservice = userConfigservice;
            _printSetService = printSetService;
        }

        private ChoosePrinterAndTmpView View
        {
            get;
            set;
        }
        /// <summary>
        /// 发货单单号设置的控制类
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
        /// <summary>
        /// 初始化用于选择模板和打印机的视图类：ChoosePrinterAndTmpView
        /// </summary>
        /// <param name="chooseSalerView"></param>
        public void Start(XtraUserControl chooseSalerView)
        {
            // The as cast leaves View null for any other control type, and initialisation is then
            // skipped without error.
            View = chooseSalerView as ChoosePrinterAndTmpView;
            if (View != null)
            {
                //先对 属性 进行初始化
                View.Presenter = this;
                // Loading happens before InitialView because the view is bound from _billPrintSet.
                GetPrintSet();//初始化 发货单 打印 机和模板  _billPrintSet 属性

                //将数据绑定到视图的各个控件上
                View.InitialView(_billPrintSet);
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// 获取打印机列表，返回可用打印机名称
        /// </summary>
        /// <returns>打印机列表</returns>
        public IList<string> GetPrinters()
        {
            // On failure the printers found so far are returned, possibly none, and the exception
            // is only logged.
            List<string> printers = new List<string>();
            try
            {
                PrintDocument pd = new PrintDocument();
                // The PrinterSettings of a new PrintDocument report the system default printer,
                // which is placed first in the list.
                var defaultPrinter = pd.PrinterSettings.PrinterName;
                // A name containing that marker text means no default printer is set, so it is not
                // added.
                if (!string.IsNullOrEmpty(defaultPrinter) && defaultPrinter.IndexOf("未设置默认打印机") <= -1)
                {
                    printers.Add(defaultPrinter);
                }
                foreach (Object printer in PrinterSettings.InstalledPrinters)
                {
                    // Skips the default printer already added, so each name appears once with the
                    // default at index 0. Example: default P2 and installed [P1, P2] give [P2,
                    // P1].
                    if (printers.IndexOf(printer.ToString()) <= -1)
                    {
                        printers.Add(printer.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return printers;
        }


        private static readonly PrintDocument FPrintDocument = new PrintDocument();

        /// <summary>
        /// 调用接口，获取发货单 模板集 一个数据存储表
        /// </summary>
        /// <returns>模板集合</returns>
        public IList<Sys_invoiceTmp> GetAllSysInvoiceTmp()
        {
            return _choosePrinterAndTmpService.GetAllSysInvoiceTmp();
        }

        /// <summary>
        /// 进入发货单 打印设置界面
        /// </summary>
        /// <param name="templateFile">模板文件名</param>
        public void ShowDeleverBillSetCntView(string templateFile)
        {
            Presenter.Start(templateFile);
        }
        /// <summary>
        /// 获取上次打印的发货单单号
        /// </summary>
        /// <returns></returns>
        public string GetLastDeliverPrintNo()
        {
            // Falls back to a string of nine zeros when nothing is stored.
            return _userConfigservice.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000");
        }
        /// <summary>
        /// 保存上次打印的发货单单号
        /// </summary>
        /// <param name="lastDeliverPrintNo">上次打印过的发货单单号</param>
        public void SaveLastDeliverPrintNo(string lastDeliverPrintNo)
        {
            _userConfigservice.SetUserConfig("AppConfig", "Basic", "DeliverPrintNo", lastDeliverPrintNo);
        }
        /// <summary>
        /// 视图属性 InvoiceTmpId 
        /// </summary>
        public int InvoiceTmpId
        {
            // Reads the view's current selection on each call; returns 0 before Start or when
            // Start got a control of another type.
            get { return View!=null?View.InvoiceTmpId:0; }  //外界可以通过接口，调用该属性
        }
        /// <summary>
        /// 视图 属性 Printer
        /// </summary>
        public string Printer
        {
            get { return View!=null?View.Printer:""; }
        }
        /// <summary>
        /// 视图 属性 InvoiceTmp
        /// </summary>
        public string InvoiceTmp
        {
            get { return View!=null?View.InvoiceTmp:""; }
        }
        /// <summary>
        /// 保存（和调用合和单号的方法）
        /// </summary>
        /// <param name="orders">订单</param>
        /// <param name="isUpdate">是否更新订单并保存打印机和模板</param>
        /// <param name="isUnit">是否合并单号</param>
        /// <returns>字典，合和或分离的订单</returns>
        public Dictionary<string, IList<Bill_order>> SaveAndUniteOrder(IList<Bill_order> orders, bool isUpdate, bool isUnit)
        {
            if (View!=null)//视图类有默认返回值 null
            {
                // Updating the orders and saving the printer and template happen before grouping,
                // and only when isUpdate is set.
                if (isUpdate)
                {
                    _choosePrinterAndTmpService.UpdateOrders(orders);//更新orders
                    // Writes the view's current Printer and InvoiceTmpId into the settings loaded
                    // at Start.
                    SavePrinterAndTmp();//保存打印机和模板
                }
                
                // isUnit selects merging logistics numbers, otherwise the orders are separated;
                // either way the view builds the dictionary.
                if (isUnit)
                {
                    //合并物流单号
                    return View.UniteOrderLogisticNo(orders);
                }
                //反之（分离）：调用一个方法 SeperateOrderLogisticNo
                return View.SeperateOrderLogisticNo(orders);
            }
            // Without a matching view nothing is updated or saved.
            return null;
        }
        /// <summary>
        /// 保存时检查打印机和打印模板,如果为空，则返回提示信息
        /// </summary>
        /// <returns>提示信息</returns>
        public string Check()
        {
            string strMessage = "";
            if (string.IsNullOrEmpty(Printer))//打印机
            {
                strMessage += "打印机不能为空";
            }
            if (string.IsNullOrEmpty(InvoiceTmp))//打印模板
            {
                strMessage += ",发货单模板不能为空";
            }
            // Messages are joined and then trimmed of commas. With both values missing, the two
            // messages are separated by a comma. With only the template missing, the leading comma
            // is removed. An empty string means both values are set.
            return strMessage.Trim(',');
        }

        //从数据库获取 打印相关的 设置
        private void GetPrintSet()
        {
            _billPrintSet = _printSetService.GetPrintSet();
        }
        /// <summary>
        /// 保存 打印机 发货单打印模板
        /// </summary>
        private void SavePrinterAndTmp()
        {
            if (_billPrintSet!=null)
            {
                _billPrintSet.Invoicetmpprinter = Printer;//打印机
                _billPrintSet.Defaultinvoicetmpid = InvoiceTmpId;//发货单打印模板
                // The whole settings record is saved in one call, with its other fields as they
                // were loaded.
                _printSetService.SavePrintSet(_billPrintSet);//整体 一次性保存数据
            }
        }
    }
}
