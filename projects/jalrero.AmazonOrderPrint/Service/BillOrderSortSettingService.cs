/*
 * Reads and writes the sort settings used when printing Amazon orders. Column definitions come
 * from the data-access object. The chosen sort columns and sort type are kept in the user
 * configuration under AppConfig/AmazonOrderPrint, as the SortColumn and SortType keys.
 * GetSortColumn turns the stored comma-separated column codes back into code-to-name pairs by
 * looking up each code through the DAO. SaveColumns writes both keys as raw strings and does not
 * check them.
 */
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.IService;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jalrero.AmazonOrderPrint.Service
{
    /// <summary>
    /// 亚马逊打单排序设置操作
    /// </summary>
    public class BillOrderSortSettingService : IBillOrderSortSettingService, IServiceBase
    {
        private IBillOrderSortSettingDao _dao;
        public BillOrderSortSettingService(IBillOrderSortSettingDao dao)
        {
            this._dao = dao;
        }
        /// <summary>
        /// 获取所有亚马逊打单字段
        /// </summary>
        /// <returns></returns>
        public IList<Bill_column> GetAllColumn()
        {
            return _dao.GetAllColumn();
        }
        /// <summary>
        /// 获取所有已排序字段
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetSortColumn()
        {
            Dictionary<string, string> sortColumns = new Dictionary<string, string>();
            //SortColumn
            var strSortColumn = ConfigData.GetUserConfig("AppConfig", "AmazonOrderPrint", "SortColumn", "");
            //判断获取的值是否为空
            if (!string.IsNullOrEmpty(strSortColumn))
            {
                //查询是否有多个排序数据
                if (strSortColumn.Contains(","))
                {
                    // Leading and trailing commas are stripped before splitting, so a stored value
                    // such as "a,b," gives the codes "a" and "b" with no empty entry at the end.
                    strSortColumn = strSortColumn.Trim(',');
                    string[] sortColumnValue = strSortColumn.Split(',');
                    if (sortColumnValue != null && sortColumnValue.Length > 0)
                    {

                        foreach (string sortValue in sortColumnValue)
                        {
                            // Codes with no matching column are skipped. If two codes resolve to
                            // the same column code, Add throws, because dictionary keys must be
                            // unique.
                            Bill_column column = _dao.GetColumnByColumnCode(sortValue);
                            if (column != null)
                            {
                                sortColumns.Add(column.Columncode, column.Columnname);
                            }
                        }
                    }
                }
                else
                {
                    // A stored value without any comma is treated as a single column code.
                    Bill_column column = _dao.GetColumnByColumnCode(strSortColumn);
                    if (column != null)
                    {
                        sortColumns.Add(column.Columncode, column.Columnname);
                    }
                }
            }
            return sortColumns;
        }
        /// <summary>
        /// 获取排序类型
        /// </summary>
        /// <returns></returns>
        public string GetSortType()
        {
            // The value is returned as stored, and an unset key gives the empty default; no
            // allowed values are enforced here.
            return ConfigData.GetUserConfig("AppConfig", "AmazonOrderPrint", "SortType", "");
        }
        /// <summary>
        /// 保存排序配置到用户配置（AppConfig/AmazonOrderPrint 下的 SortColumn 与 SortType）
        /// </summary>
        /// <param name="columns"></param>
        /// <param name="sortType"></param>
        public void SaveColumns(string columns, string sortType)
        {
            // The columns string should be the comma-separated code list that GetSortColumn
            // parses, and it is written unchanged.
            ConfigData.SetUserConfig("AppConfig", "AmazonOrderPrint", "SortColumn", columns);
            ConfigData.SetUserConfig("AppConfig", "AmazonOrderPrint", "SortType", sortType);
        }
    }
}
