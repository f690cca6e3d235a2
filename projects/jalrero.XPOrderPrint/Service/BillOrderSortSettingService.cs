/*
 * Stores and reads the sort settings for the order list in the user config, under the
 * AppConfig/XPOrderPrint section. SortColumn holds one column code or several comma-separated
 * codes, and SortType holds the sort direction text. GetSortColumn resolves each stored code to
 * its column through the DAO and returns code-to-name pairs. Codes with no matching column are
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.XPOrderPrint.IDao;
using jalrero.XPOrderPrint.IService;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using jalrero.XPOrderPrint.DbEntity;

namespace jalrero.XPOrderPrint.Service
{
    public class BillOrderSortSettingService : IBillOrderSortSettingService
    {
        /// <summary>
        /// Used to list columns and to look up a column by its code.
        /// </summary>
        private IBillOrderSortSettingDao _dao;

        public BillOrderSortSettingService(IBillOrderSortSettingDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 获取所有的列信息
        /// </summary>
        /// <returns></returns>
        public IList<Bill_column> GetAllColumn()
        {
            return _dao.GetAllColumn();
        }

        /// <summary>
        /// 获取当前排序列类型
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetSortColumn()
        {
            // Keys are column codes and values are display names, added in the order the codes are
            // stored.
            Dictionary<string, string> result = new Dictionary<string, string>();
            // The empty default means no sort column is saved, and an empty dictionary is
            // returned.
            string columnCode = ConfigData.GetUserConfig("AppConfig", "XPOrderPrint", "SortColumn", "");
            if (!string.IsNullOrEmpty(columnCode))
            {
                if (columnCode.Contains(","))
                {
                    // The outer commas are trimmed before splitting, so "c1,c2," becomes
                    // ["c1","c2"]. An empty segment such as in "c1,,c2" still goes to the DAO as
                    // "".
                    string[] sorts = columnCode.Trim(',').Split(',');
                    if (sorts != null && sorts.Length > 0)
                    {
                        foreach (string s in sorts)
                        {
                            Bill_column column = _dao.GetColumnByColumnCode(s);
                            if (column != null)
                            {
                                // If two stored codes resolve to the same Columncode,
                                // Dictionary.Add throws on the second.
                                result.Add(column.Columncode, column.Columnname);
                            }
                        }
                    }
                }
                else
                {
                    // No comma means a single code, which is looked up as is.
                    Bill_column column = _dao.GetColumnByColumnCode(columnCode);
                    if (column != null)
                    {
                        result.Add(column.Columncode, column.Columnname);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取排序方式
        /// </summary>
        /// <returns></returns>
        public string GetSortType()
        {
            // Returns an empty string when no sort type has been saved.
            return ConfigData.GetUserConfig("AppConfig", "XPOrderPrint", "SortType", "");
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        /// <param name="columns"></param>
        public void SaveColumns(string columns, string sortType)
        {
            // The columns string should use the comma-separated code format that GetSortColumn
            // parses.
            ConfigData.SetUserConfig("AppConfig", "XPOrderPrint", "SortColumn", columns);
            ConfigData.SetUserConfig("AppConfig", "XPOrderPrint", "SortType", sortType);
        }
    }
}
