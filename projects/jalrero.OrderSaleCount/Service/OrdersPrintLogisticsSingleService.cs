/*
 * Prints or previews logistics labels for groups of orders keyed by print number, using either a
 * CaiNiao template or a custom template. Both public print methods take the printer name from the
 * first order of the first enumerated group and store the order dictionary and ship template in
 * fields. They then hand off: the CaiNiao service receives the dictionary directly, while the
 * custom path receives the shared Report object and the template. Report_FetchRecord later passes
 * those stored fields to the custom print service, so they must be set before the report asks for
 * records. The remaining methods are lookups passed on to ToolServer and the print DAO.
 */
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.DbEntity;
using System.Drawing;

using grproLib;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

using Renrafen.ToolBox.Tool;
using jalrero.OrderSaleCount.IService;
using jalrero.DbEntity;

using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.Common;
namespace jalrero.OrderSaleCount.Service
{
    /// <summary>
    /// 打印物流单
    /// </summary>
    public partial class OrdersPrintLogisticsSingleService : IOrdersPrintLogisticsSingleService
    {
        /// <summary>
        /// 报表对象
        /// </summary>
        protected GridppReport Report;

        /// <summary>
        /// Set by each print or preview call and read by Report_FetchRecord; each later call
        /// replaces it.
        /// </summary>
        Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList;
        IOrdersPrintDao _ordersPrintDao;
        Sys_shipTemplate _shipTemp;
        IPrintLogisticsBaseService _printLogisticsBaseService;//自定义模版打印
        ICaiNiaoPrintSetService _caiNiaoPrintSetService;//菜鸟模版打印
        /// <summary>
        /// 对用户指定的ParameterField的数据加载进行控制
        /// </summary>
        private void Report_FetchRecord()
        {
            // Works on the dictionary and template stored by the latest LogisticsPrinted or
            // LogisticsPrintedView call, not on anything passed in here.
            _printLogisticsBaseService.ReportFetchRecord(Report, dicPrintNoAndOrderList, _shipTemp);
        }

        /// <summary>
        /// 打印物流单
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">一个打印单号对应相关所有订单列表得字典合计</param>
        /// <param name="shipTemp">物流模板对象</param>
        /// <param name="isCaiNiaoPrint">是否菜鸟模版打印</param>
        public void LogisticsPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint)
        {

            string prtName = string.Empty;
            // Only the first enumerated group is read, and the loop breaks at once; the printer of
            // that group's first order is used for the whole batch. An empty dictionary leaves the
            // name empty, and the first group's order list must not be empty for the [0] index to
            // succeed.
            foreach (string key in dicPrintNoAndOrderList.Keys)
            {
                prtName = dicPrintNoAndOrderList[key][0].Logisticsprinter;
                break;
            }
            // Stored before printing because the custom path's record fetching reads these fields,
            // not the method arguments.
            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;
            if (isCaiNiaoPrint)
            {
                // The two methods differ only in this flag, true here and false in
                // LogisticsPrintedView, and in calling Print instead of PrintView.
                _caiNiaoPrintSetService.CaiNiaoPrint(dicPrintNoAndOrderList, true, prtName);
            }
            else
            {
                _printLogisticsBaseService.Print(Report, prtName, shipTemp);
            }
        }

        /// <summary>
        /// 打印预览物流单
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">一个打印单号对应相关所有订单列表得字典合计</param>
        /// <param name="shipTemp">物流模板对象</param>
        /// <param name="isCaiNiaoPrint">是否菜鸟模版打印</param>
        public void LogisticsPrintedView(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint)
        {

            // Chooses the printer the same way as LogisticsPrinted.
            string prtName = string.Empty;
            foreach (string key in dicPrintNoAndOrderList.Keys)
            {
                prtName = dicPrintNoAndOrderList[key][0].Logisticsprinter;
                break;
            }
            this.dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _shipTemp = shipTemp;
            if (isCaiNiaoPrint)
            {
                _caiNiaoPrintSetService.CaiNiaoPrint(dicPrintNoAndOrderList, false, prtName);
            }
            else
            {
                _printLogisticsBaseService.PrintView(Report, prtName, shipTemp);
            }
        }

        /// <summary>
        /// 通过店铺Id获取店铺信息
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns>店铺对象</returns>
        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 通过系统ID获取系统图片
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <returns>图片</returns>
        public Image GetSysImg(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }


        /// <summary>
        /// 通过发货地址Id获取发货地址对象
        /// </summary>
        /// <param name="id">发货地址Id</param>
        /// <returns>发货地址对象</returns>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _ordersPrintDao.GetDeliveryAddress(id);
        }
    }
}
