// BillExtraTrackList / ExtraTrackList: an order with the extra waybill numbers (one per carrier and number) that BatchSendItemService and
// UploadExtraLogisticsPresnter send to Pinduoduo as its extra tracking list, and the error that the upload leaves (no part holds them).
using System.Collections.Generic;

namespace jalrero.MTOrderPrint.DbEntity
{
    /// <summary>
    /// 一个订单及其追加的物流单号；error 为空表示上传成功
    /// </summary>
    public class BillExtraTrackList
    {
        public Bill_order order;
        public List<ExtraTrackList> _ExtraTrackList;
        public string error;
    }

    /// <summary>
    /// 一个追加的物流单号：物流公司编号、名称与单号
    /// </summary>
    public class ExtraTrackList
    {
        public int shipping_id;
        public string shipping_name;
        public string tracking_number;
    }
}
