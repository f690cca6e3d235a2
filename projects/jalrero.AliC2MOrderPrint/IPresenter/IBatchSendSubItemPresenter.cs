// IBatchSendSubItemPresenter: written from its implementer (BatchSendSubItemPresenter.cs): its public members.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using jalrero.AliC2MOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IBatchSendSubItemPresenter
    {
        void Start(int cannotSendCount, IList<Bill_orderProduct> orderList);
        IList<Bill_order> GetOrderList(string ordercode);
        DataTable GetShowShipCompnay();
        Sys_shop GetShopById(int id);
        Image GetSysImage(int sysid);
        string GetSpilitLogisticsNo(string Ordercode);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        IList<Bill_orderProduct> GetOrderProduct(string OrderCode);
        void SendItem(IList<Bill_order> listOrder);
        string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType);
    }
}
