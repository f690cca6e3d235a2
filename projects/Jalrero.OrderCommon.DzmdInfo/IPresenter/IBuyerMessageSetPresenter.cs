/*
 * Presenter contract that adds only a parameterless Start to the members of IPresenterBase.
 */
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DictData;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.View;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
   public  interface IBuyerMessageSetPresenter:IPresenterBase
    {
        void Start();
    }
}
