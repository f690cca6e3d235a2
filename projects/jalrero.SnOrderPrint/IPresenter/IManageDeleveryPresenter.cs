// IManageDeleveryPresenter: the presenter interface of ManageDeleveryPresenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IManageDeleveryPresenter
    {
        void Start(out Bill_deliveryAddress billDeliveryAddress);
        void Start();
        void Dispose();
        void Delete(int id);
        void SetDefult(int id);
        Bill_deliveryAddress GetBillDeliveryAddress(int id);
    }
}
