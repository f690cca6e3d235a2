// View entities and enums of the e-waybill module that part 140's files use and no part holds, written from their callers.
using System;
using System.Collections.Generic;

namespace Jalrero.OrderCommon.DzmdInfo.Common
{
    public class KdAccountEntity
    {
    }

    public class PddWaybillDelivery
    {
    }

    public class CNWaybillDelivery
    {
    }

    public class TMSDelivery
    {
    }

    public class MELLEDORWaybillDelivery
    {
    }

    public class DeliveryDetail
    {
    }

    public class ReceiverDetail
    {
    }

    public class DistrictEntity
    {
    }
}

namespace Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity
{
    public class DzmdEntity
    {
    }

    public class DeliveryDetailViewEntity
    {
    }

    public class CaiNiaoEntity
    {
    }
}
