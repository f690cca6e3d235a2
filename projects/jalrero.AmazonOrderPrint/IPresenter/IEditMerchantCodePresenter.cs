// IEditMerchantCodePresenter: the presenter interface of EditMerchantCodePresenter, written from it and its callers (no part holds it).
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.AmazonOrderPrint.IPresenter
{
    public interface IEditMerchantCodePresenter
    {
        EditMerchantCodeView View { get; set; }
        void Start();
    }
}
