// DeliveryDetails: this tool's copy of the order tools' DeliveryDetails (part 108), a step of a package's route; no part of this tool holds it.
using System;

namespace jalrero.JdOrderPrint.DbEntity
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
