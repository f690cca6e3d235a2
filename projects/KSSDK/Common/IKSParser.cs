/*
 * Turns a raw response string into a KSResponse subtype, from XML or JSON.
 */
using System;

namespace KSSDK.Common
{
    public interface IKSParser
    {
        T ParseToXml<T>(String responseResult) where T : KSResponse;
        T ParseToJson<T>(String responseResult) where T : KSResponse;

    }
}
