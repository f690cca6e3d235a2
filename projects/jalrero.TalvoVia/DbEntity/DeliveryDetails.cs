// DeliveryDetails: this tool's copy of the order tools' DeliveryDetails (no part of this tool holds it), after the KS tool's copy (projects/jalrero.KSOrderPrint).
using System;

namespace jalrero.TalvoVia.DbEntity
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
