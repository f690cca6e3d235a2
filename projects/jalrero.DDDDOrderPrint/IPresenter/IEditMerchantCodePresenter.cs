// IEditMerchantCodePresenter: the presenter interface of EditMerchantCodePresenter, written from it and OrderListPresenter's calls (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DDDDOrderPrint.DbEntity;

namespace jalrero.DDDDOrderPrint.IPresenter
{
    public interface IEditMerchantCodePresenter
    {
        void Start();
    }
}
