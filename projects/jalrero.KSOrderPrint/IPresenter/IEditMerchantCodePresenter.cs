// IEditMerchantCodePresenter: the presenter interface of EditMerchantCodePresenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;

namespace jalrero.KSOrderPrint.IPresenter
{
    public interface IEditMerchantCodePresenter
    {
        void Start();
    }
}
