/*
 * Turns bill product lines into a pick-list report and prints or previews it. ReportFetchRecord
 * builds a DataTable with one row per product, repeats those rows once per configured copy, and
 * fills the report from the result. Print and PrintView each load a .grf template by name from the
 * Report folder under the application directory, and each logs and stops if the template is
 * missing. Print copies the template's paper settings to the printer and prints; PrintView opens a
 * modal viewer.
 */
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IService;
using grproLib;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace jalrero.MTOrderPrint.Service
{
    public class GetGoodsPrintBaseService : CommonBaseService, IGetGoodsPrintBaseService
    {
        /// <summary>
        /// 加载形成报表
        /// </summary>
        /// <param name="Report"></param>
        /// <param name="billOrderProductList"></param>
        public void ReportFetchRecord(GridppReport Report, IList<Bill_orderProduct> billOrderProductList)
        {
            // GetGoodsPrintDt both builds the rows and expands them into copies, and the report is
            // filled from the default view of the result.
            DataTable goodsPrintData = GetGoodsPrintDt(billOrderProductList);
            GridReportUtil.FillRecordToReport(Report, goodsPrintData.DefaultView);
        }

        /// <summary>
        /// 输出提货单打印数据
        /// </summary>
        /// <param name="billOrderProductList"></param>
        /// <returns></returns>
        private DataTable GetGoodsPrintDt(IList<Bill_orderProduct> billOrderProductList)
        {
            // An empty product list still goes through the copy step, giving a table with columns
            // but no rows.
            DataTable deliveryPrintDataDt = GetGoodsPrintDatatable();              //  提货单打印数据
            if (billOrderProductList.Count > 0)
            {
                AssDeliveryDataRow(deliveryPrintDataDt, billOrderProductList);     //  赋值给提货单数据表
            }
            return GetGoodsPrintData(deliveryPrintDataDt);                     //  返回提货单打印数据
        }

        private DataTable GetGoodsPrintDatatable()
        {
            // The columns are added with no type given, so each is a string column and numbers
            // assigned to it are stored as text.
            DataTable deliveryPrintDatatable = new DataTable();
            deliveryPrintDatatable.Columns.Add("rowNumber");   //  行数
            deliveryPrintDatatable.Columns.Add("Photo");   //  图片
            deliveryPrintDatatable.Columns.Add("nums");        //  数量
            deliveryPrintDatatable.Columns.Add("price");        // 单价
            deliveryPrintDatatable.Columns.Add("itemName");      //  宝贝
            deliveryPrintDatatable.Columns.Add("adjustFee"); //  优惠
            deliveryPrintDatatable.Columns.Add("amount");    //  实付
            deliveryPrintDatatable.Columns.Add("copy");      //  联数
            deliveryPrintDatatable.Columns.Add("memoBox");   //  提示
            deliveryPrintDatatable.Columns.Add("productSellProperty");
            deliveryPrintDatatable.Columns.Add("itemSkuCode");
            deliveryPrintDatatable.Columns.Add("title");
            deliveryPrintDatatable.Columns.Add("shortTitle");
            deliveryPrintDatatable.Columns.Add("itemShortName");
            return deliveryPrintDatatable;
        }

        private bool IsWebImage(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                if (url.ToLower().IndexOf("http://") >= 0 || url.ToLower().IndexOf("ftp://") >= 0 || url.ToLower().IndexOf("https://") >= 0)
                {
                    return true;                             //  如果是网络图片
                }
            }
            return false;
        }

        /// <summary>
        /// 输出归集后的模版数据
        /// </summary>
        /// <param name="deliveryPrintDataDt"></param>
        /// <param name="orderEntites"></param>
        private void AssDeliveryDataRow(DataTable deliveryPrintDataDt, IList<Bill_orderProduct> orderEntites)
        {
            // Numbering starts at 1 and follows the list order.
            int rowNumber = 0;                                  //  排列号
            foreach (Bill_orderProduct orderProduct in orderEntites)
            {
                rowNumber++;                                    //  增行加1
                DataRow dataRow = deliveryPrintDataDt.Rows.Add();//  打印数据
                //赋值操作
                dataRow["rowNumber"] = rowNumber;
                // The title, shortTitle and itemShortName columns all carry the same Shorttitle
                // value.
                dataRow["shortTitle"] = orderProduct.Shorttitle;
                dataRow["itemShortName"] = orderProduct.Shorttitle;
                dataRow["productSellProperty"] = orderProduct.Productsellproperty;
                dataRow["itemSkuCode"] = orderProduct.Outercode;
                dataRow["nums"] = orderProduct.Nums;
                dataRow["price"] = orderProduct.Price;
                // With a sell property the name shows it in brackets, so "Tea" and "Red" give
                // "Tea(Red)".
                if (string.IsNullOrEmpty(orderProduct.Productsellproperty))
                {
                    dataRow["itemName"] = orderProduct.Productname;
                }
                else
                {
                    dataRow["itemName"] = orderProduct.Productname + "(" + orderProduct.Productsellproperty + ")";
                }
                dataRow["adjustFee"] = orderProduct.Adjustfee;
                dataRow["amount"] = DataConvert.ToDecimal(orderProduct.Totalprice);
                if (IsWebImage(orderProduct.Photo))
                {
                    // A URL that starts with lower-case "https" has each "https" in it replaced by
                    // "http". Other web URLs are used unchanged.
                    if (orderProduct.Photo.StartsWith("https"))
                    {
                        dataRow["Photo"] = orderProduct.Photo.Replace("https", "http");
                    }
                    else
                    {
                        dataRow["Photo"] = orderProduct.Photo;
                    }
                }
                else if (!string.IsNullOrEmpty(orderProduct.Photo))
                {
                    // A non-web value is read as '|'-separated relative paths. Only the first path
                    // is joined to the application directory, and Photo is left unset if that file
                    // does not exist.
                    string[] list = orderProduct.Photo.Split('|');
                    if (list.Length > 0 && !string.IsNullOrEmpty(list[0]))
                    {
                        string path = AppConfig.CurrentDomainDirectory + list[0];
                        if (File.Exists(path))
                        {
                            dataRow["Photo"] = path;
                        }
                    }
                }
                // The copy and memoBox columns are filled per copy in GetGoodsPrintData.
                dataRow["copy"] = "";
                dataRow["memoBox"] = "";
                dataRow["title"] = orderProduct.Shorttitle;
            }
        }

        /// <summary>
        /// 将数据加入到联数中
        /// </summary>
        /// <param name="deliveryPrintData"></param>
        private DataTable GetGoodsPrintData(DataTable deliveryPrintData)
        {
            // PrintCopies comes from user config and defaults to 1. Copy 1 is always built, and
            // each further copy up to 4 appends a full set of rows. With 3 products and
            // PrintCopies 3 the result has 9 rows: three with copy 1, then three with copy 2, then
            // three with copy 3. Values above 4 still give four copies, and 0 or less gives one.
            int printCopies = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));
            // Copy makes a separate table, so the source rows keep empty copy and memoBox values
            // and can be copied again for later copies.
            DataTable newGoodsPrintData = deliveryPrintData.Copy();//  复制实体
            foreach (DataRow dataRow in newGoodsPrintData.Rows)
            {
                dataRow["copy"] = 1;
                dataRow["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
            }
            if (printCopies >= 2)   //  打多联复印
            {
                DataTable newDeliveryPrintData = deliveryPrintData.Copy();
                foreach (DataRow dataRow in newDeliveryPrintData.Rows)
                {
                    dataRow["copy"] = 2;
                    dataRow["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }
                // The table has no primary key, so Merge appends the copy's rows instead of
                // matching them against existing ones.
                newGoodsPrintData.Merge(newDeliveryPrintData);
            }
            if (printCopies >= 3)   //  打多联复印
            {
                DataTable newDeliveryPrintData = deliveryPrintData.Copy();
                foreach (DataRow dataRow in newDeliveryPrintData.Rows)
                {
                    dataRow["copy"] = 3;
                    dataRow["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                }
                newGoodsPrintData.Merge(newDeliveryPrintData);
            }
            if (printCopies >= 4)   //  打多联复印
            {
                DataTable newDeliveryPrintData = deliveryPrintData.Copy();
                foreach (DataRow dataRow in newDeliveryPrintData.Rows)
                {
                    dataRow["copy"] = 4;
                    dataRow["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                }
                newGoodsPrintData.Merge(newDeliveryPrintData);
            }
            return newGoodsPrintData;
        }

        /// <summary>
        /// 模板打印到某一打印机
        /// </summary>
        /// <param name="Report"></param>
        /// <param name="printName">打印机名称</param>
        /// <param name="tempName">模板类型名称</param>
        public void Print(GridppReport Report, string printName, string tempName)
        {
            //  设计报表模版
            string reportFile = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + tempName + ".grf";
            // A missing template writes a log line and returns, so nothing prints and the caller
            // sees no error.
            if (File.Exists(reportFile))                    //  如果模板存在直接加载
            {
                Report.LoadFromFile(reportFile);
            }
            else
            {
                Log.WriteLog("提货单模版不存在");
                return;
            }
            // The paper size, name, orientation, length, width and margins are copied from the
            // template's design values. The numeric values are passed through their text form to
            // the converters.
            Report.Printer.PrinterName = printName;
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
        /// Unlike Print, this sets only the printer name; the paper settings stay as loaded from
        /// the template. ShowDialog blocks until the viewer is closed.
        /// </summary>
        public void PrintView(GridppReport Report, string printName, string tempName)
        {
            //  设计报表模版
            string reportFile = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + tempName + ".grf";
            if (File.Exists(reportFile))                    //  如果模板存在直接加载
            {
                Report.LoadFromFile(reportFile);
            }
            else
            {
                Log.WriteLog("提货单模版不存在");
                return;
            }
            Report.Printer.PrinterName = printName;
            // The viewer is given the fixed name "deliverPrint", not the printName argument.
            View.ReportPrintViewer reportPrintViewer = new View.ReportPrintViewer();
            reportPrintViewer.printName = "deliverPrint";
            reportPrintViewer.AttachReport(Report);
            reportPrintViewer.ShowDialog();
        }
    }
}
