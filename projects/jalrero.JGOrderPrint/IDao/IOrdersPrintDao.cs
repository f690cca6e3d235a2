// IOrdersPrintDao: the print dao that DownloadOfOrderDetailService (part 134) takes in its constructor and keeps; it calls no member of it, and no part of this tool holds it.
namespace jalrero.JGOrderPrint.IDao
{
    public interface IOrdersPrintDao
    {
    }
}
