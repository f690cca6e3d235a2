// IEditMerchantCodePresenter: the interface of the order query tool's EditMerchantCodePresenter (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.View;

namespace jalrero.OrderSaleQuery.IPresenter
{
    public interface IEditMerchantCodePresenter
    {
        void Start();
    }
}
