// BillOrderSortSettingService: no part of this tool holds it; written after the Taobao order tool's BillOrderSortSettingService (projects/jalrero.OrderPrint/Service/BillOrderSortSettingService.cs), in this tool's namespace.
namespace jalrero.AliC2MOrderPrint.Service
{
    using DbEntity;
    using IDao;
    using IService;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Collections.Generic;

    public class BillOrderSortSettingService : IBillOrderSortSettingService, IServiceBase
    {
        private IBillOrderSortSettingDao _dao;

        public BillOrderSortSettingService(IBillOrderSortSettingDao dao)
        {
            this._dao = dao;
        }

        public IList<Bill_column> GetAllColumn()
        {
            return this._dao.GetAllColumn();
        }

        /// <summary>
        /// Returns the saved sort columns in order, as code to display name. Codes with no matching
        /// column are skipped.
        /// </summary>
        public Dictionary<string, string> GetSortColumn()
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            string userConfig = ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderPrint", "SortColumn", "");
            if (!string.IsNullOrEmpty(userConfig))
            {
                if (userConfig.Contains(","))
                {
                    // Leading and trailing commas are trimmed. A code listed twice makes Add
                    // throw.
                    string[] strArray = userConfig.Trim(new char[] { ',' }).Split(new char[] { ',' });
                    if ((strArray != null) && (strArray.Length != 0))
                    {
                        foreach (string str2 in strArray)
                        {
                            Bill_column column = this._dao.GetColumnByColumnCode(str2);
                            if (column != null)
                            {
                                dictionary.Add(column.Columncode, column.Columnname);
                            }
                        }
                    }
                }
                else
                {
                    // A single code with no comma goes through this branch.
                    Bill_column column2 = this._dao.GetColumnByColumnCode(userConfig);
                    if (column2 != null)
                    {
                        dictionary.Add(column2.Columncode, column2.Columnname);
                    }
                }
            }
            return dictionary;
        }

        public string GetSortType()
        {
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "OrderPrint", "SortType", "");
        }

        /// <summary>
        /// Column and sort type are saved as two separate settings, so they should always be
        /// written together.
        /// </summary>
        public void SaveColumns(string columns, string sortType)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderPrint", "SortColumn", columns);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "OrderPrint", "SortType", sortType);
        }
    }
}
