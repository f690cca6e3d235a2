// IBatchDeleteOrderListService: this tool's copy of the JD tool's (projects/jalrero.JdOrderPrint/IService/IBatchDeleteOrderListService.cs), without the shop (no part of this tool holds it).
namespace jalrero.WeldeNo.IService
{
    public interface IBatchDeleteOrderListService
    {
        event ProgressChanged CheckProgressChanged;
        event DeleteFinished UpdateFinished;
        void DeleteOrderList(string time);
        void Stop();
        int GetOrderListCount(string time);
    }
}
