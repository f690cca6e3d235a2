// BillOrderSortSettingService: the order-sort columns and direction of 排序, kept in the user settings (section YZOrderPrint); no part of this tool holds it; this tool's copy of the Kuaishou tool's (projects/jalrero.KSOrderPrint/Service/BillOrderSortSettingService.cs).
using System;
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.YZOrderPrint.Service
{
    /// <summary>
    /// Stores sort columns and sort direction in user config, and resolves column codes through the
    /// DAO.
    /// </summary>
    public class BillOrderSortSettingService : IBillOrderSortSettingService, IServiceBase
    {
        private IBillOrderSortSettingDao _dao;

        public BillOrderSortSettingService(IBillOrderSortSettingDao dao)
        {
            _dao = dao;
        }
        public IList<Bill_column> GetAllColumn()
        {
            return _dao.GetAllColumn();
        }

        /// <summary>
        /// Returns code to name for the saved sort columns, in saved order. Codes with no column
        /// are skipped, and an empty setting gives an empty dictionary.
        /// </summary>
        public Dictionary<string, string> GetSortColumn()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            string columns = ToolServer.ConfigData.GetUserConfig("AppConfig", "YZOrderPrint", "SortColumn", "");
            if (!String.IsNullOrEmpty(columns))
            {
                if (columns.Contains(","))
                {
                    // Leading and trailing commas are trimmed, so "a,b," gives two codes. An empty
                    // piece such as in "a,,b" is still looked up.
                    string[] cols = columns.Trim(',').Split(',');
                    if (cols != null && cols.Length != 0)
                    {
                        foreach (string column in cols)
                        {
                            Bill_column col = _dao.GetColumnByColumnCode(column);
                            if (col != null)
                            {
                                // Add throws if a code is saved twice.
                                dic.Add(col.Columncode, col.Columnname);
                            }
                        }
                    }
                }
                else
                {
                    // With no comma, the whole value is one column code.
                    Bill_column col = _dao.GetColumnByColumnCode(columns);
                    if (col != null)
                    {
                        dic.Add(col.Columncode, col.Columnname);
                    }
                }
            }

            return dic;
        }

        public string GetSortType()
        {
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "YZOrderPrint", "SortType", "");
        }

        /// <summary>
        /// The columns are stored as given; GetSortColumn expects codes separated by commas.
        /// </summary>
        public void SaveColumns(string columns, string sortType)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "YZOrderPrint", "SortColumn", columns);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "YZOrderPrint", "SortType", sortType);
        }
    }
}
