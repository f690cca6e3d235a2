/*
 * Declares a data-access class that adds nothing to BaseDao's inherited session and configuration
 * helpers.
 */
using Renrafen.ToolBox.Business.IDao;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.Dao
{
    class ChargeDao : Renrafen.ToolBox.Dao.BaseDao, IChargeDao
    {
    }
}
