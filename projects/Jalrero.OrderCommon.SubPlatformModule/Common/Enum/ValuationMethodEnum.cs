/*
 * Two fare valuation modes; their member names are saved as setting text.
 */
using System;

namespace Jalrero.OrderCommon.SubPlatformModule.Common.Enum
{
    /// <summary>
    /// 计价方式
    /// </summary>
    public enum ValuationMethodEnum
    {
        BySpecification = 0,
        ByWeight = 1
    }
}
