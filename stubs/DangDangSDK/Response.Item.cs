// Stand-in for the Dangdang open-platform client SDK (DangDangSDK): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace DangDangSDK.Response.Item
{
    /// <summary>ItemGetResponse</summary>
    public class ItemGetResponse : DangDangSDK.MResponse
    {
    }
}
