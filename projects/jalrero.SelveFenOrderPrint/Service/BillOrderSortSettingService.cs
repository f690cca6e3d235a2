/*
 * Reads and saves order-list sort settings kept in user config under AppConfig/SelveFenOrderPrint:
 * a comma-separated list of column codes and a sort-type string. GetSortColumn turns the stored
 * codes into a code-to-name dictionary by looking each code up through the dao. GetAllColumn
 * returns every column the dao has. SaveColumns writes both values exactly as given, with no
 * checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using jalrero.SelveFenOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;

namespace jalrero.SelveFenOrderPrint.Service
{
    /// <summary>
    /// 订单列表排序设置
    /// </summary>
    public class BillOrderSortSettingService : IBillOrderSortSettingService, Renrafen.ToolBox.Common.IServiceBase
    {
        private IBillOrderSortSettingDao _dao;

        public BillOrderSortSettingService(IBillOrderSortSettingDao dao)
        {
            this._dao = dao;
        }

        /// <summary>
        /// 获取所有列
        /// </summary>
        /// <returns></returns>
        public IList<Bill_column> GetAllColumn()
        {
            return _dao.GetAllColumn();
        }

        /// <summary>
        /// 获取所有可以排序的列
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetSortColumn()
        {
            Dictionary<string, string> resultValue = new Dictionary<string, string>();
            // The value is read with an empty default, so a key that was never saved yields an
            // empty dictionary.
            string columns = ToolServer.ConfigData.GetUserConfig("AppConfig", "SelveFenOrderPrint", "SortColumn", "");
            if (!string.IsNullOrEmpty(columns))
            {
                if (columns.Contains(","))
                {
                    // Leading and trailing commas are trimmed before splitting, so ",a,b," yields
                    // codes a and b. Codes between doubled commas inside the value are passed to
                    // the dao as empty strings.
                    columns = columns.Trim(',');
                    string[] colArray = columns.Split(',');
                    if (colArray != null && colArray.Length > 0)
                    {
                        foreach (string col in colArray)
                        {
                            // Codes the dao cannot resolve (null result) are dropped, so the
                            // dictionary can hold fewer entries than the stored list.
                            Bill_column bColumn = _dao.GetColumnByColumnCode(col);
                            if (bColumn != null)
                            {
                                // Dictionary.Add throws ArgumentException when two codes resolve
                                // to the same Columncode, for example when a code is listed twice.
                                resultValue.Add(bColumn.Columncode, bColumn.Columnname);
                            }
                        }
                    }
                }
                else
                {
                    // A value with no comma is treated as a single column code.
                    Bill_column bColumn = _dao.GetColumnByColumnCode(columns);
                    if (bColumn != null)
                    {
                        resultValue.Add(bColumn.Columncode, bColumn.Columnname);
                    }
                }
            }
            return resultValue;
        }

        /// <summary>
        /// 获取排序方式
        /// </summary>
        /// <returns></returns>
        public string GetSortType()
        {
            // Returns the raw stored string, which is empty when nothing has been saved.
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "SelveFenOrderPrint", "SortType", "");
        }

        /// <summary>
        /// 保存设置
        /// </summary>
        /// <param name="columns"></param>
        /// <param name="sortType"></param>
        public void SaveColumns(string columns,string sortType)
        {
            // Both keys are written one after the other, with no rollback if the second write
            // fails.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SelveFenOrderPrint", "SortColumn", columns);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SelveFenOrderPrint", "SortType", sortType);
        }
    }
}
