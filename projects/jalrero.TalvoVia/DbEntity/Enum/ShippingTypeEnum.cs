// ShippingTypeEnum: no part of this tool holds it; this tool's copy of the Amazon tool's ShippingTypeEnum (part 147), the tool its files follow.
using System;

namespace jalrero.TalvoVia.DbEntity.Enum
{
    /// <summary>
    /// Implicit values from 0: DoNotTransport 0 through EMS 4.
    /// </summary>
    public enum ShippingTypeEnum
    {
        DoNotTransport,
        SellerBear,
        Surface,
        Express,
        EMS
    }
}
