/*
 * Reads Sp_property rows for an item through the inherited Session, using where-templates whose
 * {0} and {1} slots are filled from an object array. The single-argument GetList also attaches
 * each row's system property from ToolServer.ProductData, while the other two lookups return rows
 * as the query gives them.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    public class SpPropertyDao : CommonBaseDao, ISpPropertyDao
    {
        public IList<Sp_property> GetList(int itemId)
        {
            IList<Sp_property> list = new List<Sp_property>();
            // A non-positive itemId skips the query and yields an empty list, and a null query
            // result is also replaced by an empty list, so this overload never returns null.
            if (itemId > 0)
            {
                list = Session.GetEntityListByWhere<Sp_property>("itemId={0}", new object[] { itemId });
                if (list == null)
                {
                    list = new List<Sp_property>();
                }
                foreach (Sp_property sp in list)
                {
                    // One ProductData lookup per row, keyed by that row's Propertyid.
                    Renrafen.ToolBox.DbEntity.Sys_sysProperty sysProperty = ToolServer.ProductData.GetPropertyById(sp.Propertyid);
                    sp.SysProperty = sysProperty;
                }
            }

            return list;
        }
        public IList<Sp_property> GetList(int itemId, int propertyId)
        {
            IList<Sp_property> list = new List<Sp_property>();
            var session = Session;
            // Both ids must be positive, else the empty list comes back without a query.
            if (propertyId > 0 && itemId > 0)
            {
                list = session.GetEntityListByWhere<Sp_property>("itemId={0} and propertyId={1}", new object[] { itemId, propertyId });
            }
            return list;
        }

        public Sp_property GetProperty(int itemId, string value)
        {
            return Session.GetFristEntityByWhere<Sp_property>("itemId={0} and value={1}", new object[]{itemId,value});
        }
    }
}
