/*
 * Passes each province read and write for a template id, and the ship template lookup, straight to
 * the data-access object supplied at construction, adding no checks or changes of its own.
 */
using System.Collections.Generic;
using Jalrero.OrderCommon.LogisticsTmp.IService;
using Jalrero.OrderCommon.LogisticsTmp.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
namespace Jalrero.OrderCommon.LogisticsTmp.Service
{
   public class DefaultProvinceService: IDefaultProvinceService, IServiceBase
    {
       private IDefaultProvinceDao _dao;
       public DefaultProvinceService(IDefaultProvinceDao dao)
        {
            this._dao = dao;
        }
       public string getProvincesById(int tempId)
       {
           return _dao.getProvincesById(tempId);
       }

       /// <summary>
       /// The provinces string is passed on unchanged together with its template id.
       /// </summary>
       public void SaveProvinces(int tempId, string provinces)
       {
           _dao.SaveProvinces(tempId, provinces);
       }
       public IList<Sys_shipTemplate> GetNotNullUsesShipTemplate()
       {
           return _dao.GetNotNullUsesShipTemplate();
       }
    }
}
