// IEditMerchantCodePresenter: the presenter interface of EditMerchantCodePresenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IEditMerchantCodePresenter
    {
        void Start();
    }
}
