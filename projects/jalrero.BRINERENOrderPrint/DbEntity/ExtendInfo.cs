// ExtendInfo: the order's "extend" JSON that the download reads the outer order id from, written from DownloadOfBRINERENOrderDetailDao (no part of this tool holds it).

namespace jalrero.BRINERENOrderPrint.DbEntity
{
    public class ExtendInfo
    {
        public string outer_order_id { get; set; }
    }
}
