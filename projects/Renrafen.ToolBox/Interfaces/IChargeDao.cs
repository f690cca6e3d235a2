using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IDao
{
    /// <summary>
    /// 充值记录数据访问接口（ChargeDao 所实现的成员）
    /// </summary>
    interface IChargeDao : IDaoBase
    {

    }
}
