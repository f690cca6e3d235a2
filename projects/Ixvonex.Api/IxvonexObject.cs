using System;

namespace Ixvonex.Api
{
    /// <summary>
    /// Defines a base class for service model layer objects.
    /// </summary>
    [Serializable]
    public abstract class IxvonexObject
    {
    }
}
