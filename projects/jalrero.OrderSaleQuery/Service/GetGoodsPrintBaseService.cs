/*
 * Builds the goods-line data for a Grid++ (grproLib) report, and prints or previews that report.
 * ReportFetchRecord turns the Bill_orderProduct list into a string-column DataTable with one row
 * per product. It then repeats those rows once per copy, up to four, as set by the "PrintCopies"
 * user setting, and hands the table's default view to GridReportUtil.FillRecordToReport. Print and
 * PrintView first load a .grf template by name from the application directory, and give up with a
 * log entry if the file is missing. Print copies the template's design paper and margins onto the
 * printer and prints. PrintView only sets the printer name and opens a ReportPrintViewer.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.DbEntity;
using grproLib;
using System.Data;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.OrderSaleQuery.Service
{
    public class GetGoodsPrintBaseService : CommonBaseService, IGetGoodsPrintBaseService
    {

        #region IGetGoodsPrintBaseService 成员

        public void ReportFetchRecord(GridppReport Report, IList<Bill_orderProduct> billOrderProductList)
        {
            DataTable toHandlePriceData = GetGoodsPrintDt(billOrderProductList);
            Common.GridReportUtil.FillRecordToReport(Report, toHandlePriceData.DefaultView);
        }

        #endregion

        private DataTable GetGoodsPrintDt(IList<Bill_orderProduct> billOrderProductList)
        {
            DataTable goodsPrintDataDt = GetGoodsPrintDatatable();
            // With an empty list the table keeps its columns but has no rows, and the copy step
            // still runs on zero rows.
            if (billOrderProductList.Count > 0)
                AssDeliveryDataRow(goodsPrintDataDt, billOrderProductList);
            return GetGoodsPrintData(goodsPrintDataDt);
        }

        /// <summary>
        /// Columns added by name alone are of type string, so numbers such as nums, price and
        /// amount are stored as their text form.
        /// </summary>
        private DataTable GetGoodsPrintDatatable()
        {
            DataTable goodsPrintDataDt = new DataTable();
            goodsPrintDataDt.Columns.Add("rowNumber");
            goodsPrintDataDt.Columns.Add("Photo");
            goodsPrintDataDt.Columns.Add("nums");
            goodsPrintDataDt.Columns.Add("price");
            goodsPrintDataDt.Columns.Add("itemName");
            goodsPrintDataDt.Columns.Add("adjustFee");
            goodsPrintDataDt.Columns.Add("amount");
            goodsPrintDataDt.Columns.Add("copy");
            goodsPrintDataDt.Columns.Add("memoBox");
            goodsPrintDataDt.Columns.Add("productSellProperty");
            goodsPrintDataDt.Columns.Add("itemSkuCode");
            return goodsPrintDataDt;
        }

        private bool IsWebImage(string url)
        {
            if (string.IsNullOrEmpty(url))
                return false;
            if (url.ToLower().IndexOf("http://") >= 0 || url.ToLower().IndexOf("ftp://") >= 0 || url.ToLower().IndexOf("https://") >= 0)
            {
                return true;
            }
            return false;
        }

        private void AssDeliveryDataRow(DataTable deliveryPrintDataDt, IList<Bill_orderProduct> orderEntites)
        {
            // Row numbers start at 1 and follow the order of the input list. The copies made later
            // keep the same numbers.
            int rowNumber = 0;
            foreach (Bill_orderProduct orderEntity in orderEntites)
            {
                rowNumber++;
                DataRow orderInfoRow = deliveryPrintDataDt.Rows.Add();
                orderInfoRow["rowNumber"] = rowNumber;
                orderInfoRow["productSellProperty"] = orderEntity.Productsellproperty;
                // When the SKU outer code is null or empty, the product's outer code is used
                // instead.
                if (string.IsNullOrEmpty(orderEntity.Skuoutercode))
                {
                    orderInfoRow["itemSkuCode"] = orderEntity.Outercode;
                }
                else
                {
                    orderInfoRow["itemSkuCode"] = orderEntity.Skuoutercode;
                }
                orderInfoRow["nums"] = orderEntity.Nums;
                orderInfoRow["price"] = orderEntity.Price;
                if (string.IsNullOrEmpty(orderEntity.Productsellproperty))
                {
                    orderInfoRow["itemName"] = orderEntity.Productname;
                }
                else
                {
                    // For example, name "Tee" with sell property "Red;L" becomes "Tee(Red;L)".
                    orderInfoRow["itemName"] = orderEntity.Productname + "(" + orderEntity.Productsellproperty + ")";
                }
                orderInfoRow["adjustFee"] = orderEntity.Adjustfee;
                orderInfoRow["amount"] = Renrafen.CommonUtil.DataConvert.ToDecimal(orderEntity.Totalprice);
                // A web URL is stored as it is. Any other non-empty Photo value is read as
                // '|'-separated relative paths, and only the first path is used. It is used only
                // if that file exists under the application directory; otherwise Photo stays
                // DBNull.
                if (IsWebImage(orderEntity.Photo))
                {
                    orderInfoRow["Photo"] = orderEntity.Photo;
                }
                else if (!string.IsNullOrEmpty(orderEntity.Photo))
                {
                    string[] ImgUrlArray = orderEntity.Photo.Split('|');
                    // A value that starts with '|' gives an empty first entry, and no photo is
                    // set.
                    if (ImgUrlArray.Length > 0 && !string.IsNullOrEmpty(ImgUrlArray[0]))
                    {
                        string strImgUrl = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + ImgUrlArray[0];
                        if (System.IO.File.Exists(strImgUrl))
                        {
                            orderInfoRow["Photo"] = strImgUrl;
                        }
                    }
                }

                // These placeholders are overwritten with the copy number and copy title in
                // GetGoodsPrintData.
                orderInfoRow["copy"] = "";
                orderInfoRow["memoBox"] = "";
            }
        }

        private DataTable GetGoodsPrintData(DataTable deliveryPrintData)
        {
            // A PrintCopies value of 1 or below, including 0 or a negative number, still yields
            // one copy. Values above 4 give four copies.
            int PrintCopies = Renrafen.CommonUtil.DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));
            // Copy() keeps the original table untouched, so each later copy starts from rows with
            // no copy number set.
            DataTable goodsPrintData = deliveryPrintData.Copy();
            foreach (DataRow deliveryPrintDR in goodsPrintData.Rows)
            {
                deliveryPrintDR["copy"] = 1;
                deliveryPrintDR["memoBox"] = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle1", "第①联");
            }
            if (PrintCopies >= 2)
            {
                DataTable deliveryPrintData2 = deliveryPrintData.Copy();
                foreach (DataRow deliveryPrintDR in deliveryPrintData2.Rows)
                {
                    deliveryPrintDR["copy"] = 2;
                    deliveryPrintDR["memoBox"] = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle2", "第②联");
                }
                // The tables have no primary key, so Merge appends the rows. For example, 3
                // products with PrintCopies = 2 give 6 rows: three with copy 1 followed by three
                // with copy 2.
                goodsPrintData.Merge(deliveryPrintData2);
            }
            if (PrintCopies >= 3)
            {
                DataTable deliveryPrintData3 = deliveryPrintData.Copy();
                foreach (DataRow deliveryPrintDR in deliveryPrintData3.Rows)
                {
                    deliveryPrintDR["copy"] = 3;
                    deliveryPrintDR["memoBox"] = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle3", "第③联");
                }
                goodsPrintData.Merge(deliveryPrintData3);
            }
            if (PrintCopies >= 4)
            {
                DataTable deliveryPrintData4 = deliveryPrintData.Copy();
                foreach (DataRow deliveryPrintDR in deliveryPrintData4.Rows)
                {
                    deliveryPrintDR["copy"] = 4;
                    deliveryPrintDR["memoBox"] = ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle4", "第④联");
                }
                goodsPrintData.Merge(deliveryPrintData4);
            }
            return goodsPrintData;
        }

        public void Print(grproLib.GridppReport Report, string printName, string tempName)
        {
            #region 加载模板
            // The template path is the application directory plus "Tool\ORDERCOMMON\Report\",
            // tempName and ".grf".
            string fileName = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";

            if (System.IO.File.Exists(fileName))
            {
                Report.LoadFromFile(fileName);
            }
            else
            {
                // A missing template is only logged. The method returns without printing and
                // without raising an error to the caller.
                Renrafen.CommonUtil.Log.WriteLog("提货单模版不存在");
                return;
            }
            #endregion
            
            #region 设置模板属性
            Report.Printer.PrinterName = printName;
            // The printer takes the paper size, name, orientation, dimensions and margins from the
            // template's design values, each converted through its string form.
            Report.Printer.PaperSize = Renrafen.CommonUtil.DataConvert.ToShort(Report.DesignPaperSize.ToString());
            Report.Printer.PaperName = Report.DesignPaperName;
            Report.Printer.PaperOrientation = Report.DesignPaperOrientation;
            Report.Printer.PaperLength = Renrafen.CommonUtil.DataConvert.ToDouble(Report.DesignPaperLength.ToString());
            Report.Printer.PaperWidth = Renrafen.CommonUtil.DataConvert.ToDouble(Report.DesignPaperWidth.ToString());
            Report.Printer.RightMargin = Renrafen.CommonUtil.DataConvert.ToDouble(Report.DesignRightMargin.ToString());
            Report.Printer.TopMargin = Renrafen.CommonUtil.DataConvert.ToDouble(Report.DesignTopMargin.ToString());
            Report.Printer.LeftMargin = Renrafen.CommonUtil.DataConvert.ToDouble(Report.DesignLeftMargin.ToString());
            Report.Printer.BottomMargin = Renrafen.CommonUtil.DataConvert.ToDouble(Report.DesignBottomMargin.ToString());
            #endregion
            Report.Print(false);
        }

        public void PrintView(grproLib.GridppReport Report, string printName, string tempName)
        {
            #region 加载模板
            string fileName = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\Report\\" + tempName + ".grf";

            if (System.IO.File.Exists(fileName))
            {
                Report.LoadFromFile(fileName);
            }
            else
            {
                Renrafen.CommonUtil.Log.WriteLog("提货单模版不存在");
                return;
            }
            #endregion
            #region 设置模板属性
            Report.Printer.PrinterName = printName;
            #endregion
            View.ReportPrintViewer viewer = new View.ReportPrintViewer();
            // The viewer's printName is always "deliverPrint", whatever printer name was passed
            // in.
            viewer.printName = "deliverPrint";
            viewer.AttachReport(Report);
            viewer.ShowDialog();
        }
    }
}
