// IStartOrderPrintPresenter: the interface of StartOrderPrintPresenter (no part holds it), written from its implementer's public members.
using Renrafen.ToolBox.Common;
using jalrero.WeldeNo.IPresenter;

namespace jalrero.WeldeNo.IPresenter
{
    public interface IStartOrderPrintPresenter
    {
        IOrderListPresenter OrderListPresenter { get; set; }
        void Start();
    }
}
