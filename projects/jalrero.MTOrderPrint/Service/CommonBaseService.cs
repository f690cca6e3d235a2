/*
 * Base class for services: derived classes hand data-access objects to RegisterDao, which appends
 * each one to a private list, keeping duplicates.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Map;
using Pdd.Api.Util.RPC;
using Pdd.Api.Request;


namespace jalrero.MTOrderPrint.Service
{
    public class CommonBaseService  
    {
        private IList<ICommonDaoBase> _daoList = new List<ICommonDaoBase>();

      
        protected void RegisterDao(ICommonDaoBase dao)
        {
            _daoList.Add(dao);
        }
    }
}
