// PrintServer.PrintObjectType: the print kind that OrdersPrintLogisticsSingleService (part 095) hands the e-waybill print service
// (ICaiNiaoPrintSetService.CaiNiaoPrint/CaiNiaoPrintNew) as its sysId; no part holds it. That service reads the number as the platform
// whose orders it prints (the sender and print marks from that platform's tool database), so an express slip of this tool is Zhe800's (SysEnum.ZHE800).
namespace jalrero.Zhe800OrderPrint.Service.Common
{
    public static class PrintServer
    {
        public enum PrintObjectType
        {
            物流单打印 = 21
        }
    }
}
