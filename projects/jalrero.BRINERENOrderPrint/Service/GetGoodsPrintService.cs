// GetGoodsPrintService: the print of the bill of loading (提货单) for BillOfLoadingPresenter (no part of this tool holds it), after the Kuaishou
// tool's copy of the same name and the GetGoodsPrintBaseService it hands the report to (part 109): a row for each product line (number,
// name with its specification, merchant code, numbers, price, amount, short title), repeated for each copy of the user's setting
// (Logistics/PrintCopies), printed on the template of that name.
using System.Collections.Generic;
using System.Data;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.BRINERENOrderPrint.Service
{
    public class GetGoodsPrintService : IGetGoodsPrintService, IServiceBase
    {
        private static DataTable GetGoodsPrintDt(IList<Bill_orderProduct> products)
        {
            DataTable table = new DataTable { Columns = { "rowNumber", "Photo", "nums", "price", "itemName", "adjustFee", "amount", "copy", "memoBox", "productSellProperty", "itemSkuCode", "shortTitle" } };
            int copies = System.Math.Min(4, System.Math.Max(1, DataConvert.ToInt(ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "PrintCopies", "1"))));
            for (int copy = 1; copy <= copies; copy++)
            {
                int rowNumber = 0;
                foreach (Bill_orderProduct product in products)
                {
                    rowNumber++;
                    table.Rows.Add(rowNumber, product.Photo, product.Nums, product.Price,
                        string.IsNullOrEmpty(product.Productsellproperty) || product.Productsellproperty == product.Productname ? product.Productname : product.Productname + "(" + product.Productsellproperty + ")",
                        product.Adjustfee, product.Totalprice, copy, ToolServer.ConfigData.GetUserConfig("AppConfig", "Logistics", "CopyTitle" + copy, "第" + copy + "联"),
                        product.Productsellproperty, string.IsNullOrEmpty(product.Outercode) ? product.Skuoutercode : product.Outercode, product.Shorttitle);
                }
            }
            return table;
        }

        /// <summary>
        /// 打印预览
        /// </summary>
        public void GetGoodsPrintedView(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            ReportPrint.Print(TempName, txtPrinter, GetGoodsPrintDt(billOrderProductList), true);
        }

        /// <summary>
        /// 直接打印
        /// </summary>
        public void GetGoodsPrinted(IList<Bill_orderProduct> billOrderProductList, string txtPrinter, string TempName)
        {
            ReportPrint.Print(TempName, txtPrinter, GetGoodsPrintDt(billOrderProductList));
        }
    }
}
