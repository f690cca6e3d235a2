/*
 * Holds a print time and a print index, both stored as strings.
 */
using System;

namespace jalrero.DDDDOrderPrint.DbEntity.ViewEntity
{
    public class OrderMissedViewEntity
    {
        public String printTime { get; set; }
        public String printIndex { get; set; }

    }
}
