// DeliveryDetails: the KS tool's own copy of the order tools' DeliveryDetails (no KS part holds it), with the members the KS files use.
using System;

namespace jalrero.IxvonexOrderPrint.DbEntity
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
