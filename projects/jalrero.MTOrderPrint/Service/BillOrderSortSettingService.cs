/*
 * Sort settings for the order list are kept in user config under AppConfig/MTOrderPrint:
 * SaveColumns writes the column codes and sort type, and GetSortColumn reads the codes back and
 * resolves each through the dao to its column code and name. GetAllColumn lists every column the
 * dao offers.
 */
using System.Collections.Generic;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService;
using Renrafen.ToolBox.Tool;

namespace jalrero.MTOrderPrint.Service
{
    public class BillOrderSortSettingService : IBillOrderSortSettingService, Renrafen.ToolBox.Common.IServiceBase
    {
        private IBillOrderSortSettingDao _dao;

        public BillOrderSortSettingService(IBillOrderSortSettingDao dao)
        {
            _dao = dao;
        }

        #region 获取字段集合
        /// <summary>
        /// 获取字段集合
        /// </summary>
        public IList<Bill_column> GetAllColumn()
        {
            return _dao.GetAllColumn();
        }
        #endregion

        #region 获取保存的数据
        /// <summary>
        /// 获取保存的数据
        /// </summary>
        public Dictionary<string, string> GetSortColumn()
        {
            var result = new Dictionary<string, string>();

            // Stored as a comma-separated list of column codes; when the key is unset the result
            // stays empty.
            var columns = ToolServer.ConfigData.GetUserConfig("AppConfig", "MTOrderPrint", "SortColumn", "");

            if (!string.IsNullOrEmpty(columns))
            {
                if (columns.Contains(","))
                {
                    // Leading and trailing commas are trimmed before splitting, so "a,b," becomes
                    // "a,b" and yields two lookups; a code with no comma takes the single-lookup
                    // branch below.
                    var columnStringArrary = columns.Trim(',');

                    var columnArrary = columnStringArrary.Split(',');

                    if (columnArrary != null && columnArrary.Length > 0)
                    {
                        foreach (var item in columnArrary)
                        {
                            var columnEntity = _dao.GetColumnByColumnCode(item);

                            // Codes with no matching column are skipped; Add throws if the same
                            // column code is resolved twice.
                            if (columnEntity != null)
                            {
                                result.Add(columnEntity.Columncode, columnEntity.Columnname);
                            }
                        }
                    }

                }
                else
                {
                    var columnEntity = _dao.GetColumnByColumnCode(columns);

                    if (columnEntity != null)
                    {
                        result.Add(columnEntity.Columncode, columnEntity.Columnname);
                    }
                }
            }

            return result;
        }

        public string GetSortType()
        {
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "MTOrderPrint", "SortType", "");
        }
        #endregion

        #region 保存排序方式
        /// <summary>
        /// 保存排序方式
        /// </summary>
        /// <param name="columns">字段字符串</param>
        /// <param name="sortType">排序方式</param>
        public void SaveColumns(string columns, string sortType)
        {
            // Both values are written separately and columns is stored as given, so GetSortColumn
            // does the trimming on read.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MTOrderPrint", "SortColumn", columns);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "MTOrderPrint", "SortType", sortType);
        }
        #endregion
    }
}
