/*
 * Keeps the order-print sort scheme in user configuration under AppConfig/CCJOrderPrint.
 * SaveColumns writes the column codes and the sort type. GetSortColumn turns the stored codes back
 * into column code and name pairs through the DAO, and GetSortType returns the stored sort type as
 * it is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using jalrero.CCJOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.CCJOrderPrint.Service
{
    public class BillOrderSortSettingService : IBillOrderSortSettingService, IServiceBase
    {
        private IBillOrderSortSettingDao _dao;
        public BillOrderSortSettingService(IBillOrderSortSettingDao dao)
        {
            this._dao = dao;
        }

        /// <summary>
        /// 获取所有输出列
        /// </summary>
        /// <returns></returns>
        public IList<Bill_column> GetAllColumn()
        {
            return _dao.GetAllColumn();
        }

        /// <summary>
        /// Returns an empty dictionary when nothing is saved. Codes the DAO does not resolve are
        /// skipped, and a code listed twice makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public Dictionary<string, string> GetSortColumn()
        {
            Dictionary<string, string> dicReturn = new Dictionary<string, string>();
            //读取已保存的排序字段
            string strSortInfo = ToolServer.ConfigData.GetUserConfig("AppConfig", "CCJOrderPrint", "SortColumn", "");

            if (!string.IsNullOrEmpty(strSortInfo))
            {
                string[] columns;
                Bill_column column;
                if (strSortInfo.Contains(","))
                {
                    // Outer commas are trimmed before splitting, so ",price,qty," yields the codes
                    // price and qty.
                    string strtmp = strSortInfo.Trim(',');
                    columns = strtmp.Split(',');
                    if (columns != null && columns.Length > 0)
                    {
                        foreach (string str in columns)
                        {
                            column = _dao.GetColumnByColumnCode(str);
                            if (column != null)
                            {
                                dicReturn.Add(column.Columncode, column.Columnname);
                            }
                        }
                    }
                }
                else
                {
                    // A saved value without commas is treated as a single column code.
                    column = _dao.GetColumnByColumnCode(strSortInfo);
                    if (column != null)
                    {
                        dicReturn.Add(column.Columncode, column.Columnname);
                    }
                }

            }
            return dicReturn;
        }


        /// <summary>
        /// 读取排序规则
        /// </summary>
        /// <returns></returns>
        public string GetSortType()
        {
            // Returns an empty string when no sort type has been saved.
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "CCJOrderPrint", "SortType", "");

        }

        /// <summary>
        /// 保存排序方案
        /// </summary>
        /// <param name="columns"></param>
        /// <param name="sortType"></param>
        public void SaveColumns(string columns, string sortType)
        { //保存设置的排序方式
            // The two keys are written by separate calls, and the column string is stored as
            // given; GetSortColumn reads it back as comma-separated column codes.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CCJOrderPrint", "SortColumn", columns);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "CCJOrderPrint", "SortType", sortType);

        }
    }
}
