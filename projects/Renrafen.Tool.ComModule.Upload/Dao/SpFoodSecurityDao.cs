/*
 * Reads the food-security row that belongs to one item through the inherited session. An itemId of
 * 0 returns null before any query is made; any other id returns the first row whose itemId
 * matches.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class SpFoodSecurityDao : CommonBaseDao, ISpFoodSecurityDao
    {
        public Sp_foodSecurity GetEntityByItemId(int itemId)
        {
            if (itemId == 0)
                return null;
            var session = this.Session;
            Sp_foodSecurity foodSecurity = session.GetFristEntityByWhere<Sp_foodSecurity>("itemId={0}", new object[] { itemId });
            return foodSecurity;
        }
    }
}
