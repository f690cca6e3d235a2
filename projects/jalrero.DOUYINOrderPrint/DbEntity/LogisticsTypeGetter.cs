/*
 * Labels a delivery type from 0 to 3. Any other value returns the same label as 0, so an unknown
 * type reads as 自己联系物流.
 */
using System;
namespace jalrero.DOUYINOrderPrint.DbEntity
{
    public class LogisticsTypeGetter
    {
        public static String GetLogisticsType(int type)
        {
            switch (type)
            {
                case 0: return "自己联系物流";
                case 1: return "无需物流";
                case 2: return "在线发货";
                case 3: return "限时物流";
            }
            return "自己联系物流";
        }
    }
}
