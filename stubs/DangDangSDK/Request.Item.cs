// Stand-in for the Dangdang open-platform client SDK (DangDangSDK): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace DangDangSDK.Request.Item
{
    /// <summary>ItemGetRequest</summary>
    public class ItemGetRequest : DangDangSDK.BaseRequest<DangDangSDK.Response.Item.ItemGetResponse>
    {
    }
}
