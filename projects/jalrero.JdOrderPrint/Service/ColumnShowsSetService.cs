// ColumnShowsSetService: this tool's grid column settings (table bill_column), which no part of this tool holds; as the Taobao tool's
// ColumnShowsSetService/ColumnShowsSetDao (parts 136, 174), the member OrderListPresenter calls.
using jalrero.JdOrderPrint.Dao;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.JdOrderPrint.Service
{
    public class ColumnShowsSetService : CommonBaseDao, IColumnShowsSetService, IServiceBase
    {
        /// <summary>
        /// 更新列表头栏目信息（按栏目名称）
        /// </summary>
        public void UpdateBillColumn(Bill_column column)
        {
            if (column == null)
            {
                return;
            }
            Session.UpdateByWhere<Bill_column>(column, "columnname={0}", column.Columnname);
        }
    }
}
