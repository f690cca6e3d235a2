// BillOfLoadingService: the bill of loading (打印提货单) of the chosen purchase orders; no part of this tool holds it, written after the Taobao tool's
// BillOfLoadingService and the goods print it hands to (projects/jalrero.OrderPrint/Service/BillOfLoadingService.cs, GetGoodsPrintService.cs,
// GetGoodsPrintBaseService.cs): the orders' products summed by sell property, sku and name (the ids of their orders kept with them), one record a
// product in each copy of the print settings (Logistics/PrintCopies), printed or previewed with the layout Tool/ORDERCOMMON/Report/<template>.grf.
// The Taobao tool sums its Taobao shops' products this way; every purchase order is of a Tmall supplier's shop, so all are summed so.
using System.Collections.Generic;
using System.Data;
using System.IO;
using grproLib;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.IDao;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.CaiGouDan.Service
{
    public class BillOfLoadingService : CommonBaseService, IBillOfLoadingService, IServiceBase
    {
        private readonly IOrdersPrintDao _dao;
        private readonly GridppReport Report = new GridppReport();
        private IList<Bill_orderProduct> ProductList;

        public BillOfLoadingService(IOrdersPrintDao dao)
        {
            _dao = dao;
            RegisterDao(_dao);
            Report.FetchRecord += () => Common.GridReportUtil.FillRecordToReport(Report as IGridppReport, GetGoodsPrintDt(ProductList).DefaultView);
        }

        public IList<Bill_orderProduct> GetBillProdect(IList<Bill_order> selectedOrders)
        {
            Dictionary<string, Bill_orderProduct> dictionary = new Dictionary<string, Bill_orderProduct>();
            foreach (Bill_order order in selectedOrders)
            {
                foreach (Bill_orderProduct product in _dao.GetBillOrderProducts(order.Id))
                {
                    string key = product.Productsellproperty + product.Skuonlinekey + product.Productname;
                    if (dictionary.ContainsKey(key))
                    {
                        dictionary[key].Nums += product.Nums;
                        dictionary[key].Ids += "," + product.Bill_order_id;
                    }
                    else
                    {
                        product.Ids = product.Bill_order_id.ToString();
                        dictionary.Add(key, product);
                    }
                }
            }
            return new List<Bill_orderProduct>(dictionary.Values);
        }

        public void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            ProductList = billOrderProductList;
            if (!LoadReport(TempName))
            {
                return;
            }
            Report.Printer.PrinterName = txtPrinter;
            Report.Printer.PaperSize = DataConvert.ToShort(Report.DesignPaperSize.ToString());
            Report.Printer.PaperName = Report.DesignPaperName;
            Report.Printer.PaperOrientation = Report.DesignPaperOrientation;
            Report.Printer.PaperLength = DataConvert.ToDouble(Report.DesignPaperLength.ToString());
            Report.Printer.PaperWidth = DataConvert.ToDouble(Report.DesignPaperWidth.ToString());
            Report.Print(false);
        }

        public void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            ProductList = billOrderProductList;
            if (!LoadReport(TempName))
            {
                return;
            }
            Report.Printer.PrinterName = txtPrinter;
            ReportPrintViewer view = new ReportPrintViewer { printName = "deliverPrint" };
            view.AttachReport(Report);
            view.ShowDialog();
        }

        private bool LoadReport(string tempName)
        {
            string tempP = AppConfig.CurrentDomainDirectory + @"Tool\ORDERCOMMON\Report\" + tempName + ".grf";
            if (!File.Exists(tempP))
            {
                Log.WriteLog("提货单模版不存在");
                return false;
            }
            Report.LoadFromFile(tempP);
            return true;
        }

        /// <summary>
        /// 提货单数据：每个商品一行，按打印份数（1–4联）重复
        /// </summary>
        private static DataTable GetGoodsPrintDt(IList<Bill_orderProduct> products)
        {
            DataTable dt = new DataTable { Columns = { "rowNumber", "Photo", "nums", "price", "itemName", "adjustFee", "amount", "copy", "memoBox", "productSellProperty", "itemSkuCode", "shortTitle" } };
            int copies = DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"));
            string[] titles = { "第①联", "第②联", "第③联", "第④联" };
            for (int copy = 1; copy <= 4 && (copy == 1 || copy <= copies); copy++)
            {
                int i = 0;
                foreach (Bill_orderProduct product in products)
                {
                    DataRow dr = dt.Rows.Add();
                    dr["rowNumber"] = ++i;
                    dr["productSellProperty"] = product.Productsellproperty;
                    dr["itemSkuCode"] = string.IsNullOrEmpty(product.Skuoutercode) ? product.Outercode : product.Skuoutercode;
                    dr["nums"] = product.Nums;
                    dr["price"] = product.Price;
                    dr["itemName"] = string.IsNullOrEmpty(product.Productsellproperty) ? product.Productname : product.Productname + "(" + product.Productsellproperty + ")";
                    dr["adjustFee"] = product.Adjustfee;
                    dr["amount"] = product.Totalprice;
                    dr["Photo"] = product.Photo;
                    dr["copy"] = copy;
                    dr["memoBox"] = ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle" + copy, titles[copy - 1]);
                    dr["shortTitle"] = product.Shorttitle;
                }
            }
            return dt;
        }
    }
}
