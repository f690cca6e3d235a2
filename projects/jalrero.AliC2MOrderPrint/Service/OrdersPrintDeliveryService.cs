/*
 * Prints delivery base sheets in batches. The print-number-to-orders map is stored in a field, and
 * printing is delegated to the injected base service; Report_FetchRecord hands that stored map
 * over when records are fetched. The map must therefore be set before Print or PrintView runs.
 */
using System;
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using grproLib;
using CommonBase = Renrafen.ToolBox.Common;
using System.Windows.Forms;
using Renrafen.ApiClient;
using Renrafen.CommonUtil;
using Ixvonex.Api.Domain;
using Ixvonex.Api.Request;
using Renrafen.ToolBox.Tool;
using System.Xml.Serialization;
using jalrero.Tool;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo;
using jalrero.AliC2MOrderPrint.Common;
using Renrafen.ToolBox.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity.Enum;
using jalrero.AliC2MOrderPrint.IService;

namespace jalrero.AliC2MOrderPrint.Service
{
    public partial class OrdersPrintDeliveryService : CommonBaseService,IOrdersPrintDeliveryService
    {
        protected GridppReport Report;
        /// <summary>
        /// Holds the batches from the last print call. The fetch step reads it, so each print call
        /// replaces it first.
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;
        private IOrdersPrintDao _ordersPrintDao;
        private IPrintDeleverBaseService _printDeleverBaseService;
        private void Report_FetchRecord()
        {
            _printDeleverBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList);
        }

        #region 批量发货底单打印

        /// <summary>
        /// 打印订单批量发货底单
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">打印批次与订单列表</param>
        /// <param name="txtPrinter">打印机</param>
        /// <param name="tempName">模板名</param>
        public void DeliveryPrinted(Dictionary<string,IList<Bill_order>> dicPrintNoAndOrderList, String txtPrinter, String tempName)
        {
            // Set before printing because the fetch step reads this field rather than a parameter.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.Print(Report, txtPrinter, tempName);
        }

        public void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, String txtPrinter, string TempName)
        {
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.PrintView(Report, txtPrinter, TempName);
        }

        #endregion
    }
}
