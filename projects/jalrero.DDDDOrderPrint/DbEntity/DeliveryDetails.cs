/*
 * Holds three public string fields, time, context and ftime, as a plain record with no logic.
 */
using System;

namespace jalrero.DDDDOrderPrint.DbEntity
{
    public class DeliveryDetails
    {
        public String time;
        public String context;
        public String ftime;
    }

}
