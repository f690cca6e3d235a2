/*
 * Overwrites the Content of the Sp_itemContent record for one item id, passing an entity that
 * carries only the new content.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ShowItemList.IDao;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.Dao
{
    public class BatchRemoveDao : CommonBaseDao, IBatchRemoveDao
    {
        public void Update(int itemId, string content)
        {
            Session.UpdateByWhere<Sp_itemContent>(new Sp_itemContent { Content = content }, "itemId={0}", itemId);
        }
    }
}
