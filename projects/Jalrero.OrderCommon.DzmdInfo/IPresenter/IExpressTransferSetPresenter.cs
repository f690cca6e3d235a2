/*
 * Adds only a parameterless Start, so every other presenter member comes from IPresenterBase.
 */
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DictData;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.View;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface IExpressTransferSetPresenter : IPresenterBase
    {
        void Start();
    }
}
