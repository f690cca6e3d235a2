/*
 * Prints or previews delivery notes for groups of orders keyed by tracking number, using a Grid++
 * report object. Each public method first stores the dictionary in a field, then asks
 * IPrintDeleverBaseService to print or preview. The record-fetch handler hands that stored
 * dictionary back to the same service to fill the report. The field is shared state: it must be
 * set before printing starts, and each later call replaces it.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.Tool;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.IDao;
using grproLib;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.YZOrderPrint.DbEntity.Common;

namespace jalrero.YZOrderPrint.Service
{
    /// <summary>
    /// 批量打印订单服务实现类
    /// </summary>
    public partial class OrdersPrintDeliveryService : CommonBaseService, IOrdersPrintDeliveryService, IServiceBase
    {
        #region 变量

        /// <summary>
        /// Grid++报表
        /// </summary>
        protected GridppReport Report;//实例gridpp报表

        /// <summary>
        /// 字典，key为物流编码，Value为该物流单所包含的订单集合
        /// </summary>
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;

        /// <summary>
        /// 订单打印的数据层
        /// </summary>
        private IOrdersPrintDao _ordersPrintDao;

        /// <summary>
        /// 发货单service
        /// </summary>
        private IPrintDeleverBaseService _printDeleverBaseService;

        #endregion

        #region 构造函数

        public OrdersPrintDeliveryService()
        {
        }

        #endregion        

        #region 事件

        /// <summary>
        /// 报表FetchRecord的事件
        /// </summary>
        private void Report_FetchRecord()
        {
            // Reads the dictionary saved by the most recent DeliveryPrinted or DeliveryPrintedView
            // call, so records come from whichever batch was set last.
            _printDeleverBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList);
        }

        #endregion        

        #region 方法

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">key为物流编码，Value为该物流单所包含的订单集合</param>
        /// <param name="txtPrinter">选择的打印机</param>
        /// <param name="tempName">模板名称</param>
        public void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string tempName)
        {
            // Stored before printing because filling records reads this field, not a parameter.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.Print(Report, txtPrinter, tempName); //打印发货单
        }

        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">key为物流编码，Value为该物流单所包含的订单集合</param>
        /// <param name="txtPrinter">选择的打印机</param>
        /// <param name="TempName">模板名称</param>
        public void DeliveryPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string TempName)
        {
            // Same order as DeliveryPrinted: store the batch first, then preview it.
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.PrintView(Report, txtPrinter, TempName);
        }
        #endregion
    }
}
