// The events of the tool's SMS and member-update services and presenters (no part holds them), written from the classes that raise and handle them.
namespace jalrero.OrderCRM.IService
{
    public delegate void UpdateUserMessage();
    public delegate void ProgressChanged(int curValue, string progressInfo);
    public delegate void UpdateCount(int curValue, string progressInfo);
    public delegate void UpdateDataFinished(int curValue, string progressInfo);
}

namespace jalrero.OrderCRM.IPresenter
{
    public delegate void UpdateSmsUserMessage();
}
