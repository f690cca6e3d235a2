// DeliveryDetails: this tool's own copy (after the Kuaishou tool's) of the order tools' DeliveryDetails (no part of this tool holds it), with the members this tool's files use.
using System;

namespace jalrero.AliC2MOrderPrint.DbEntity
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
