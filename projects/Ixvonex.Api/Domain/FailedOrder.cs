using Ixvonex.Api.Domain;
using System.Xml.Serialization;

namespace Ixvonex.Api.Domain
{
    /// <summary>
    /// FailedOrder Data Structure.
    /// </summary>
    public class FailedOrder
    {
    }
}
