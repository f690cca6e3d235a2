/*
 * Holds one receiver's name, street address, province, city and area, with phone and mobile kept
 * as separate unvalidated strings.
 */
namespace Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity
{
    public class ReceiverDetailViewEntity
    {

        public string OrderReceiverstreetaddress { get; set; }

        public string OrderReceivername { get; set; }

        public string City { get; set; }

        public string Province { get; set; }

        public string Area { get; set; }

        public string ConsigneePhone { get; set; }

        public string ConsigneeMobile { get; set; }
    }
}
