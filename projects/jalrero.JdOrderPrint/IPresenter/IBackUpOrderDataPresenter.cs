// IBackUpOrderDataPresenter: the presenter interface that OrderListPresenter opens its dialog through (and runs the periodic migration
// through), written from its calls and those of its dialog BackUpOrderDataView (no part of this tool holds it or its presenter).
namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IBackUpOrderDataPresenter
    {
        void Start();
        string BackUpOrderData();
        void Dispose();
    }
}
