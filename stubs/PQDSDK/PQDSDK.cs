// Stand-in for the Pinquduo open-platform client SDK (PQDSDK): only the types and members that this program's files use; written from its callers.
using System;
using System.Collections.Generic;

namespace PQDSDK
{
    /// <summary>OrderGetRequest</summary>
    public class OrderGetRequest
    {
    }

    /// <summary>OrderGetResponse</summary>
    public class OrderGetResponse
    {
    }

    /// <summary>SendGoodRequest</summary>
    public class SendGoodRequest
    {
    }

    /// <summary>SendGoodResponse</summary>
    public class SendGoodResponse
    {
    }
}
