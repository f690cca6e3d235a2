/*
 * Turns a batch of orders into a print data table and feeds it to a report template for preview or
 * printing, or hands the orders to _caiNiaoPrintSetService instead. The table has one row per
 * batch key. LogisticsPrintedView and LogisticsPrinted store the batch, the template and the
 * package-split map in fields, then start the report. The report's FetchRecord event calls back
 * into ReportFetchRecord, which reads those fields, so they must be set before PrintView or Print
 * runs. AssignRowData fills the receiver, sender and item text of each row, AssignRowDataCustom
 * fills two extra item columns, and GetLogisticsPrintData adds template-wide static text. The
 * other public methods pass straight through to the data-access objects, and several of them
 * record sysid in _sysid for later row filling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.LogisticsTmp.IDao;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using System.Data;
using grproLib;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.LogisticsTmp.Common;
using Jalrero.OrderCommon.LogisticsTmp.View;
using System.IO;
using Jalrero.OrderCommon.DzmdInfo.IService;
using static Renrafen.ToolBox.Tool.ToolServer;
using Jalrero.OrderCommon.DzmdInfo.DTO;
using Renrafen.ToolBox.DbEntity;
using Autofac;

namespace Jalrero.OrderCommon.LogisticsTmp.Service
{
    /// <summary>
    /// Per-run state lives in instance fields rather than in the report callback's arguments.
    /// Starting a second run on the same instance therefore replaces the batch, template and split
    /// maps that the FetchRecord handler reads.
    /// </summary>
    public class LogisticsSplitSinglePrintService : ILogisticsSplitSinglePrintService, IServiceBase
    {

        #region 初始化

        /// <summary>
        /// Created once in the constructor and reused for every preview and print. Each run reloads
        /// its layout from a template file, while the FetchRecord handler attached in the
        /// constructor stays in place.
        /// </summary>
        protected GridppReport Report;

        private ILogisticsSplitSinglePrintDao _logisticsSplitSinglePrintDao;//快递单设置
        private ICaiNiaoPrintSetService _caiNiaoPrintSetService;  //菜鸟接口打单位管理接口
        private IShipTemplateDao _shipTemplateDao;
        private IDzmdSetPrintContentDao _dzmdSetPrintContentDao;

        #region 变量

        /// <summary>
        /// Starts at 0 and is set by most public calls from their sysid argument. Row filling reads
        /// it for product and delivery-address lookups and for the product-code choice, and
        /// GetDZMDShipTemplate reads it for its name filter, so all of these use whatever value the
        /// most recent setter left.
        /// </summary>
        int _sysid = 0;
        /// <summary>
        /// Each key becomes one print row. Its list holds the orders shown on that row, and the
        /// first order supplies the printer, the template name and the receiver, sender and carrier
        /// fields. Set by LogisticsPrintedView and LogisticsPrinted and read by the FetchRecord
        /// handler.
        /// </summary>
        Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList;//订单号对应的订单数据 用于打印
        /// <summary>
        /// Template used by the FetchRecord handler. Its Id drives the label and content-string
        /// lookups, and its IsDzmd flag chooses between the two item-text formats.
        /// </summary>
        Sys_shipTemplate _shipTemp;
        /// <summary>
        /// Split map: order Id as text, then a split key, then order-product Id as text mapped to
        /// the quantity for that split. Example: {"105": {1: {"77": 2}, 2: {"77": 1, "78": 3}}}
        /// prints two of product 77 on the first row for order 105, and one of 77 plus three of 78
        /// on the second. A null map or a missing order entry means all of that order's products
        /// print with full quantities.
        /// </summary>
        Dictionary<string, Dictionary<int, Dictionary<string, int>>> _orderItemSplitDic;

        /// <summary>
        /// For each order code, records the comma-joined split keys already used for a row during
        /// this run. When the same order appears under several batch keys, each row takes the next
        /// unused split. Both print entry points replace it with an empty map, and AssignRowData
        /// reads it without a null check, so rows can only be built after one of those calls.
        /// </summary>
        Dictionary<string, string> isPrintOrderAndNoDic = null;
        #endregion
        #endregion

        /// <summary>
        /// Subscribing to FetchRecord here means the report pulls its rows only when a preview or
        /// print asks for them, through Report_FetchRecord. No data is pushed into the report
        /// beforehand.
        /// </summary>
        public LogisticsSplitSinglePrintService(ILogisticsSplitSinglePrintDao logisticsSplitSinglePrintDao, ICaiNiaoPrintSetService caiNiaoPrintSetService, IShipTemplateDao shipTemplateDao, IDzmdSetPrintContentDao dzmdSetPrintContentDao)
        {
            _logisticsSplitSinglePrintDao = logisticsSplitSinglePrintDao;
            _caiNiaoPrintSetService = caiNiaoPrintSetService;
            _shipTemplateDao = shipTemplateDao;
            _dzmdSetPrintContentDao = dzmdSetPrintContentDao;
            Report = new GridppReport();
            Report.FetchRecord += Report_FetchRecord;
        }

        #region 打印机
        /// <summary>
        /// 报备数据填充事件
        /// </summary>
        void Report_FetchRecord()
        {
            // Rows are rebuilt from the database on each fetch, using the batch and template
            // stored by the last LogisticsPrintedView or LogisticsPrinted call.
            ReportFetchRecord(Report, dicPrintNoAndOrderList, _shipTemp);
        }

        #endregion

        /// <summary>
        /// 获取发货地址
        /// </summary>
        /// <returns></returns>
        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList(int sysid)
        {
            // Besides the lookup, this records sysid in _sysid for later row filling and template
            // filtering. GetPeopleByShopId, GetShopDefaultByShopId, UpdateShopDefault, SaveOrder
            // and UpdateOrderLogisticNo have the same side effect.
            _sysid = sysid;
            return _logisticsSplitSinglePrintDao.GetBillDeliveryAddressesList(sysid);
        }

        /// <summary>
        /// 根据店铺Id获取店铺
        /// </summary>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            return _logisticsSplitSinglePrintDao.GetShopById(shopId);
        }

        /// <summary>
        /// 获取默认默认
        /// </summary>
        /// <returns></returns>
        public DataTable GetPeopleByShopId(int sysid)
        {
            _sysid = sysid;
            return _logisticsSplitSinglePrintDao.GetPeopleByShopId(sysid);
        }

        /// <summary>
        /// 根据商铺Id获取对应的发货人信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetShopDefaultByShopId(int shopId, int sysid)
        {
            _sysid = sysid;
            return _logisticsSplitSinglePrintDao.GetShopDefaultByShopId(shopId, sysid);
        }

        /// <summary>
        /// 根据商铺Id获取对应的发货地址
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddressByShopId(int shopId, int sysid)
        {
            // Unlike the neighbouring lookups, this one leaves _sysid unchanged.
            return _logisticsSplitSinglePrintDao.GetDefaultAddressByShopId(shopId, sysid);
        }

        /// <summary>
        /// 更新转店默认发货人信息
        /// </summary>
        public void UpdateShopDefault(DbEntity.Sys_ShopDefault shopDefault, int sysid)
        {
            _sysid = sysid;
            _logisticsSplitSinglePrintDao.UpdateShopDefault(shopDefault, sysid);
        }

        /// <summary>
        /// 获取大宗面单隐藏显示数据
        /// </summary>
        /// <returns></returns>
        public bool GetShowValue()
        {
            // Returns a constant. GetDZMDShipTemplate consults it to decide whether its name-based
            // removal step runs.
            return true;
        }

        /// <summary>
        /// 获取大宗面单
        /// </summary>
        /// <param name="show"></param>
        /// <returns></returns>
        public List<Sys_shipTemplate> GetDZMDShipTemplate(bool? show, int sysId)
        {
            // show is passed to the data-access query unchanged. The name filter below tests the
            // _sysid field, which holds the value from the most recent call that set it, not this
            // method's sysId argument.
            List<Sys_shipTemplate> listTemplate = _logisticsSplitSinglePrintDao.GetAllShipTemplate(show);
            List<Sys_shipTemplate> listReturnTemplate = new List<Sys_shipTemplate>();
            bool dzmdValueShow = GetShowValue();
            foreach (Sys_shipTemplate templa in listTemplate )
            {
                // Keeps only templates flagged IsDzmd whose name does not contain the given text,
                // in the order the DAO returned them.
                if (templa.IsDzmd == true && templa.ShipTemplateName.IndexOf("新京东") < 0)
                {
                    listReturnTemplate.Add(templa);
                }
            }

            // Runs only when _sysid is 26 and GetShowValue returns false. It then drops templates
            // whose name contains the given text.
            if (_sysid == 26 && !dzmdValueShow)
            {
                for (int i = 0; i < listReturnTemplate.Count; i++)
                {
                    if (listReturnTemplate[i].ShipTemplateName.Contains("安能"))
                    {
                        listReturnTemplate.RemoveAt(i);
                    }
                }
            }
            return listReturnTemplate;
        }

        /// <summary>
        /// 获取条件展示物流公司
        /// </summary>
        /// <returns></returns>
        public DataTable GetShowShipCompnay()
        {
            return _logisticsSplitSinglePrintDao.GetShowShipCompnay();
        }

        /// <summary>
        /// 更新订单
        /// </summary>
        /// <param name="orders"></param>
        /// <returns></returns>
        public void SaveOrder(IList<Bill_orders> orders, int sysid)
        {
            _sysid = sysid;
            _logisticsSplitSinglePrintDao.SaveOrder(orders, sysid);
        }

        /// <summary>
        /// 更新订单的物流单号
        /// </summary>
        /// <param name="listOrder"></param>
        public void UpdateOrderLogisticNo(IList<Bill_orders> listOrder, int sysid)
        {
            _sysid = sysid;
            _logisticsSplitSinglePrintDao.UpdateOrderLogisticNo(listOrder, sysid);
        }
        /// <summary>
        /// 保存快递单号
        /// </summary>
        /// <param name="bill_logisticsNo"></param>
        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo, int sysid)
        {
            _shipTemplateDao.SaveShipTmpLogisticNo(bill_logisticsNo);
        }
        /// <summary>
        /// 更新快递单打印设置
        /// </summary>
        /// <param name="listShipTemplate"></param>
        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate, int sysid)
        {
            // One DAO call per template, in list order. An empty list writes nothing.
            foreach (Sys_shipTemplate template in listShipTemplate)
            {
                _shipTemplateDao.SaveShipTemplate(template);
            }
        }

        #region 打印

        /// <summary>
        /// 快递单打印预览
        /// </summary>
        /// <param name="Report"></param>
        /// <returns></returns>
        public void LogisticsPrintedView(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint
            , Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList,
            int sysid,
            Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic)
        {
            _sysid = sysid;
            // A fresh split-tracking map for this run, so split keys used in an earlier run do not
            // carry over to these rows.
            isPrintOrderAndNoDic = new Dictionary<string, string>();
            _orderItemSplitDic = OrderItemSplitDic;
            string printName = string.Empty;
            // The printer name comes from the first order of the first key only, because the loop
            // breaks after one pass. Every waybill in the batch goes to that printer, and an empty
            // batch leaves the name empty.
            foreach (string ordercode in dicPrintNoAndOrderList.Keys)
            {
                printName = dicPrintNoAndOrderList[ordercode][0].Logisticsprinter;
                break;
            }
            // Stored before the report starts, because Report_FetchRecord reads these fields when
            // the preview asks for data.
            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;
            if (isCaiNiaoPrint)
            {
                string printedOrderCodes = "";
                // This path gives the service dicCaiNiaoPrintOrderList rather than the stored
                // batch, and passes false where LogisticsPrinted passes true. printedOrderCodes is
                // filled by the service and is not used afterwards here.
                _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, false, printName, sysid, ref printedOrderCodes, OrderItemSplitDic);
            }
            else
            {
                // PrintView returns without showing anything if the template file is missing.
                PrintView(Report, printName, shipTemp);
            }
        }

        /// <summary>
        /// 报表填充
        /// </summary>
        /// <param name="Report"></param>
        public void ReportFetchRecord(GridppReport Report, Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp)
        {
            // Builds the whole table, one row per batch key, and hands its default view to the
            // report.
            DataTable logisticsPrintData = GetCombimeLogisticsPrintDatatable(dicPrintNoAndOrderList, shipTemp);
            GridReportUtil.FillRecordToReport(Report, logisticsPrintData.DefaultView);
        }

        /// <summary>
        /// 快递单打印预览
        /// </summary>
        /// <param name="Report"></param>
        /// <returns></returns>
        public void PrintView(GridppReport Report, string printName, Sys_shipTemplate shipTemp)
        {
            // The template file is found by name. For a template named T the path is the
            // application directory followed by Tool\ORDERCOMMON\Report\T.grf, so renaming a
            // template also means renaming its file.
            string shipTempPath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\"
                + shipTemp.ShipTemplateName + ".grf";
            if (File.Exists(shipTempPath))
            {
                // Loading replaces the report's layout with the template's, which is why the
                // printer and size settings are applied after the load.
                Report.LoadFromFile(shipTempPath);
            }
            else
            {
                // A missing template only writes a log entry and returns. The caller gets no error
                // and no preview.
                Log.WriteLog("快递单模版不成在");
                return;
            }
            Report.Printer.PrinterName = printName;
            // Template sizes and offsets are stored at ten times the value the report takes. For
            // example, Height 1000 gives a design length of 100.0, and LeftOffSet 25 gives a left
            // margin of 2.5.
            Report.DesignPaperLength = DataConvert.ToDouble(shipTemp.Height) / 10.0;
            Report.DesignPaperWidth = DataConvert.ToDouble(shipTemp.Width) / 10.0;
            Report.DesignPaperSize = DataConvert.ToShort("256");
            Report.DesignLeftMargin = DataConvert.ToDouble(shipTemp.LeftOffSet) / 10.0;
            Report.DesignTopMargin = DataConvert.ToDouble(shipTemp.TopOffSet) / 10.0;
            // The viewer's printName is set to a fixed key, separate from the printer name set
            // above. Row data reaches the report through FetchRecord once the viewer shows it.
            ReportPrintViewer reportPreview = new ReportPrintViewer();
            reportPreview.printName = "LogisticsPrint";
            reportPreview.AttachReport(Report);
            reportPreview.ShowDialog();
        }

        /// <summary>
        /// 快递单打印
        /// </summary>
        /// <returns></returns>
        public void Print(GridppReport Report, string printName, Sys_shipTemplate shipTemp)
        {
            string shipTempPath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + shipTemp.ShipTemplateName + ".grf";
            if (File.Exists(shipTempPath))
            {
                Report.LoadFromFile(shipTempPath);
            }
            else
            {
                Log.WriteLog("快递单模版不成在");
                return;
            }
            //2021-9-30 新增使用自定义的方向
            string Orientation = ConfigData.GetUserConfig("NetShopClient", "LogisticsPrint", "PrinterPaperOrientation", "");
            // Only the two exact enum names are honoured. An empty setting or any other text
            // leaves the orientation defined by the loaded template.
            if (!string.IsNullOrEmpty(Orientation))
            {
                if (Orientation == "grpoLandscape")
                {
                    Report.Printer.PaperOrientation = GRPaperOrientation.grpoLandscape;
                }
                else if (Orientation == "grpoPortrait")
                {
                    Report.Printer.PaperOrientation = GRPaperOrientation.grpoPortrait;
                }
            }
            // Unlike PrintView, the size and offsets go to the printer settings rather than the
            // design paper, with the same divide-by-ten scaling. For example, TopOffSet 15 gives
            // PrintOffsetY 1.5.
            Report.Printer.PrinterName = printName;
            Report.Printer.PaperSize = DataConvert.ToShort("256");
            Report.Printer.PaperLength = DataConvert.ToDouble(shipTemp.Height) / 10.0;
            Report.Printer.PaperWidth = DataConvert.ToDouble(shipTemp.Width) / 10.0;
            Report.Printer.PrintOffsetX = DataConvert.ToDouble(shipTemp.LeftOffSet) / 10.0;//左偏移量
            Report.Printer.PrintOffsetY = DataConvert.ToDouble(shipTemp.TopOffSet) / 10.0;
            // Rows are pulled through the FetchRecord handler during this call.
            Report.Print(false);
        }

        /// <summary>
        /// 填充物流单打印数据
        /// </summary>
        /// <param name="dicPrintNoAndOrderList"></param>
        /// <param name="shipTemp"></param>
        /// <returns></returns>
        private DataTable GetCombimeLogisticsPrintDatatable(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp)
        {
            // Builds the empty table, adds one row per batch key with main and custom item text,
            // then applies the template's static texts. A null or empty batch yields a table with
            // no rows.
            DataTable logisticsPrintData = GetLogisticsPrintDatatable();
            //标签名称控制是否显示
            LoginsiticsLabelShowEntity showDTO = LableGetShow(shipTemp.Id);
            // These two collect flags for the proInfo1 and proInfo2 columns. They start fresh and
            // are set only from the second and third groups of the content string.
            LoginsiticsLabelShowEntity proInfo1Dto = new LoginsiticsLabelShowEntity();
            LoginsiticsLabelShowEntity proInfo2Dto = new LoginsiticsLabelShowEntity();

            if (dicPrintNoAndOrderList != null && dicPrintNoAndOrderList.Count > 0)
            {
                // The three flag objects are created once, outside this loop, so flags accumulate
                // across keys. Because the same content string is read for every key, each pass
                // sets the same flags again.
                foreach (string billIds in dicPrintNoAndOrderList.Keys)
                {
                    DataRow logisticsPrintRow = logisticsPrintData.Rows.Add();
                    #region 大宗面单字段获取
                    // The template's content setting is split on ';' into groups: the first for
                    // itemInfo, the second for proInfo1 and the third for proInfo2, each a comma
                    // list of field tokens. Example: "PrdName,Nums;PrdCode;BuyerMessage" turns on
                    // name and quantity for itemInfo, product code for proInfo1 and buyer message
                    // for proInfo2. The DAO is queried once per key.
                    string[] str = _dzmdSetPrintContentDao.SelectDzmdPrdInfo(shipTemp.Id.ToString()).Split(new char[] { ';' });
                    #region 商品信息
                    string[] arr = str[0].Split(new char[] { ',' });
                    // Tokens are matched exactly and case-sensitively. Unknown tokens, including
                    // empty ones from a trailing comma, are ignored.
                    for (int i = 0; i < arr.Length; i++)
                    {
                        if (arr[i] == "PrdName")
                        {
                            showDTO.ProNameIsShow = true;
                        }
                        else if (arr[i] == "PrdShortName")
                        {
                            showDTO.ProShortNameIsShow = true;
                        }
                        else if (arr[i] == "PrdCode")
                        {
                            showDTO.ProCodeIsShow = true;
                        }
                        else if (arr[i] == "PrdNums")
                        {
                            showDTO.ProNumsIsShow = true;
                        }
                        else if (arr[i] == "SellProperty")
                        {
                            showDTO.ProSellPropertyIsShow = true;
                        }
                        else if (arr[i] == "Nums")
                        {
                            showDTO.Nums = true;
                        }
                        else if (arr[i] == "BillNum")
                        {
                            showDTO.BillNum = true;
                        }
                        else if (arr[i] == "BuyerNickname")
                        {
                            showDTO.BuyerNickname = true;
                        }
                        else if (arr[i] == "ShopName")
                        {
                            showDTO.ShopName = true;
                        }
                        else if (arr[i] == "BuyerMessage")
                        {
                            showDTO.BuyerMessage = true;

                        }
                        else if (arr[i] == "SalerMessage")
                        {
                            showDTO.SalerMessage = true;
                        }

                    }

                    // When a second group exists, the third is read as well, so a stored setting
                    // with more than one group needs at least three.
                    if (str.Length > 1)
                    {
                        string[] arr1 = str[1].Split(new char[] { ',' });
                        for (int i = 0; i < arr1.Length; i++)
                        {
                            if (arr1[i] == "PrdName")
                            {
                                proInfo1Dto.ProNameIsShow = true;
                            }
                            else if (arr1[i] == "PrdShortName")
                            {
                                proInfo1Dto.ProShortNameIsShow = true;
                            }
                            else if (arr1[i] == "PrdCode")
                            {
                                proInfo1Dto.ProCodeIsShow = true;
                            }
                            else if (arr1[i] == "PrdNums")
                            {
                                proInfo1Dto.ProNumsIsShow = true;
                            }
                            else if (arr1[i] == "SellProperty")
                            {
                                proInfo1Dto.ProSellPropertyIsShow = true;
                            }
                            else if (arr1[i] == "Nums")
                            {
                                proInfo1Dto.Nums = true;
                            }
                            else if (arr1[i] == "BillNum")
                            {
                                proInfo1Dto.BillNum = true;
                            }
                            else if (arr1[i] == "BuyerNickname")
                            {
                                proInfo1Dto.BuyerNickname = true;
                            }
                            else if (arr1[i] == "ShopName")
                            {
                                proInfo1Dto.ShopName = true;
                            }
                            else if (arr1[i] == "BuyerMessage")
                            {
                                proInfo1Dto.BuyerMessage = true;

                            }
                            else if (arr1[i] == "SalerMessage")
                            {
                                proInfo1Dto.SalerMessage = true;
                            }
                        }

                        string[] arr3 = str[2].Split(new char[] { ',' });
                        for (int i = 0; i < arr3.Length; i++)
                        {
                            if (arr3[i] == "PrdName")
                            {
                                proInfo2Dto.ProNameIsShow = true;
                            }
                            else if (arr3[i] == "PrdShortName")
                            {
                                proInfo2Dto.ProShortNameIsShow = true;
                            }
                            else if (arr3[i] == "PrdCode")
                            {
                                proInfo2Dto.ProCodeIsShow = true;
                            }
                            else if (arr3[i] == "PrdNums")
                            {
                                proInfo2Dto.ProNumsIsShow = true;
                            }
                            else if (arr3[i] == "SellProperty")
                            {
                                proInfo2Dto.ProSellPropertyIsShow = true;
                            }
                            else if (arr3[i] == "Nums")
                            {
                                proInfo2Dto.Nums = true;
                            }
                            else if (arr3[i] == "BillNum")
                            {
                                proInfo2Dto.BillNum = true;
                            }
                            else if (arr3[i] == "BuyerNickname")
                            {
                                proInfo2Dto.BuyerNickname = true;
                            }
                            else if (arr3[i] == "ShopName")
                            {
                                proInfo2Dto.ShopName = true;
                            }
                            else if (arr3[i] == "BuyerMessage")
                            {
                                proInfo2Dto.BuyerMessage = true;

                            }
                            else if (arr3[i] == "SalerMessage")
                            {
                                proInfo2Dto.SalerMessage = true;
                            }
                        }
                    }
                    #endregion
                    #endregion
                    // Main row fields and itemInfo come from showDTO. The two custom calls that
                    // follow fill only their own column of the same row.
                    AssignRowData(logisticsPrintRow, dicPrintNoAndOrderList[billIds], showDTO, shipTemp.IsDzmd);
                    //执行多字段展示值
                    if (proInfo1Dto != null)
                    {
                        AssignRowDataCustom(logisticsPrintRow, dicPrintNoAndOrderList[billIds], proInfo1Dto, shipTemp.IsDzmd, "proInfo1");
                    }

                    if (proInfo2Dto != null)
                    {
                        AssignRowDataCustom(logisticsPrintRow, dicPrintNoAndOrderList[billIds], proInfo2Dto, shipTemp.IsDzmd, "proInfo2");
                    }
                }
            }
            // Static texts are applied after all rows exist because they are written to every row.
            logisticsPrintData = GetLogisticsPrintData(logisticsPrintData, shipTemp.Id);
            return logisticsPrintData;
        }
        #region 快递打印

        /// <summary>
        /// 填充快递打印 空模板
        /// </summary>
        /// <returns></returns>
        private DataTable GetLogisticsPrintDatatable()
        {
            // Columns are created without a type, so they hold strings and start as DBNull, which
            // concatenates as an empty string in the appending code. AssignRowData and the other
            // writers index columns by these names, so any name they write must be declared here
            // or the DataRow indexer throws.
            DataTable logisticsPrintData = new DataTable();
            logisticsPrintData.Columns.AddRange(new DataColumn[]{
                                                        new DataColumn("receiverName"),
                                                        new DataColumn("receiverAddress"),
                                                        new DataColumn("receiverCompanyName"), 
                                                        new DataColumn("receiverPhone"),
                                                        new DataColumn("receiverMobile"),
                                                        new DataColumn("receiverZip"),
                                                        new DataColumn("receiverCity"),
                                                        new DataColumn("buyerAccount"), 
                                                        new DataColumn("buyerCustom1"),
                                                        new DataColumn("buyerCustom2"), 
                                                        new DataColumn("buyerCustom3"), 
                                                        new DataColumn("senderName"), 
                                                        new DataColumn("senderPhone"), 
                                                        new DataColumn("senderMobile"), 
                                                        new DataColumn("senderCompanyName"), 
                                                        new DataColumn("senderAddress"), 
                                                        new DataColumn("senderZip"), 
                                                        new DataColumn("startCity"), 
                                                        new DataColumn("sendDate"), 
                                                        new DataColumn("senderSingner"), 
                                                        new DataColumn("salerCustom1"),
                                                        new DataColumn("salerCustom2"),
                                                        new DataColumn("salerCustom3"), 
                                                        new DataColumn("staticInfo1"),
                                                        new DataColumn("staticInfo2"),
                                                        new DataColumn("staticInfo3"), 
                                                        new DataColumn("salerMemo"), 
                                                        new DataColumn("buyerMemo"), 
                                                        new DataColumn("notepad"),
                                                        new DataColumn("billId"), 
                                                        new DataColumn("billNo"), 
                                                        new DataColumn("itemInfo"),
                                                        new DataColumn("receiverProCityCounty"), 
                                                        new DataColumn("receiverCityCounty"),
                                                        new DataColumn("receiverProvince"),
                                                        new DataColumn("receiverCounty"),
                                                        new DataColumn("logisticsNo"),
                                                        new DataColumn("sellShopName"), 
                                                        new DataColumn("insuredAmount"),
                                                        new DataColumn("weight"),
                                                        new DataColumn("prepareInfo"),
                                                        new DataColumn("HTKYServiceType"),
                                                        new DataColumn("HTKYDestAddress"),
                                                        new DataColumn("startStation"),
                                                        new DataColumn("endStation"),
                                                        new DataColumn("deliveryTime"),
                                                        new DataColumn("buyerShopName"),
                                                        new DataColumn("STODesteAddress"),
                                                        new DataColumn("SFPromptArea"),
                                                        new DataColumn("SFServiceTypeE"),
                                                        new DataColumn("SFSendTime"),
                                                        new DataColumn("cityCode"),
                                                        new DataColumn("reCityCode"),
                                                        new DataColumn("SFServiceTypeC"),
                                                        new DataColumn("monthAccount"),
                                                        new DataColumn("itemPrice"),
                                                        new DataColumn("cardNumber"),
                                                        new DataColumn("acceptingUnit"),
                                                        new DataColumn("acceptingDate"),
                                                        new DataColumn("itemNums"),
                                                        new DataColumn("UCCode"),
                                                        new DataColumn("ShortAddress"),
                                                        new DataColumn("ZTOSiteName"),
                                                        new DataColumn("HTKYSorting"),
                                                        new DataColumn("Payment"),
                                                        new DataColumn("PPCOD"),
                                                        new DataColumn("proInfo1"),
                                                        new DataColumn("proInfo2"),
                                                        new DataColumn("PackageCenterCode"),
                                                        new DataColumn("PackageCenterName"),
                                                        new DataColumn("packCenterCode")
                                                    
                                                    });
            return logisticsPrintData;
        }
        /// <summary>
        /// Builds the text for one extra column, named by NameStr, from every order on the row,
        /// using the flags in showDTO. Per order it may write a header line of order code, buyer
        /// nick and shop name, then one line per product with the chosen parts joined by '/', then
        /// a running total and the messages. Trace: isDzmd true, flags ProName, ProCode and Nums,
        /// one product "Cup" with an empty SKU code, outer code "C1" and Nums 2. The line becomes
        /// "Cup/C1/(2件)/", trimmed to "Cup/C1/(2件)" plus a newline.
        /// </summary>
        private void AssignRowDataCustom(DataRow logisticsPrintRow, IList<Bill_orders> orderList, LoginsiticsLabelShowEntity showDTO,
             bool isDzmd, string NameStr)
        {

            // totalNums is declared outside the order loop, so the total written after each order
            // includes the products of earlier orders. For example, orders with 2 and 3 pieces
            // print totals of 2 and then 5.
            int totalNums = 0;
            string buyerMessage = string.Empty;
            foreach (Bill_orders order in orderList)
            {
                buyerMessage = buyerMessage + order.Ordercode + ",";
                // Products are fetched per order using _sysid from the last setter. A null result
                // skips that order entirely, including its messages.
                IList<Bill_orderProduct> orderProcuctList = _logisticsSplitSinglePrintDao.GetBillOrderProducts(order.Id, _sysid);
                if (orderProcuctList != null)
                {
                    if (isDzmd)
                    {
                        if (showDTO.BillNum && !string.IsNullOrEmpty(order.Ordercode))
                        {
                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + order.Ordercode + "/";
                        }
                        if (showDTO.BuyerNickname && !string.IsNullOrEmpty(order.Buyernick))
                        {
                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + order.Buyernick + "/";
                        }
                        // The shop name comes from the shared ShopData lookup by the order's
                        // Shopid, not from the order record.
                        if (showDTO.ShopName)
                        {
                            //旗舰店名称改成店铺表中的名称
                            Sys_shop shop = ShopData.GetShopById(order.Shopid);
                            if (!string.IsNullOrEmpty(shop.Name))
                            {
                                logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + shop.Name + "/";
                            }
                        }
                        if (showDTO.BillNum || showDTO.BuyerNickname || showDTO.ShopName)
                        {
                            // Trim removes '/' from both ends of the whole cell text so far, not
                            // only the trailing one, and then the header line is ended.
                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim(new char[] { '/' }) + Environment.NewLine;
                        }
                    }
                    foreach (Bill_orderProduct product in orderProcuctList)
                    {
                        if (showDTO.ProNameIsShow && !string.IsNullOrEmpty(product.Productname))
                        {
                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + DataConvert.ToString(product.Productname) + "/"; ;
                        }
                        // In bulk-sheet mode the short title is a separate part. In the other mode
                        // it is written further down together with the count, e.g. "Tee(2件)/", and
                        // this happens even when the title is empty.
                        if (isDzmd == true && showDTO.ProShortNameIsShow)
                        {
                            string productOnlineKey = product.Productonlinekey;
                            string shortTitle = product.Shorttitle;
                            if (!string.IsNullOrEmpty(shortTitle))
                            {
                                logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + shortTitle + "/";
                            }
                        }
                        if (showDTO.ProCodeIsShow)
                        {
                            // The product code prefers the SKU-level outer code and falls back to
                            // the product's outer code.
                            string proCode = product.Skuoutercode;
                            if (string.IsNullOrEmpty(proCode))
                            {
                                proCode = product.Outercode;
                            }
                            if (!string.IsNullOrEmpty(proCode))
                            {
                                logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + proCode + "/";
                            }
                        }
                        if (showDTO.ProSellPropertyIsShow && !string.IsNullOrEmpty(product.Productsellproperty))
                        {
                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + product.Productsellproperty + "/"; ;
                        }
                        if (showDTO.ProNumsIsShow)
                        {
                            // Pieces are counted only when the total is shown, converting Nums
                            // with DataConvert.ToInt before adding.
                            totalNums += DataConvert.ToInt(product.Nums);
                        }
                        if (isDzmd == false)
                        {
                            if (showDTO.ProShortNameIsShow)
                            {
                                string productOnlineKey = product.Productonlinekey;
                                string shortTitle = product.Shorttitle;
                                logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + shortTitle + "(" + product.Nums.ToString() + "件)/";
                            }
                        }
                        else
                        {
                            if (showDTO.Nums)
                            {
                                logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + "(" + product.Nums.ToString() + "件)/";
                            }
                        }
                        // Runs whenever the cell already holds text, even if this product added no
                        // part. It trims '/' at both ends and ends the line.
                        if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow[NameStr])))
                        {
                            logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim(new char[] { '/' }) + Environment.NewLine;
                        }
                    }
                    if (showDTO.ProNumsIsShow && totalNums > 0)
                    {
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + "总计：" + totalNums.ToString() + "件";
                    }
                    if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow[NameStr])))
                    {
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim(new char[] { '/' }) + Environment.NewLine;
                    }
                    // The buyer message and seller remark are added per order. The remark is
                    // appended even when empty, and the final trim closes the order's block with a
                    // newline.
                    if (showDTO.BuyerMessage && !string.IsNullOrEmpty(order.Buyermessage))
                    {
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + order.Buyermessage + "/";
                    }
                    if (showDTO.SalerMessage)
                    {
                        logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr] + order.Orderremark;
                    }
                    logisticsPrintRow[NameStr] = logisticsPrintRow[NameStr].ToString().Trim(new char[] { '/' }) + Environment.NewLine;
                }
            }


        }
        /// <summary>
        /// Fills one row. Receiver, sender and carrier fields come from the first order in the
        /// list, so the list needs at least one order, while billNo, itemInfo and itemNums combine
        /// all orders on the row.
        /// </summary>
        private void AssignRowData(DataRow logisticsPrintRow, IList<Bill_orders> orderList, LoginsiticsLabelShowEntity showDTO, bool isDzmd)
        {
            Bill_orders order = orderList[0];
            logisticsPrintRow["billId"] = order.Id;
            // For the receiver address, a street address that already begins with the district
            // text is used as is; otherwise the district is prefixed. Example: district "East"
            // with street "East Rd 8" stays "East Rd 8", while street "Rd 8" becomes "EastRd 8"
            // with no separator. A null district is treated as empty, which every string starts
            // with, so the street is used alone.
            logisticsPrintRow["receiverName"] = order.Receivername;
            //收件人详细地址
            if (order.Receiverstreetaddress.Contains(order.Receiverdistrict ?? string.Empty)
                    && order.Receiverstreetaddress.IndexOf(order.Receiverdistrict ?? string.Empty) == 0)
                logisticsPrintRow["receiverAddress"] = order.Receiverstreetaddress;
            else
                logisticsPrintRow["receiverAddress"] = (order.Receiverdistrict + order.Receiverstreetaddress);
            logisticsPrintRow["receiverPhone"] = order.Receiverphone;
            // The mobile column falls back to the landline number when the mobile is empty.
            logisticsPrintRow["receiverMobile"] = (!string.IsNullOrEmpty(order.Receivermobile)) ? order.Receivermobile : order.Receiverphone;
            logisticsPrintRow["receiverZip"] = order.Receiverzip;
            logisticsPrintRow["receiverCompanyName"] = "";
            
            string receiverCounty = order.Receiverdistrict;

            string i_receiver_city = string.Empty;
            string i_receiver_county = string.Empty;
            int parentId = 0;
            string i_receiver_province = "";
            #region 2010-5-11
            // The receiver's district record gives its District text as county and its Parent text
            // as city. When the record has a parent id, the parent record's Parent text becomes
            // the province. Example: a record with District "D", Parent "C" and Parentid 7, and
            // record 7 with Parent "P", give county D, city C and province P.
            Sys_sysDistrict dto = BaseData.GetDistrictById(order.Receiverdistrictid);
            if (dto != null)
            {
                i_receiver_city = dto.Parent;
                i_receiver_county = dto.District;
                parentId = dto.Parentid;
                if (parentId > 0)
                {
                    dto = BaseData.GetDistrictById(parentId);
                    i_receiver_province = dto.Parent;
                }
            }
            #endregion
            // Without a district record, the raw district text stands in for the city, so
            // receiverCityCounty then holds only that text.
            if (string.IsNullOrEmpty(i_receiver_city))
            {
                i_receiver_city = receiverCounty;
            }
            logisticsPrintRow["receiverCity"] = i_receiver_city;
            // receiverProCityCounty holds the order's district text as stored, not a combination
            // of the lookups.
            logisticsPrintRow["receiverProCityCounty"] = receiverCounty;
            logisticsPrintRow["receiverCityCounty"] = i_receiver_city + i_receiver_county;
            logisticsPrintRow["receiverCounty"] = i_receiver_county;
            logisticsPrintRow["receiverProvince"] = i_receiver_province;
            logisticsPrintRow["buyerAccount"] = order.Buyeraccount;
            // Appends to a cell that is empty on a freshly added row, so each custom column ends
            // up equal to the order's value.
            logisticsPrintRow["buyerCustom1"] = logisticsPrintRow["buyerCustom1"] + order.Buyercustom1;
            logisticsPrintRow["buyerCustom2"] = logisticsPrintRow["buyerCustom2"] + order.Buyercustom2;
            logisticsPrintRow["buyerCustom3"] = logisticsPrintRow["buyerCustom3"] + order.Buyercustom3;

            // Sender details come from the delivery address linked to the first order. When none
            // is found, every sender column is set to an empty string rather than left DBNull.
            Bill_deliveryAddress deliveryAddressDto = _logisticsSplitSinglePrintDao.GetDeliveryAddress(order.Deliveryaddressid, _sysid);
            if (deliveryAddressDto != null)
            {
                // The sender address trims province, city and district, joins them without
                // separators, then adds a space and the street. For example, "P ", "C", "D" and
                // "No. 5" give "PCD No. 5".
                logisticsPrintRow["senderName"] = deliveryAddressDto.Contact;
                logisticsPrintRow["senderPhone"] = deliveryAddressDto.Telephone;
                logisticsPrintRow["senderMobile"] = deliveryAddressDto.Mobile;
                logisticsPrintRow["senderCompanyName"] = deliveryAddressDto.Companyname;

                //发件人地址
                logisticsPrintRow["senderAddress"] = deliveryAddressDto.Province.Trim() + deliveryAddressDto.City.Trim() + deliveryAddressDto.District.Trim() + " " + deliveryAddressDto.Streetaddress;
                logisticsPrintRow["senderZip"] = deliveryAddressDto.Zip;
                logisticsPrintRow["startCity"] = deliveryAddressDto.City;
                logisticsPrintRow["senderSingner"] = deliveryAddressDto.Companyname;
                logisticsPrintRow["salerCustom1"] = deliveryAddressDto.Custom1;
                logisticsPrintRow["salerCustom2"] = deliveryAddressDto.Custom2;
                logisticsPrintRow["salerCustom3"] = deliveryAddressDto.Custom3;
            }
            else
            {
                logisticsPrintRow["senderName"] = string.Empty;
                logisticsPrintRow["senderPhone"] = string.Empty;
                logisticsPrintRow["senderMobile"] = string.Empty;
                logisticsPrintRow["senderCompanyName"] = string.Empty;
                logisticsPrintRow["senderAddress"] = string.Empty;
                logisticsPrintRow["senderZip"] = string.Empty;
                logisticsPrintRow["startCity"] = string.Empty;
                logisticsPrintRow["senderSingner"] = string.Empty;
                logisticsPrintRow["salerCustom1"] = string.Empty;
                logisticsPrintRow["salerCustom2"] = string.Empty;
                logisticsPrintRow["salerCustom3"] = string.Empty;
            }
            // The send date is the current local time in the current culture's default format,
            // taken when the row is built.
            logisticsPrintRow["sendDate"] = System.DateTime.Now.ToString();
            logisticsPrintRow["buyerMemo"] = order.Buyermessage;
            logisticsPrintRow["salerMemo"] = order.Orderremark;
            logisticsPrintRow["notepad"] = order.Buyermessage;

            int totalNums = 0;
            string buyerMessage = string.Empty;

            //拆单数据，打印快递单调用
            #region 


            if (_orderItemSplitDic != null && _orderItemSplitDic.ContainsKey(DataConvert.ToString(order.Id)) && _orderItemSplitDic[DataConvert.ToString(order.Id)] != null)
            {
                // This split path is taken when the map has a non-null entry for the first order's
                // Id. It picks one split key for this row and prints only the products under that
                // key, with the split quantities. Orders without an entry use the else branch,
                // which prints every product with its full quantity.
                Dictionary<int, Dictionary<string, int>> dicspecTemp = _orderItemSplitDic[DataConvert.ToString(order.Id)];
                Dictionary<string, int> itemSplitPrintData = new Dictionary<string, int>();
                // On the first row for an order code, the first split key is recorded. On later
                // rows, the first key whose text is not found in the recorded comma list is taken
                // and appended. Example: keys 1 and 2 for order A record "1" and then "1,2", so
                // the two rows print the two splits. If every key is already recorded,
                // itemSplitPrintData stays empty and the row gets no product lines.
                if (isPrintOrderAndNoDic.ContainsKey(order.Ordercode))
                {
                    foreach (int _logistics in dicspecTemp.Keys)
                    {
                        if (isPrintOrderAndNoDic[order.Ordercode].IndexOf(DataConvert.ToString(_logistics)) < 0)
                        {
                            isPrintOrderAndNoDic[order.Ordercode] = isPrintOrderAndNoDic[order.Ordercode] + "," + _logistics.ToString();
                            itemSplitPrintData = dicspecTemp[_logistics];
                            break;
                        }
                    }
                }
                else
                {
                    foreach (int _logistics in dicspecTemp.Keys)
                    {
                        isPrintOrderAndNoDic[order.Ordercode] = _logistics.ToString();
                        itemSplitPrintData = dicspecTemp[_logistics];
                        break;
                    }
                }
                // Every order on the row is walked, but the product ids come from the first
                // order's split entry. Only products whose Id matches one of those keys print.
                foreach (Bill_orders order1 in orderList)
                {
                    buyerMessage = buyerMessage + order1.Ordercode + ",";
                    IList<Bill_orderProduct> orderProcuctList = _logisticsSplitSinglePrintDao.GetBillOrderProducts(order1.Id, _sysid);
                    if (orderProcuctList != null)
                    {
                        if (isDzmd)
                        {
                            if (showDTO.BillNum && !string.IsNullOrEmpty(order1.Ordercode))
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + order1.Ordercode + "/";
                            }
                            if (showDTO.BuyerNickname && !string.IsNullOrEmpty(order1.Buyernick))
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + order1.Buyernick + "/";
                            }
                            if (showDTO.ShopName)
                            {
                                //旗舰店名称改成店铺名称
                                Sys_shop shop = ShopData.GetShopById(order1.Shopid);
                                if (!string.IsNullOrEmpty(shop.Name))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + shop.Name + "/";
                                }
                            }
                            if (showDTO.BillNum || showDTO.BuyerNickname || showDTO.ShopName)
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim(new char[] { '/' }) + Environment.NewLine;
                            }
                        }
                        // Each split key is matched against the product list by comparing the Id
                        // as text. Keys with no matching product are skipped.
                        foreach (string keysid in itemSplitPrintData.Keys)
                        {
                            Bill_orderProduct orderProductTemp = null;
                            foreach (Bill_orderProduct product in orderProcuctList)
                            {
                                if (product.Id.ToString() == keysid)
                                {
                                    orderProductTemp = product;
                                    break;
                                }
                            }
                            // The condition passes only when Refundstate is negative or exactly 5,
                            // the same rule the non-split branch states directly. Within that, a
                            // product with Productstate 4 on an order with State 1 is skipped.
                            if (orderProductTemp != null && !(orderProductTemp.Refundstate >= 0 && orderProductTemp.Refundstate != 5))
                            {
                                if (order1.State == 1 && orderProductTemp.Productstate == 4)
                                    continue;
                                if (showDTO.ProNameIsShow && !string.IsNullOrEmpty(orderProductTemp.Productname))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + DataConvert.ToString(orderProductTemp.Productname) + "/";
                                }
                                if (showDTO.ProShortNameIsShow && !string.IsNullOrEmpty(orderProductTemp.Shorttitle))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + orderProductTemp.Shorttitle + "/";
                                }
                                if (showDTO.ProCodeIsShow)
                                {
                                    string proCode = orderProductTemp.Skuoutercode;
                                    if (string.IsNullOrEmpty(proCode))
                                    {
                                        proCode = orderProductTemp.Outercode;
                                    }
                                    //直接取商家编码
                                    if (_sysid == 26 || _sysid == 32)
                                    {
                                        // For _sysid 26 or 32 the code preference is reversed:
                                        // outer code first, with the SKU code as fallback. The
                                        // non-split branch reverses it only for 26.
                                        proCode = orderProductTemp.Outercode;
                                        if (string.IsNullOrEmpty(proCode))
                                        {
                                            proCode = orderProductTemp.Skuoutercode;
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(proCode))
                                    {
                                        logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + proCode + "/";
                                    }
                                }
                                if (showDTO.ProSellPropertyIsShow && !string.IsNullOrEmpty(orderProductTemp.Productsellproperty))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + orderProductTemp.Productsellproperty + "/";
                                }
                                // The quantity comes from the split map, not the product's full
                                // Nums, and it is counted whether or not it is displayed. For
                                // example, a 3-piece product split 2 and 1 prints (2件) on the
                                // first row and (1件) on the second.
                                totalNums += itemSplitPrintData[orderProductTemp.Id.ToString()];
                                if (showDTO.Nums)
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + "(" + itemSplitPrintData[orderProductTemp.Id.ToString()] + "件)/";
                                }
                                if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow["itemInfo"])))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim(new char[] { '/' }) + Environment.NewLine;
                                }
                            }
                        }
                    }
                }

            }
            else
            {
                foreach (Bill_orders order1 in orderList)
                {
                    buyerMessage = buyerMessage + order1.Ordercode + ",";
                    IList<Bill_orderProduct> orderProcuctList = _logisticsSplitSinglePrintDao.GetBillOrderProducts(order1.Id, _sysid);
                    if (orderProcuctList != null)
                    {
                        if (isDzmd)
                        {
                            if (showDTO.BillNum && !string.IsNullOrEmpty(order1.Ordercode))
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + order1.Ordercode + "/";
                            }
                            if (showDTO.BuyerNickname && !string.IsNullOrEmpty(order1.Buyernick))
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + order1.Buyernick + "/";
                            }
                            if (showDTO.ShopName)
                            {
                                //旗舰店名称改成店铺表中的名称
                                Sys_shop shop = ShopData.GetShopById(order1.Shopid);
                                if (!string.IsNullOrEmpty(shop.Name))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + shop.Name + "/";
                                }
                            }
                            if (showDTO.BillNum || showDTO.BuyerNickname || showDTO.ShopName)
                            {
                                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim(new char[] { '/' }) + Environment.NewLine;
                            }
                        }
                        foreach (Bill_orderProduct product in orderProcuctList)
                        {
                            // The same refund and state rules as the split path apply, but every
                            // product prints and its full Nums is counted.
                            if (product.Refundstate < 0 || product.Refundstate == 5)
                            {
                                if (order1.State == 1 && product.Productstate == 4)
                                    continue;
                                if (showDTO.ProNameIsShow && !string.IsNullOrEmpty(product.Productname))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + DataConvert.ToString(product.Productname) + "/";
                                }
                                if (showDTO.ProShortNameIsShow && !string.IsNullOrEmpty(product.Shorttitle))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + product.Shorttitle + "/";
                                }
                                if (showDTO.ProCodeIsShow)
                                {
                                    string proCode = product.Skuoutercode;
                                    if (string.IsNullOrEmpty(proCode))
                                    {
                                        proCode = product.Outercode;
                                    }
                                    //直接取商家编码
                                    if (_sysid == 26)
                                    {
                                        // With _sysid 26, the outer code is preferred and the SKU
                                        // code becomes the fallback.
                                        proCode = product.Outercode;
                                        if (string.IsNullOrEmpty(proCode))
                                        {
                                            proCode = product.Skuoutercode;
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(proCode))
                                    {
                                        logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + proCode + "/";
                                    }
                                }
                                if (showDTO.ProSellPropertyIsShow && !string.IsNullOrEmpty(product.Productsellproperty))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + product.Productsellproperty + "/";
                                }
                                totalNums += DataConvert.ToInt(product.Nums);
                                if (showDTO.Nums)
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + "(" + product.Nums + "件)/";
                                }
                                if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow["itemInfo"])))
                                {
                                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim(new char[] { '/' }) + Environment.NewLine;
                                }
                            }
                        }
                    }
                }
            }
            // buyerMessage collects order codes here, so billNo becomes all order codes on the row
            // joined by commas, e.g. "A1,A2".
            if (!string.IsNullOrEmpty(buyerMessage))
            {
                logisticsPrintRow["billNo"] = buyerMessage.Trim(new char[] { ',' });
            }
            // The total covers every piece counted above across all orders on the row, and it is
            // appended only when positive and the flag is on.
            if (showDTO.ProNumsIsShow && totalNums > 0)
            {
                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + "总计：" + totalNums.ToString() + "件";
            }
            if (!string.IsNullOrEmpty(DataConvert.ToString(logisticsPrintRow["itemInfo"])))
            {
                logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim(new char[] { '/' }) + Environment.NewLine;
            }
            // Buyer messages of all orders are joined with ';', then one '/' separates them from
            // the seller remarks, which are also joined with ';'. Example: messages "fast" and
            // "gift" with remarks "r1" and "" end as "fast;gift/r1", followed by a newline after
            // the final trims.
            foreach (Bill_orders order1 in orderList)
            {
                if (showDTO.BuyerMessage && !string.IsNullOrEmpty(order1.Buyermessage) && !string.IsNullOrEmpty(order1.Buyermessage))
                {
                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + order1.Buyermessage + ";";
                }
            }
            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim(new char[] { ';' }) + "/";
            foreach (Bill_orders order1 in orderList)
            {

                if (showDTO.SalerMessage)
                {
                    logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"] + order1.Orderremark + ";";
                }
            }
            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim(new char[] { ';' });


            logisticsPrintRow["itemInfo"] = logisticsPrintRow["itemInfo"].ToString().Trim(new char[] { '/' }) + Environment.NewLine;
            #endregion
            logisticsPrintRow["logisticsNo"] = order.Logisticsno;
            logisticsPrintRow["sellShopName"] = order.SellShopName;
            logisticsPrintRow["insuredAmount"] = order.InsuredAmount;
            logisticsPrintRow["weight"] = order.Weight;
            logisticsPrintRow["HTKYServiceType"] = order.HTKYServiceType;
            logisticsPrintRow["HTKYDestAddress"] = order.HTKYDestAddress;
            logisticsPrintRow["startStation"] = order.StartStation;
            logisticsPrintRow["endStation"] = order.EndStation;
            logisticsPrintRow["deliveryTime"] = order.DeliveryTime;

            //顺丰面单
            logisticsPrintRow["STODesteAddress"] = order.STODesteAddress;
            logisticsPrintRow["SFPromptArea"] = order.SFPromptArea;
            logisticsPrintRow["SFServiceTypeE"] = order.SFServiceTypeE;
            logisticsPrintRow["SFSendTime"] = order.SFSendTime;
            //易邮通面单
            logisticsPrintRow["cityCode"] = order.CityCode;
            logisticsPrintRow["reCityCode"] = order.ReCityCode;
            logisticsPrintRow["SFServiceTypeC"] = order.SFServiceTypeC;
            logisticsPrintRow["monthAccount"] = order.MonthAccount;
            logisticsPrintRow["itemPrice"] = order.ItemPrice;
            logisticsPrintRow["cardNumber"] = order.CardNumber;
            logisticsPrintRow["acceptingUnit"] = order.AcceptingUnit;
            logisticsPrintRow["acceptingDate"] = order.AcceptingDate;
            // itemNums is the piece count of the printed products, counted regardless of the
            // display flags. With a split, it is the split quantity.
            logisticsPrintRow["itemNums"] = totalNums;
            // UCCode and HTKYSorting are fixed literals written to every row, not order data.
            logisticsPrintRow["UCCode"] = "http://www.uc56.com/";

            logisticsPrintRow["ZTOSiteName"] = order.ZTOSiteName;
            logisticsPrintRow["HTKYSorting"] = "B01";
            // The short address is followed by the route code when present, otherwise by the
            // check-in code. For example, ShortAddress "S" with RouteCode "R9" gives "SR9".
            if (string.IsNullOrEmpty(order.RouteCode))
            {
                logisticsPrintRow["ShortAddress"] = order.ShortAddress + order.KcSaleCheckInCode;
            }
            else
            {
                logisticsPrintRow["ShortAddress"] = order.ShortAddress + order.RouteCode;
            }
            // Payment is prefixed with the full-width yen sign and uses the default ToString of
            // the value.
            logisticsPrintRow["Payment"] = "￥" + order.Payment.ToString();
            logisticsPrintRow["PPCOD"] = order.PPCod;
            logisticsPrintRow["PackageCenterCode"] = order.PackageCenterCode;
            logisticsPrintRow["PackageCenterName"] = order.PackageCenterName;
            // The package center code is written to both PackageCenterCode and packCenterCode, so
            // templates using either name print the same value.
            logisticsPrintRow["packCenterCode"] = order.PackageCenterCode;
        }

        /// <summary>
        /// 填充快递打印静态文本
        /// </summary>
        /// <param name="logistintPrintData">快递单数据</param>
        /// <returns></returns>
        private DataTable GetLogisticsPrintData(DataTable logistintPrintData, int shipTemplateId)
        {

            //动态获取所有的以直接打印开头的自定义文本的值
            IList<Sys_shipTemplateLable> temList = _shipTemplateDao.GetTemplateStaticInfos("name like '直接打印%' and sys_shipTemplate_id= {0}", shipTemplateId);
            // The query loads this template's labels whose names start with the fixed prefix. Only
            // the three exact names ending in 1, 2 and 3 are used, with each label's Remark as the
            // value, and a later label with the same name overwrites an earlier one. With no
            // matching labels, the static columns stay DBNull.
            if (temList != null && temList.Count > 0)
            {
                string staticInfo1 = string.Empty;
                string staticInfo2 = string.Empty;
                string staticInfo3 = string.Empty;
                foreach (Sys_shipTemplateLable lable in temList)
                {
                    if (lable.Name == "直接打印1")
                    {
                        staticInfo1 = lable.Remark;
                    }
                    else if (lable.Name == "直接打印2")
                    {
                        staticInfo2 = lable.Remark;
                    }
                    else if (lable.Name == "直接打印3")
                    {
                        staticInfo3 = lable.Remark;
                    }
                }
                // The same three values go to every row.
                foreach (DataRow row in logistintPrintData.Rows)
                {
                    row["staticInfo1"] = staticInfo1;
                    row["staticInfo2"] = staticInfo2;
                    row["staticInfo3"] = staticInfo3;
                }
            }
            return logistintPrintData;
        }

        /// <summary>
        /// 获取标签是否显示
        /// </summary>
        /// <param name="shipTemplateId"></param>
        /// <returns></returns>
        public LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId)
        {
            // Five separate lookups each read the first label with a given name on the template
            // and copy its Show flag to one field. A missing label leaves that field at the
            // entity's default. The flags for per-product quantity, order number, buyer nick, shop
            // name and messages are not set here and come only from the content string.
            LoginsiticsLabelShowEntity temp = new LoginsiticsLabelShowEntity();
            #region 商家编码
            Sys_shipTemplateLable ebookStaticTextEntity = _shipTemplateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商家编码");
            if (ebookStaticTextEntity != null)
            {
                temp.ProCodeIsShow = ebookStaticTextEntity.Show;
            }
            #endregion

            #region 商品名称
            ebookStaticTextEntity = _shipTemplateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商品名称");
            if (ebookStaticTextEntity != null)
            {
                temp.ProNameIsShow = ebookStaticTextEntity.Show;
            }
            #endregion

            #region 数量/总计
            ebookStaticTextEntity = _shipTemplateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "数量/总计");
            if (ebookStaticTextEntity != null)
            {
                temp.ProNumsIsShow = ebookStaticTextEntity.Show;
            }
            #endregion

            #region 销售属性
            ebookStaticTextEntity = _shipTemplateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "销售属性（仅显示值）");
            if (ebookStaticTextEntity != null)
            {
                temp.ProSellPropertyIsShow = ebookStaticTextEntity.Show;
            }
            #endregion

            #region 商品简称
            ebookStaticTextEntity = _shipTemplateDao.GetFirstSysShipTemplateLableByWhere("sys_shiptemplate_id = {0} and name = {1}", shipTemplateId, "商品简称");
            if (ebookStaticTextEntity != null)
            {
                temp.ProShortNameIsShow = ebookStaticTextEntity.Show;
            }
            #endregion
            return temp;
        }
        #endregion 快递打印
        #endregion 打印

        #region 菜鸟物流
        /// <summary>
        /// 根据订单号，物流打印机名称
        /// </summary>
        public void LogisticsPrinted(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint,
            Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList,
            int sysId,
            Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic)
        {
            // This is the direct-print counterpart of LogisticsPrintedView. The first batch entry
            // alone decides between the report and the service.
            bool isWangdianPrint = false;
            bool isZtoprint = false;
            _sysid = sysId;
            isPrintOrderAndNoDic = new Dictionary<string, string>();
            _orderItemSplitDic = OrderItemSplitDic;
            string printName = string.Empty;
            // Every path through the loop body ends in break, so only the first key is examined.
            // The printer name is taken before either check, so it is set on every path.
            foreach (string ordercode in dicPrintNoAndOrderList.Keys)
            {
                printName = dicPrintNoAndOrderList[ordercode][0].Logisticsprinter;
                // A template name containing this text routes the batch to the service. It is
                // checked before the carrier check and wins over it.
                if (dicPrintNoAndOrderList[ordercode][0].Logisticsprinttmpname.Contains("网点账号"))
                {
                    isWangdianPrint = true;
                    break;
                }
                // The carrier-name match counts only when the user setting reads exactly "ByKdn".
                // A missing setting defaults to "ByShop" and keeps the report path.
                if ((dicPrintNoAndOrderList[ordercode][0].Logisticsprinttmpname.IndexOf("中通") >= 0
                    || dicPrintNoAndOrderList[ordercode][0].Logisticsprinttmpname.IndexOf("顺丰") >= 0)
                    && ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop") == "ByKdn")
                {
                    isZtoprint = true;
                    break;
                }
                break;
            }
            // Stored before printing because the report's FetchRecord handler reads these fields
            // during Print.
            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;
            string printedOrderCodes = string.Empty;
            if (isCaiNiaoPrint)
            {
                // Given the same arguments as the preview path except true in place of false.
                _caiNiaoPrintSetService.CaiNiaoPrintNew(dicCaiNiaoPrintOrderList, true, printName, sysId, ref printedOrderCodes, OrderItemSplitDic);

            }
            else
            {
                if (isWangdianPrint || isZtoprint)
                {
                    //多网点菜鸟打印和同时启用中通顺丰批量打印，按照多网点的批量打印走
                    _caiNiaoPrintSetService.CaiNiaoPrintNew(dicPrintNoAndOrderList, true, printName, sysId, ref printedOrderCodes, OrderItemSplitDic);
                }
                else
                {
                    // Only this branch builds rows through the report and so reads the fields
                    // stored above. The service branches receive their data as arguments.
                    Print(Report, printName, shipTemp);
                }
            }
        }
        #endregion 菜鸟物流


        #region 订单查询
        /// <summary>
        /// 根据订单Code获取商品
        /// </summary>
        /// <param name="orderCode">订单Code</param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetProductsByCode(string orderCode, int sysid)
        {
            // Pass-through queries and updates. Like GetShopById and GetDefaultAddressByShopId,
            // they leave _sysid unchanged.
            return _logisticsSplitSinglePrintDao.GetProductsByCode(orderCode, sysid);
        }

        /// <summary>
        /// 通过订单Code查询订单
        /// </summary>
        /// <param name="ordercode">订单编号</param>
        /// <returns></returns>
        public Bill_orders GetOrderByOrderCode(string ordercode, int sysid)
        {
            return _logisticsSplitSinglePrintDao.GetOrderByOrderCode(ordercode, sysid);
        }

        /// <summary>
        /// 通过sql执行更新订单商品及订单信息
        /// </summary>
        /// <param name="sql"></param>
        public void SaveLogisticsBySql(List<string> sql, int sysid)
        {
            _logisticsSplitSinglePrintDao.SaveLogisticsBySql(sql, sysid);
        }
        #endregion 订单查询

    }
}
