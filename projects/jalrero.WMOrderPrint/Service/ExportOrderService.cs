// ExportOrderService: the tool's export service over its ExportOrderDao (part 087); no part of this tool holds it, written after the
// Kuaishou tool's (part 109).
using System.Collections.Generic;
using System.Data;
using jalrero.WMOrderPrint.DbEntity;
using jalrero.WMOrderPrint.IDao;
using jalrero.WMOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.WMOrderPrint.Service
{
    public class ExportOrderService : CommonBaseService, IExportOrderService, IServiceBase
    {
        private IExportOrderDao _dao;

        public ExportOrderService(IExportOrderDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 获取所有的导出字段（按导出顺序）
        /// </summary>
        public IList<Bill_exportField> GetAllExportField()
        {
            return _dao.GetAllExportField();
        }

        /// <summary>
        /// 保存导出字段：隐藏的和选中的（按选中的顺序）
        /// </summary>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _dao.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        /// <summary>
        /// 导出订单的数据表（每个商品一行；没有订单或字段时为null）
        /// </summary>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            return _dao.GetExportOrderTable(orderIdList);
        }
    }
}
