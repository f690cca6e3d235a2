// IEditMerchantCodePresenter: written from its implementer (EditMerchantCodePresenter.cs): its public members.
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IEditMerchantCodePresenter
    {
        EditMerchantCodeView View { get; set; }
        void Start();
    }
}
