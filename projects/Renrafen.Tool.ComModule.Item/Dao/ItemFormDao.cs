/*
 * Loads one Sp_item row by its integer key through the Session inherited from CommonBaseDao, and
 * returns it to the caller without changes.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.DataDal.Hql;

using Renrafen.Tool.ComModule.Item.DbEntity;
using Renrafen.Tool.ComModule.Item.IDao;
using Renrafen.Tool.ComModule.DbEntity;



namespace Renrafen.Tool.ComModule.Item.Dao
{
    public class ItemFormDao: CommonBaseDao, IItemFormDao
    {
        public Sp_item GetSpItem(int itemId)
        {
            Sp_item spItem = Session.GetEntityByKey<Sp_item>(itemId);
            return spItem;
        }
    }
}
