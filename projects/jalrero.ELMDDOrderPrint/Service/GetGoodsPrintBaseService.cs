/*
 * Builds the rows for the pick-list (提货单) report from order products and prints or previews that
 * report from a .grf template. ReportFetchRecord is the data step: it turns the products into a
 * DataTable, repeats the rows once for each configured copy, and fills the report with them. Print
 * and PrintView load the template by name, point it at a printer, and then print directly or open
 * a modal preview.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.ELMDDOrderPrint.Common;
using jalrero.ELMDDOrderPrint.IService;
using jalrero.ELMDDOrderPrint.View;
using grproLib;
using System.Data;
using Renrafen.CommonUtil;
using jalrero.ELMDDOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using System.IO;

namespace jalrero.ELMDDOrderPrint.Service
{
    public class GetGoodsPrintBaseService : CommonBaseService, IGetGoodsPrintBaseService
    {
        /// <summary>
        /// Hands the report one row per product per copy, in copy order, through the table's
        /// default view.
        /// </summary>
        public void ReportFetchRecord(GridppReport Report, IList<Bill_orderProduct> billOrderProductList)
        {
            DataTable goodsPrintDt = GetGoodsPrintDt(billOrderProductList);
            //取报表记录集
            GridReportUtil.FillRecordToReport(Report, goodsPrintDt.DefaultView);
        }

        /// <summary>
        /// 获取提货单打印数据
        /// </summary>
        /// <param name="billOrderProductList">订单商品</param>
        /// <returns></returns>
        private DataTable GetGoodsPrintDt(IList<Bill_orderProduct> billOrderProductList)
        {
            //开始取数据
            DataTable deliveryPrintData = GetGoodsPrintDatatable();
            // An empty product list still produces a table with all columns and no rows, so the
            // report receives zero records.
            if (billOrderProductList.Count > 0)
            {
                //填充订单详情
                AssDeliveryDataRow(deliveryPrintData, billOrderProductList);
            }
            return GetGoodsPrintData(deliveryPrintData);
        }
         
        //用于保存要打印的数据
        private DataTable GetGoodsPrintDatatable()
        {
            // The later steps write to these column names by string, so renaming a column here
            // means changing every place that assigns it.
            DataTable deliveryPrintDataDt = new DataTable
                {
            Columns = { "rowNumber",                    
                        "Photo",
                        "nums", 
                        "price", 
                        "itemName", 
                        "adjustFee", 
                        "amount",
                        "copy",
                        "memoBox",                      
                        "productSellProperty",
                        "itemSkuCode","shortTitle"}
            };

            return deliveryPrintDataDt;
        }

        private bool IsWebImage(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                url = url.ToLower();
                if (url.IndexOf("http://") >= 0 || url.IndexOf("ftp://") >= 0 || url.IndexOf("https://") >= 0)
                {
                    //判断是网络图片
                    return true;
                }
            }
            return false;
        }

        private void AssDeliveryDataRow(DataTable deliveryPrintDataDt, IList<Bill_orderProduct> orderEntites)
        {

            // The row number is 1-based and follows the order of the input list.
            int i = 0;
            foreach (Bill_orderProduct orderEntity in orderEntites)
            {
                i++;
                DataRow newRow = deliveryPrintDataDt.Rows.Add();
                newRow["rowNumber"] = i;//序号

                newRow["productSellProperty"] = orderEntity.Productsellproperty;
                // The product's outer code wins, and the SKU outer code is used only when the
                // outer code is null or empty.
                if (!string.IsNullOrEmpty(orderEntity.Outercode))//货品编码
                {
                    newRow["itemSkuCode"] = orderEntity.Outercode;
                }
                else
                {
                    newRow["itemSkuCode"] = orderEntity.Skuoutercode;
                }
                newRow["nums"] = orderEntity.Nums;
                newRow["price"] = orderEntity.Price;
                // When there is a sale property, it is appended in parentheses, so "Tea" with
                // "500g" prints as "Tea(500g)".
                if (string.IsNullOrEmpty(orderEntity.Productsellproperty))//货品名称
                    newRow["itemName"] = orderEntity.Productname;
                else
                    newRow["itemName"] = orderEntity.Productname + "(" + orderEntity.Productsellproperty + ")";
                newRow["adjustFee"] = orderEntity.Adjustfee;
                newRow["amount"] = DataConvert.ToDecimal(orderEntity.Totalprice);
                if (IsWebImage(orderEntity.Photo))//货品图片 网上图片的情况
                {
                    string photoPath = orderEntity.Photo;
                    if (photoPath.Contains("https"))//RichReport没有找到https开头的图片 全部换成http
                    {
                        photoPath = photoPath.Replace("https", "http");
                    }
                    newRow["Photo"] = photoPath;
                }
                else
                {
                    // For a local image, only the first entry of a '|' separated list is used,
                    // resolved against the application directory; if that file does not exist,
                    // Photo stays unset.
                    string[] photoArray = (orderEntity.Photo ?? string.Empty).Split('|');
                    if (photoArray.Length > 0)
                    {
                        string photoPath = photoArray[0];
                        if (!string.IsNullOrEmpty(photoPath))
                        {
                            photoPath = AppConfig.CurrentDomainDirectory + photoPath;

                            if (File.Exists(photoPath))
                            {
                                newRow["Photo"] = photoPath;
                            }
                        }
                    }
                }

                // These are left blank here and filled in for each copy by GetGoodsPrintData.
                newRow["copy"] = "";
                newRow["memoBox"] = "";
                newRow["shortTitle"] = orderEntity.Shorttitle;//简称          
            }
        }

        /// <summary>
        /// PrintCopies comes from user config and defaults to 1. Each copy repeats every row with
        /// its copy number and its configured title, so 3 products with PrintCopies 2 give 6 rows.
        /// Values of 0 or less still give one copy, and values above 4 stop at four.
        /// </summary>
        private DataTable GetGoodsPrintData(DataTable deliveryPrintData)
        {
            //打印联数处理
            int printCopies = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));           //打印份数

            // Copies are taken so that each copy's rows get their own copy and memoBox values
            // while the source table stays unchanged.
            DataTable printData = deliveryPrintData.Copy();

            foreach (DataRow printRow in printData.Rows)//如果是第一联则把值放入
            {
                printRow["copy"] = 1;
                printRow["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
            }

            if (printCopies >= 2)
            {
                DataTable dt2 = deliveryPrintData.Copy();
                foreach (DataRow drow in dt2.Rows)//如果是第二联则把值放入
                {
                    drow["copy"] = 2;
                    drow["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }
                // The tables have no primary key, so Merge appends the rows of the second copy
                // after those of the first.
                printData.Merge(dt2);
            }

            if (printCopies >= 3)
            {
                DataTable dt3 = deliveryPrintData.Copy();
                foreach (DataRow drow in dt3.Rows)//如果是第三联则把值放入
                {
                    drow["copy"] = 3;
                    drow["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                }
                printData.Merge(dt3);
            }

            if (printCopies >= 4)
            {
                DataTable dt3 = deliveryPrintData.Copy();
                foreach (DataRow drow in dt3.Rows)//如果是第四联则把值放入
                {
                    drow["copy"] = 4;
                    drow["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                }
                printData.Merge(dt3);
            }
            return printData;
        }

        /// <summary>
        /// Loads Tool\ORDERCOMMON\Report\&lt;tempName&gt;.grf from the application directory; if
        /// that file is missing, it logs the problem and returns without printing.
        /// </summary>
        public void Print(GridppReport Report, string printName, string tempName)
        {
            string file = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (File.Exists(file))
            {
                Report.LoadFromFile(file);
            }
            else
            {
                Log.WriteLog("提货单模版不存在");
                return;
            }
            Report.Printer.PrinterName = printName;
            // Paper size, orientation, dimensions and margins are copied from the template's
            // design values so that the printed output matches the layout.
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
        /// Unlike Print, this sets only the printer name and leaves paper settings at their
        /// defaults; ShowDialog blocks until the preview window is closed.
        /// </summary>
        public void PrintView(GridppReport Report, string printName, string tempName)
        {

            string file = AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";
            if (File.Exists(file))
            {
                Report.LoadFromFile(file);
            }
            else
            {
                Log.WriteLog("提货单模版不存在");
                return;
            }
            Report.Printer.PrinterName = printName;
            ReportPrintViewer viewer = new ReportPrintViewer();
            // The viewer's printName is fixed to "deliverPrint" whatever printer name is passed
            // in.
            viewer.printName = "deliverPrint";

            viewer.AttachReport(Report);//将报表附加到视图中
            viewer.ShowDialog();
        }
    }
}
