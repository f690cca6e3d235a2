// BillOrderSortSettingService: the order list's sort setting (AppConfig/JdOrderPrint/SortColumn and SortType, read by OrderListDao), which no part of this tool holds; as the Kuaishou tool's (part 109).
using System;
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;
using jalrero.JdOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.JdOrderPrint.Service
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

        public Dictionary<string, string> GetSortColumn()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string columns = ToolServer.ConfigData.GetUserConfig("AppConfig", "JdOrderPrint", "SortColumn", "");
            if (!String.IsNullOrEmpty(columns))
            {
                foreach (string column in columns.Trim(',').Split(','))
                {
                    Bill_column col = _dao.GetColumnByColumnCode(column);
                    if (col != null)
                    {
                        dic.Add(col.Columncode, col.Columnname);
                    }
                }
            }
            return dic;
        }

        public string GetSortType()
        {
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "JdOrderPrint", "SortType", "");
        }

        public void SaveColumns(string columns, string sortType)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "JdOrderPrint", "SortColumn", columns);
            ToolServer.ConfigData.SetUserConfig("AppConfig", "JdOrderPrint", "SortType", sortType);
        }
    }

    // BuyerMessageService: whether printing shows the buyer's message (OrderPrint/SetBuyerMessage/Show, read by OrderListView), as the Kuaishou tool's (part 109).
    public class BuyerMessageService : IBuyerMessageService, IServiceBase
    {
        public void SetBuyerMessage(bool showMessage)
        {
            ToolServer.ConfigData.SetUserConfig("OrderPrint", "SetBuyerMessage", "Show", showMessage ? "true" : "false");
        }
    }
}
