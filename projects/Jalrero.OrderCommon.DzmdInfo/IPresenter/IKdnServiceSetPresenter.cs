/*
 * Presenter contract with two Start overloads, one of which takes a company id as a string. It
 * also has two lookups, GetShipCompanyIds and GeetSFTemplate, that each return a Bean list.
 */
using DevExpress.XtraEditors;
using Jalrero.API;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DictData.Dao;
using Jalrero.OrderCommon.Common.DictData.IDao;
using Jalrero.OrderCommon.DzmdInfo.View;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DataReader;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface IKdnServiceSetPresenter : IPresenterBase
    {
        List<Bean> GetShipCompanyIds();
        void Start();
        void Start(string Companyid);
        List<Bean> GeetSFTemplate();
    }
}
