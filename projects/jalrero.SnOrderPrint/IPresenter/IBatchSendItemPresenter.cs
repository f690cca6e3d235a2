// IBatchSendItemPresenter: the ship (发货) dialog's presenter, as the order list calls it (Start, SendSmsMessage; the logistics update dialog's carriers, shops and platform images); no Suning part holds it.
using System.Collections.Generic;
using jalrero.SnOrderPrint.DbEntity;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IBatchSendItemPresenter
    {
        void Start(int cannotSendCount, IList<Bill_order> orderList);
        string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType);
        System.Data.DataTable GetShowShipCompnay();
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        System.Drawing.Image GetSysImage(int sysId);
        Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId);
    }
}
