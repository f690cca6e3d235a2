/*
 * Looks up every Tool_rel row whose toolCode equals the given code, using a fresh session obtained
 * from BaseDao.
 */
using System.Collections.Generic;

using Renrafen.ToolBox.Dao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;

namespace Renrafen.ToolBox.Dao
{
    class AssemblyLoaderDao : BaseDao, IAssemblyLoaderDao
    {
        public IList<Tool_rel> GetRelTools(string toolCode)
        {
            return this.Session.GetEntityListByWhere<Tool_rel>("toolCode={0}", new object[1] { toolCode });
        }
    }
}
