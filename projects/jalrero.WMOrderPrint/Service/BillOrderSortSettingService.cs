// BillOrderSortSettingService: the tool's sort setting over its BillOrderSortSettingDao (part 087); no part of this tool holds it, written
// after the Kuaishou tool's (part 109): the sort columns and direction are kept in the user config under WMOrderPrint (through the tool's
// UserConfigDao), where the tool's OrderListDao reads them.
using System;
using System.Collections.Generic;
using jalrero.WMOrderPrint.DbEntity;
using jalrero.WMOrderPrint.IDao;
using jalrero.WMOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.WMOrderPrint.Service
{
    public class BillOrderSortSettingService : IBillOrderSortSettingService, IServiceBase
    {
        private IBillOrderSortSettingDao _dao;
        private IUserConfigDao _userConfigDao;

        public BillOrderSortSettingService(IBillOrderSortSettingDao dao, IUserConfigDao userConfigDao)
        {
            _dao = dao;
            _userConfigDao = userConfigDao;
        }

        public IList<Bill_column> GetAllColumn()
        {
            return _dao.GetAllColumn();
        }

        /// <summary>
        /// The saved sort columns, code to name, in saved order; codes with no column are skipped.
        /// </summary>
        public Dictionary<string, string> GetSortColumn()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string columns = _userConfigDao.GetUserConfig("AppConfig", "WMOrderPrint", "SortColumn", "");
            if (!String.IsNullOrEmpty(columns))
            {
                foreach (string column in columns.Trim(',').Split(','))
                {
                    Bill_column col = _dao.GetColumnByColumnCode(column);
                    if (col != null && !dic.ContainsKey(col.Columncode))
                    {
                        dic.Add(col.Columncode, col.Columnname);
                    }
                }
            }
            return dic;
        }

        public string GetSortType()
        {
            return _userConfigDao.GetUserConfig("AppConfig", "WMOrderPrint", "SortType", "");
        }

        /// <summary>
        /// The columns are stored as given: codes separated by commas.
        /// </summary>
        public void SaveColumns(string columns, string sortType)
        {
            _userConfigDao.SetUserConfig("AppConfig", "WMOrderPrint", "SortColumn", columns);
            _userConfigDao.SetUserConfig("AppConfig", "WMOrderPrint", "SortType", sortType);
        }
    }
}
