// DeliveryDetails: the Suning tool's own copy of the order tools' DeliveryDetails (no Suning part holds it), with the members the Suning files use.
using System;

namespace jalrero.SnOrderPrint.DbEntity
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
