// ColumnShowsSetService: the list columns of this tool (bill_column), whose widths OrderListPresenter saves; no part of this tool holds it, written after the Taobao tool's (part 136).
using jalrero.CaiGouDan.Common;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.CaiGouDan.Service
{
    public class ColumnShowsSetService : IColumnShowsSetService, IServiceBase
    {
        public void UpdateBillColumn(Bill_column column)
        {
            new Renrafen.DataUtil.Session(DbTypeEnum.SQLSERVER, CommonData.ConnString).UpdateByKey(column);
        }
    }
}
