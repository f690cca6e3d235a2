/*
 * Presenter contract with a parameterless Start and four more parameterless Show methods, none of
 * which returns a value.
 */
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DictData;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.View;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface ISetShopPresenter : IPresenterBase
    {
        void Start();
        void ShowMultiStoreView();
        void ShowPddView();
        void ShowMELLEDORView();
        void ShowDYDDView();
    }
}
