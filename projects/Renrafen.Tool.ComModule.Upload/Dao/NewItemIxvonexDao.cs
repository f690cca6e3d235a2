/*
 * Reads and updates an item's marketplace record, looked up by item id. Each call opens a fresh
 * session through the base class, so ToolCode must be set first or the session getter throws.
 */
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class NewItemIxvonexDao : CommonBaseDao, INewItemIxvonexDao
    {

        #region INewItemIxvonexDao 成员

        public Sp_ixvonexItem GetIxvonexItem(int itemId)
        {
            return Session.GetFristEntityByWhere<Sp_ixvonexItem>("itemid={0}", itemId);
        }

        public void UpdateIxvonexItem(Sp_ixvonexItem item)
        {
            Session.UpdateByKey<Sp_ixvonexItem>(item);
        }

        #endregion

    }
}
