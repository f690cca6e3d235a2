// IEditMerchantCodePresenter: the presenter interface of EditMerchantCodePresenter, written from it and its callers (no part holds it).
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.TalvoVia.IPresenter
{
    public interface IEditMerchantCodePresenter
    {
        EditMerchantCodeView View { get; set; }
        void Start();
    }
}
