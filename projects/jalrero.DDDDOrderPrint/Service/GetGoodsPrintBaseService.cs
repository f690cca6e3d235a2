/*
 * Builds the data for a pick-list report and prints it, or shows it in a preview, through a Grid++
 * report loaded from a .grf template. ReportFetchRecord turns the order product list into a
 * DataTable with one row per product. It then repeats those rows once per configured copy, up to
 * four copies, and fills the report from the result. Print and PrintView first load the named
 * template from the app's report folder and stop, with a log entry, if the file is missing. Print
 * then copies the template's design paper settings to the printer. PrintView only sets the printer
 * name and opens a modal viewer.
 */
using System;
using System.Collections.Generic;
using jalrero.DDDDOrderPrint.IService;
using grproLib;
using jalrero.DDDDOrderPrint.Common;
using System.Data;
using Renrafen.CommonUtil;
using jalrero.DDDDOrderPrint.DbEntity.Enum;
using jalrero.DDDDOrderPrint.View;
using System.IO;
using Renrafen.ToolBox.Tool;
using jalrero.DDDDOrderPrint.DbEntity;

namespace jalrero.DDDDOrderPrint.Service
{
    public class GetGoodsPrintBaseService : CommonBaseService, IGetGoodsPrintBaseService
    {
        /// <summary>
        /// 提货单数据数据行
        /// </summary>
        /// <param name="deliveryPrintDataDt">数据</param>
        public void ReportFetchRecord(GridppReport Report, IList<Bill_orderProduct> billOrderProductList)
        {
            // The product list must not be null, because GetGoodsPrintDt reads its Count. An empty
            // list produces a table with columns but no rows.
            DataTable deliveryPrintDataDt = GetGoodsPrintDt(billOrderProductList);
            GridReportUtil.FillRecordToReport(Report, deliveryPrintDataDt.DefaultView);
        }

        #region 提货单打印方法
        /// <summary>
        /// 提货单报表打印
        /// </summary>
        /// <param name="Report">报表实体</param>
        /// <param name="printName">打印机名字</param>
        /// <param name="tempName">模版名称</param>
        public void Print(GridppReport Report, string printName, string tempName)
        {

            // For example, tempName "abc" resolves to CurrentDomainDirectory +
            // "Tool\ORDERCOMMON\Report\abc.grf". If the file is missing, nothing is loaded or
            // printed.
            string reportTemplateFilePath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";//获取模版路径
            if (File.Exists(reportTemplateFilePath))
            {
                Report.LoadFromFile(reportTemplateFilePath);
            }
            else
            {
                Log.WriteLog("提货单模版不存在");
                return;
            }
            Report.Printer.PrinterName = printName;
            // Each Design* value is copied onto the printer through a string conversion, so the
            // printed page uses the size, orientation and margins saved in the template.
            Report.Printer.PaperSize = DataConvert.ToShort(Report.DesignPaperSize.ToString());
            Report.Printer.PaperName = Report.DesignPaperName;
            Report.Printer.PaperOrientation = Report.DesignPaperOrientation;
            Report.Printer.PaperLength = DataConvert.ToDouble(Report.DesignPaperLength.ToString());
            Report.Printer.PaperWidth = DataConvert.ToDouble(Report.DesignPaperWidth.ToString());
            Report.Printer.RightMargin = DataConvert.ToDouble(Report.DesignRightMargin.ToString());
            Report.Printer.TopMargin = DataConvert.ToDouble(Report.DesignTopMargin.ToString());
            Report.Printer.LeftMargin = DataConvert.ToDouble(Report.DesignLeftMargin.ToString());
            Report.Printer.BottomMargin = DataConvert.ToDouble(Report.DesignBottomMargin.ToString());
            Report.Print(false);
        }

        /// <summary>
        /// 提货单报表打印预览
        /// </summary>
        /// <param name="Report">报表实体</param>
        /// <param name="printName">打印机名字</param>
        /// <param name="tempName">模版名称</param>
        public void PrintView(GridppReport Report, string printName, string tempName)
        {
            string reportTemplateFilePath = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";//获取模版路径
            if (File.Exists(reportTemplateFilePath))
            {
                Report.LoadFromFile(reportTemplateFilePath);
            }
            else
            {
                Log.WriteLog("提货单模版不存在");
                return;
            }
            Report.Printer.PrinterName = printName;
            // The viewer's printName is set to the fixed value "deliverPrint", while the report's
            // printer comes from the printName parameter.
            ReportPrintViewer viewer = new ReportPrintViewer();
            viewer.printName = "deliverPrint";
            viewer.AttachReport(Report);
            viewer.ShowDialog();
        }
        #endregion

        #region 提货单的数据
        #region 获取提单的专属信息的数据表
        /// <summary>
        /// 提货单数据
        /// </summary>
        /// <returns></returns>
        private DataTable GetGoodsPrintDt(IList<Bill_orderProduct> billOrderProductList)
        {
            // Rows are added only when there are products, but the table always goes through the
            // copy duplication step.
            DataTable dt = GetGoodsPrintDatatable();
            if (billOrderProductList.Count > 0)
            {
                AssDeliveryDataRow(dt, billOrderProductList);
            }
            return GetGoodsPrintData(dt);
        }
        /// <summary>
        /// 获取订单打印用数据表结构
        /// </summary>
        /// <returns></returns>
        private DataTable GetGoodsPrintDatatable()
        {
            // Columns are added by name only, so each one gets the default string type.
            return new DataTable
            {
                Columns =
        {
               "rowNumber", "Photo","nums","price","itemName","adjustFee","amount","copy",
               "memoBox","productSellProperty","itemSkuCode","title",
               "shortTitle","itemShortName","dateTime"             
        }
            };
        }
        private bool IsWebImage(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                if (url.ToLower().IndexOf("http://") >= 0 || url.ToLower().IndexOf("ftp://") >= 0|| url.ToLower().IndexOf("https://") >= 0)
                {
                    return true;//_图片路径含有http开头，则是淘宝的完整路径
                }
            }
            return false;
        }
        /// <summary>
        /// 将订单挨着赋值行数据，保存至数据表中
        /// </summary>
        /// <param name="deliveryPrintDataDt">提货单打印数据数据表</param>
        /// <param name="orderEntites">订单信息集合</param>
        private void AssDeliveryDataRow(DataTable deliveryPrintDataDt, IList<Bill_orderProduct> orderEntites)
        {
            // Numbering starts at 1 on each call and follows the order of the product list.
            int rowNumber = 0;
            foreach (Bill_orderProduct entity in orderEntites)
            {
                ++rowNumber;
                DataRow dr = deliveryPrintDataDt.Rows.Add();
                dr["rowNumber"] = rowNumber;
                dr["shortTitle"] = entity.Shorttitle;
                dr["itemShortName"] = entity.Shorttitle;
                dr["productSellProperty"] = entity.Productsellproperty;
                dr["itemSkuCode"] = entity.Outercode;
                dr["nums"] = entity.Nums;
                dr["price"] = entity.Price;
                // With a sell property the item name becomes name plus the property in brackets.
                // For example, "Shirt" with "Red" gives "Shirt(Red)".
                if (string.IsNullOrEmpty(entity.Productsellproperty))
                    dr["itemName"] = entity.Productname;
                else
                {
                    dr["itemName"] = entity.Productname + "(" + entity.Productsellproperty + ")";
                }
                dr["adjustFee"] = entity.Adjustfee;
                dr["amount"] = DataConvert.ToDecimal(entity.Totalprice);
                if (IsWebImage(entity.Photo))
                {
                    if (entity.Photo.StartsWith("https"))
                        dr["Photo"] = entity.Photo.Replace("https", "http");
                    else
                        dr["Photo"] = entity.Photo;
                }
                else
                {
                    // A non-web Photo may hold several '|'-separated paths, but only the first is
                    // used, relative to the app directory. A null Photo, or a file that does not
                    // exist, leaves the Photo cell unset.
                    string[] falpath = (entity.Photo ?? string.Empty).Split('|');
                    if (falpath.Length > 0 && !string.IsNullOrEmpty(falpath[0]))
                    {
                        string destPath = AppConfig.CurrentDomainDirectory + falpath[0];
                        if (File.Exists(destPath))
                        {
                            dr["Photo"] = destPath;
                        }
                    }
                }
                // These two columns are left blank here and filled per copy in GetGoodsPrintData.
                dr["copy"] = "";
                dr["memoBox"] = "";
                dr["title"] = entity.Shorttitle;
                dr["dateTime"] = DateTime.Now;
            }
        }
        /// <summary>
        /// 获取提货单打印数据，按联数将数据挨着复制多行
        /// </summary>
        /// <param name="deliveryPrintData">原数据</param>
        /// <returns>复制后的数据</returns>
        private DataTable GetGoodsPrintData(DataTable deliveryPrintData)
        {
            // PrintCopies defaults to "1". The first copy is always built, so a value of 0 or less
            // still prints one copy, and any value above 4 prints four.
            int printCount = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));

            // Copy() is used so the source table stays unchanged and can be copied again for each
            // further copy.
            DataTable deliveryPrintData1 = deliveryPrintData.Copy();
            foreach (DataRow dr in deliveryPrintData1.Rows)//设置第一联
            {
                // Each row gets its copy number and the configured copy title, which defaults to
                // "第①联".
                dr["copy"] = 1;
                dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
            }
            if (printCount >= 2)//2联数据
            {
                DataTable deliveryPrintData2 = deliveryPrintData.Copy();
                foreach (DataRow dr in deliveryPrintData2.Rows)//设置第二联
                {
                    dr["copy"] = 2;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }
                // These tables have no primary key, so Merge appends rows rather than matching
                // them. For example, 3 products with printCount 2 give 6 rows: three with copy 1
                // followed by three with copy 2.
                deliveryPrintData1.Merge(deliveryPrintData2);

                if (printCount >= 3)//3联数据
                {
                    DataTable deliveryPrintData3 = deliveryPrintData.Copy();
                    foreach (DataRow dr in deliveryPrintData3.Rows)//设置第三联
                    {
                        dr["copy"] = 3;
                        dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                    }
                    deliveryPrintData1.Merge(deliveryPrintData3);

                    if (printCount >= 4)//4联数据
                    {
                        DataTable deliveryPrintData4 = deliveryPrintData.Copy();
                        foreach (DataRow dr in deliveryPrintData4.Rows)//设置第四联
                        {
                            dr["copy"] = 4;
                            dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                        }
                        deliveryPrintData1.Merge(deliveryPrintData4);
                    }
                }
            }
            // The returned table holds all copies in order, first copy first.
            return deliveryPrintData1;
        }
        #endregion
        #endregion
    }
}
