/*
 * Reads an item's saved old name and writes a new name back to the same item, both through the
 * inherited Session and keyed by the item id. Reading is a single keyed fetch, while writing
 * builds a partial entity holding only the id and the new name.
 */
using Renrafen.Tool.ComModule.ShowItemList.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.DataUtil;

namespace Renrafen.Tool.ComModule.ShowItemList.Dao
{
    class NameRestoreDao : CommonBaseDao, INameRestoreDao
    {
        /// <summary>
        /// 取出Id为itemId的Oldname
        /// </summary>
        /// <param name="itemId">商品ID</param>
        /// <returns>商品的OldName</returns>
        public string GetOldName(int itemId)
        {
            // The id and the Oldname column name are passed along with the key, and only Oldname
            // is read from the returned entity.
            Sp_item item=Session.GetEntityByKey<Sp_item>(itemId, "id","Oldname");
            return item.Oldname;
        }
        /// <summary>
        /// 更新id对应的商品Name
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="name">商品Name</param>
        public void Updatename(int id, string name)
        {
            // A null or empty name makes the call do nothing, so an item's name is never
            // overwritten with blank text here.
            if (!string.IsNullOrEmpty(name))
            {
                Sp_item item = new Sp_item() { Id = id, Name = name };
                Session.UpdateByKey(item);
            }
        }
    }
}
