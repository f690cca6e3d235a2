// IOrdersPrintDao: the print store that DownLoadOrderDetailDao and DownloadOfOrderDetailService are given, with the member the download calls
// (no part of this tool holds it or its implementer).

namespace jalrero.SelveFenOrderPrint.IDao
{
    public interface IOrdersPrintDao
    {
        string GetShortTitleByOnlineKey(string onlineKey, string skuOnlineKey);
    }
}
