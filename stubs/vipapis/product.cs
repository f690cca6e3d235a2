// Stand-in for the Vipshop (VPH) open-platform client SDK (vipapis): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace vipapis.product
{
    /// <summary>MultiGetProductSkuResponse</summary>
    public class MultiGetProductSkuResponse
    {
    }

    /// <summary>VendorProductServiceHelper</summary>
    public class VendorProductServiceHelper
    {
        /// <summary>multiGetProductSkuInfo_args</summary>
        public class multiGetProductSkuInfo_args
        {
        }
    }
}
