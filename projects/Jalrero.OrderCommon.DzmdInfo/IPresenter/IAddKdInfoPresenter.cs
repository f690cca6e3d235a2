/*
 * Presenter contract with one entry point, Start, which takes a cpCode string; all other members
 * come from IPresenterBase.
 */
using Jalrero.API;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DictData;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface IAddKdInfoPresenter : IPresenterBase
    {
         void Start(string cpCode);
    }
}
