/*
 * Holds an empty ProductTypeEnum class and ProductTypeGetter, whose one method maps seven integer
 * product-type ids to string codes.
 */
using System;

namespace Jalrero.OrderCommon.Common.DbEntity.Enum
{
    public class ProductTypeEnum
    {
    }

    public class ProductTypeGetter
    {
        public static string GetJDProductTypeToDY(int productTypeId)
        {
            // The listed ids are sparse (1, 2, 16, 17, 20, 21, 24). Any other id, for example 3,
            // gives "".
            switch (productTypeId)
            {
                case 1:
                    return "ed-m-0001";
                case 2:
                    return "ed-m-0002";
                case 16:
                    return "LL-SD-M";
                case 17:
                    return "LL-HD-M";
                case 20:
                    return "ed-m-0017";
                case 21:
                    return "ed-m-0012";
                case 24:
                    return "ed-m-0019";
                default:
                    return "";
            }
        }
    }
}
