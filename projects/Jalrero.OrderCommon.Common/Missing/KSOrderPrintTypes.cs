// Types of Jalrero.OrderCommon.Common that the Kuaishou order tool needs and no part holds: the PDD tool's dao whose members
// IPddWaybillCodeGetPresenter (DzmdInfo) imports, holding only the account type that interface names (its implementer, which reads it, is out).
namespace Jalrero.OrderCommon.Common.DictData.Dao
{
    public class TMS7LoginPddOrderInfoDao
    {
        /// <summary>
        /// 拼多多电子面单账号（发货地址）
        /// </summary>
        public class PddWaybillDelivery
        {
        }
    }
}
