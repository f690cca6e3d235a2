// DeliveryDetails: this tool's copy of the same class of another order tool (157_jalreroDDDDOrderPrintDbEntity); no part holds this tool's.
using System;

namespace jalrero.XPOrderPrint.DbEntity
{
    /// <summary>
    /// One tracking entry; fields are public so a deserializer can fill them by name.
    /// </summary>
    public class DeliveryDetails
    {
        public String time;
        public String context;
        public String ftime;
    }

}
