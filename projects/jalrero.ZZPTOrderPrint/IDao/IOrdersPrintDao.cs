// IOrdersPrintDao: the print store that DownloadOfOrderDetailService is given (it calls none of its members; the print service that reads
// it, PrintDeleverBaseService, is left out); no part of this tool holds it.

namespace jalrero.ZZPTOrderPrint.IDao
{
    public interface IOrdersPrintDao
    {
    }
}
