// IBatchEditExpressPricePresenter: written from its implementer BatchEditExpressPricePresenter.cs (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface IBatchEditExpressPricePresenter
    {
        IList<Sys_shipTempLate> GetAllShipTemplate();
        void Start();
        bool SaveEditData(IList<Sys_shipTempLate> shipTemplateList);
        void Dispose();
    }
}
