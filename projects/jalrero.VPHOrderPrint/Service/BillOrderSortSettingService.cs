// BillOrderSortSettingService: the service of the order-sort dialog (排序, BillOrderSortSettingPresenter, part 141); no part of this tool holds it,
// written after the Mengtui tool's (part 133). The columns and direction are kept in the user's config where this tool's OrderListDao reads them.
using System.Collections.Generic;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.VPHOrderPrint.Service
{
    public class BillOrderSortSettingService : IBillOrderSortSettingService, IServiceBase
    {
        private readonly IBillOrderSortSettingDao _dao;

        public BillOrderSortSettingService(IBillOrderSortSettingDao dao)
        {
            _dao = dao;
        }

        public IList<Bill_column> GetAllColumn()
        {
            return _dao.GetAllColumn();
        }

        /// <summary>
        /// 保存的排序字段（编码 → 名称），按保存的次序
        /// </summary>
        public Dictionary<string, string> GetSortColumn()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            string columns = ToolServer.ConfigData.GetUserConfig("AppConfig", "VPHOrderPrint", "SortColumn", "");
            foreach (string code in columns.Trim(',').Split(','))
            {
                Bill_column column = string.IsNullOrEmpty(code) ? null : _dao.GetColumnByColumnCode(code);
                if (column != null && !result.ContainsKey(column.Columncode))
                {
                    result.Add(column.Columncode, column.Columnname);
                }
            }
            return result;
        }

        public string GetSortType()
        {
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "VPHOrderPrint", "SortType", "");
        }

        public void SaveColumns(string columns, string sortType)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "VPHOrderPrint", "SortColumn", columns);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "VPHOrderPrint", "SortType", sortType);
        }
    }
}
