/*
 * Reads and saves one user's bill-order sort settings: the sort column codes and the sort type,
 * stored in user config under AppConfig/BELTETRAOrderPrint. Stored column codes are resolved
 * through the injected DAO into code-to-name pairs.
 */
using System;
using jalrero.PQDOrderPrint.IDao;
using jalrero.PQDOrderPrint.IService;
using System.Collections.Generic;
using jalrero.PQDOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.PQDOrderPrint.Service
{
    public class BillOrderSortSettingService : IBillOrderSortSettingService, IServiceBase
    {
        /// <summary>
        /// DAO used for every bill column lookup; set once in the constructor.
        /// </summary>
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
        /// Builds a code-to-name map from the saved SortColumn value; empty or unset config gives
        /// an empty map.
        /// </summary>
        public Dictionary<string, string> GetSortColumn()
        {
            Dictionary<string, string> colList = new Dictionary<string, string>();
            string userConfig = ToolServer.ConfigData.GetUserConfig("AppConfig", "BELTETRAOrderPrint", "SortColumn", "");
            if (!string.IsNullOrEmpty(userConfig))
            {
                if (userConfig.Contains(","))
                {
                    // Leading and trailing commas are stripped before splitting, so ",A,B," yields
                    // codes A and B in stored order.
                    userConfig = userConfig.Trim(new Char[] { ',' });
                    var arryNs = userConfig.Split(new Char[] { ',' });
                    if (arryNs != null && arryNs.Length > 0)
                    {
                        foreach (string n in arryNs)
                        {
                            Bill_column column = _dao.GetColumnByColumnCode(n);
                            // Codes with no matching column are skipped; a code listed twice makes
                            // Add throw.
                            if (column != null)
                            {
                                colList.Add(column.Columncode, column.Columnname);
                            }
                        }
                    }
                }
                else
                {
                    // Without a comma the whole value is treated as one code.
                    Bill_column column = _dao.GetColumnByColumnCode(userConfig);
                    if (column != null)
                    {
                        colList.Add(column.Columncode, column.Columnname);
                    }
                }
            }

            return colList;
        }

        /// <summary>
        /// Returns the saved sort type, or an empty string when none is stored.
        /// </summary>
        public string GetSortType()
        {
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "BELTETRAOrderPrint", "SortType", "");
        }

        /// <summary>
        /// Writes both values; GetSortColumn expects columns as comma-separated column codes.
        /// </summary>
        public void SaveColumns(string columns,string sortType)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "BELTETRAOrderPrint", "SortColumn", columns);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "BELTETRAOrderPrint", "SortType", sortType);
        }

    }
}
