/*
 * Keeps the order-list sort settings in user config under AppConfig and SnOrderPrint. SortColumn
 * holds comma-separated column codes and SortType holds the sort type text. GetSortColumn turns
 * the stored codes into a code-to-name dictionary through the DAO's column lookup, and SaveColumns
 * writes both values back together.
 */
using System;
using System.Collections.Generic;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using Renrafen.ToolBox.Tool;

namespace jalrero.SnOrderPrint.Service
{
    public class BillOrderSortSettingService : IBillOrderSortSettingService
    {
        private IBillOrderSortSettingDao _dao;
        public BillOrderSortSettingService(IBillOrderSortSettingDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 查询所有的排序字段
        /// </summary>
        /// <returns></returns>
        public IList<Bill_column> GetAllColumn()
        {
            return _dao.GetAllColumn();
        }

        public Dictionary<string, string> GetSortColumn()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string sortColumn = ToolServer.ConfigData.GetUserConfig("AppConfig", "SnOrderPrint", "SortColumn", "");
            // A missing or empty setting yields an empty dictionary.
            if (!String.IsNullOrEmpty(sortColumn))
            {
                if (sortColumn.Contains(","))
                {
                    // Leading and trailing commas are trimmed before splitting, so a stored value
                    // of code1,code2, gives the two codes code1 and code2.
                    sortColumn = sortColumn.Trim(',');
                    var sortColumnArr = sortColumn.Split(',');
                    if (sortColumnArr != null && sortColumnArr.Length > 0)
                    {
                        foreach (var item in sortColumnArr)
                        {
                            // Codes the DAO cannot resolve are skipped. A code listed twice makes
                            // Dictionary.Add throw ArgumentException.
                            var bill_column = _dao.GetColumnByColumnCode(item);
                            if (bill_column != null)
                            {
                                dic.Add(bill_column.Columncode, bill_column.Columnname);
                            }
                        }
                    }
                }
                else
                {
                    // A value with no comma is treated as a single code.
                    var bill_column = _dao.GetColumnByColumnCode(sortColumn);
                    if (bill_column != null)
                    {
                        dic.Add(bill_column.Columncode, bill_column.Columnname);
                    }
                }
            }
            return dic;
        }

        public string GetSortType()
        {
            // Returns an empty string when no sort type has been saved.
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "SnOrderPrint", "SortType", "");
        }

        public void SaveColumns(string columns, string sortType)
        {
            // The column list is stored exactly as the caller passes it.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SnOrderPrint", "SortColumn", columns);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SnOrderPrint", "SortType", sortType);
        }
    }
}
