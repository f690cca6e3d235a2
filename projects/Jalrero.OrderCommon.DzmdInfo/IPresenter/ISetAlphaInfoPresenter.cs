/*
 * Presenter contract with Start for one company id, GetShipCompanyIds returning a Bean list, and
 * ShowMultiView, which takes both a shop id and a company id.
 */
using Jalrero.API;
using Jalrero.OrderCommon.Common.BLL;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DictData;
using Jalrero.OrderCommon.DzmdInfo.View;
using Newtonsoft.Json;
using OBLALIA.response.pcc.hold_super_store;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DataReader;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface ISetAlphaInfoPresenter : IPresenterBase
    {
        void Start(int companyId);
        List<Bean> GetShipCompanyIds();
        void ShowMultiView(int shopId,int companyId);
    }
}
