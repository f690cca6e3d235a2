// GetGoodsPrintService.cs: this tool's copy of the Kuaishou tool's file of the same name (part 109), for the Beibei tool (no part of this tool holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.BBOrderPrint.Common;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IDao;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.BBOrderPrint.Service
{
    /// <summary>
    ///     打印提货单
    /// </summary>
    public class GetGoodsPrintService : CommonBaseService, IGetGoodsPrintService
    {
        /// <summary>
        ///     获取报表对象
        /// </summary>
        protected grproLib.GridppReport Report;
        /// <summary>
        /// 订单商品列表
        /// </summary>
        private IList<Bill_orderProduct> ProductList;
        /// <summary>
        /// Never assigned here; it must be supplied before either print method is called.
        /// </summary>
        private IGetGoodsPrintBaseService _getGoodsPrintBaseService;

        /// <summary>
        ///     获取商品明细
        /// </summary>
        private void Report_FetchRecord()
        {
            // Feeds the current ProductList to the report, so ProductList must be set before
            // printing starts.
            _getGoodsPrintBaseService.ReportFetchRecord(Report, ProductList);
        }

    }
}
