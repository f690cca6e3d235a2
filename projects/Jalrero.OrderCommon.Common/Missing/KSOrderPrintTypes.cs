// Types of Jalrero.OrderCommon.Common that no part holds: the PDD tool's dao that IPddWaybillCodeGetPresenter (DzmdInfo) imports
// with `using static`; none of its members is called (the e-waybill account type it names stands in DzmdInfo.Common).
namespace Jalrero.OrderCommon.Common.DictData.Dao
{
    public class TMS7LoginPddOrderInfoDao
    {
    }
}
