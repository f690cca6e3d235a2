/*
 * Presenter contract with a parameterless Start and GetShowShipCompnay, which returns companies as
 * a DataTable.
 */
using Jalrero.API;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DictData;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.ToolBox.Common;
using System.Data;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface IModifyKdInfoPresenter :IPresenterBase
    {
        DataTable GetShowShipCompnay();
        void Start();
    }
}
