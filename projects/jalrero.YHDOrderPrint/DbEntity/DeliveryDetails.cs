// DeliveryDetails: the 1号店 tool's own copy of the order tools' DeliveryDetails (no 1号店 part holds it), with the members the 1号店 files use.
using System;

namespace jalrero.YHDOrderPrint.DbEntity
{
  /// <summary>
  /// Public fields, not properties, so serializers that bind only properties skip them.
  /// </summary>
  public  class DeliveryDetails
    {
        public String time;
        public String context;
        public String ftime;
    }
}
