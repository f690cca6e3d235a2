/*
 * Reads and saves the user's order-sort settings, kept in user config under
 * AppConfig/PDDorderprint with the keys SortColumn and SortType. SaveColumns writes both keys, and
 * GetSortColumn and GetSortType read them back. GetSortColumn turns the stored comma-separated
 * column codes into code-to-name pairs by looking up each code through the DAO. GetAllColumn
 * returns every column the DAO lists, to choose from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.DDDDOrderPrint.Service
{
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
        /// Returns an empty dictionary when nothing is stored, and drops codes the DAO cannot find.
        /// A column code that appears twice makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public Dictionary<string,string> GetSortColumn()
        {
            Dictionary<string, string> dicSortColumn = new Dictionary<string, string>();
            string siSortColumn = ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDorderprint", "SortColumn", "");
            if (!string.IsNullOrEmpty(siSortColumn))
            {
                if (siSortColumn.Contains(","))
                {
                    // Leading and trailing commas are stripped before splitting, so "price,date,"
                    // gives ["price","date"] with no trailing empty code. Inner empty segments
                    // such as "a,,b" still reach the DAO.
                    siSortColumn = siSortColumn.Trim(',');
                    string[] columnCodes = siSortColumn.Split(',');
                    if (columnCodes != null && columnCodes.Length > 0)
                    {
                        foreach (string columnCode in columnCodes)
                        {
                            Bill_column bc = _dao.GetColumnByColumnCode(columnCode);
                            if (bc != null)
                            {
                                dicSortColumn.Add(bc.Columncode, bc.Columnname);
                            }
                        }
                    }
                }
                else
                {
                    // With no comma, the whole stored string is treated as one column code.
                    Bill_column bc = _dao.GetColumnByColumnCode(siSortColumn);
                    if (bc != null)
                    {
                        dicSortColumn.Add(bc.Columncode, bc.Columnname);
                    }
                }
            }
            return dicSortColumn;
        }

        public string GetSortType()
        {
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "PDDorderprint", "SortType", "");
        }

        /// <summary>
        /// Both values are stored exactly as given. The columns string should be in the
        /// comma-separated form that GetSortColumn parses.
        /// </summary>
        public void SaveColumns(string columns,string sortType)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PDDorderprint", "SortColumn", columns);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PDDorderprint", "SortType", sortType);
        }
    }
}
