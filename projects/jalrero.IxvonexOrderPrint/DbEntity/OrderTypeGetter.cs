// OrderTypeGetter: the order kind (bill_order.billtype, which the high search filters by) of a 1688 order's businessType; no part holds it,
// written from its caller (the download Dao) and the platform's business type codes.
namespace jalrero.IxvonexOrderPrint.DbEntity
{
    public class OrderTypeGetter
    {
        /// <summary>
        /// 1688 业务类型转为订单类型：普通订单 1、大额批发 2、普通拿样 3、一分钱拿样 4、倒批 5、加工定制 6、协议采购 7、伙拼 8、供销 9、淘工厂 10；其它为 0
        /// </summary>
        public static int GetOrderTypeBystring(string businessType)
        {
            switch ((businessType ?? string.Empty).Trim())
            {
                case "cn": return 1;
                case "ws": return 2;
                case "yp": return 3;
                case "yf": return 4;
                case "fs": return 5;
                case "cz": return 6;
                case "ag": return 7;
                case "hp": return 8;
                case "supply": return 9;
                case "factory": return 10;
                default: return 0;
            }
        }
    }
}
