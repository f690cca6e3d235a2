// ISMSBillMessageSendService: the interface of the SMS marketing tool's SMSBillMessageSendService (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System;
using jalrero.OrderCRM.Common;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.IService;

namespace jalrero.OrderCRM.IService
{
    public interface ISMSBillMessageSendService
    {
        IList<Bill_order> GetBillOrderList(int shopid, string orderCode, string receicverName, string tradeTime, int orderState,string mobile);
        IList<int> GetSystemIdByShopId(int shopid);
        string GetShopNameByShopId(int shopId);
        IList<BeanWithImg> GetAllShopImg();
    }
}
