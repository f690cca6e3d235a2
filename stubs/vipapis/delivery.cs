// Stand-in for the Vipshop (VPH) open-platform client SDK (vipapis): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace vipapis.delivery
{
    /// <summary>DvdDeliveryServiceHelper</summary>
    public class DvdDeliveryServiceHelper
    {
        /// <summary>getOrderDetail_args</summary>
        public class getOrderDetail_args
        {
        }
        /// <summary>getOrderList_args</summary>
        public class getOrderList_args
        {
        }
        /// <summary>ship_args</summary>
        public class ship_args
        {
        }
    }

    /// <summary>GetOrderDetailResponse</summary>
    public class GetOrderDetailResponse
    {
    }

    /// <summary>GetOrderListResponse</summary>
    public class GetOrderListResponse
    {
    }

    /// <summary>ShipResult</summary>
    public class ShipResult
    {
    }
}
