// The two enums that the express-slip print (OrdersPrintLogisticsSingleService, part 252) reads and no part holds, written from that caller:
// the e-waybill account's business (platform) that it hands the cloud print service as its system id (DangDia: the Dangdang shops' 13), and
// the user setting CaiNiaoPrintType/CaiNiaoPrintTypeValue that says whether ZTO and SF slips go by the shop's account (ByShop, the default)
// or by kdniao's (ByKdn).
namespace Jalrero.Api.Requests.Waybill
{
    public enum EnterpriseAccountBusinessTypeEnum
    {
        DangDia = 13
    }
}

namespace jalrero.Common
{
    public enum CaiNiaoPrintTypeEnum
    {
        ByShop,
        ByKdn
    }
}
