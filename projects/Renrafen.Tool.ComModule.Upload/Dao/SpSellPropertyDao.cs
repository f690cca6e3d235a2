/*
 * Reads the sell-property records of one item from the database through the session inherited from
 * the base DAO.
 */
using System.Collections.Generic;
using Renrafen.DataUtil;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Upload.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using System.Data.OleDb;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    /// <summary>
    /// Sp_sellPropertyDao类
    /// </summary>
    class SpSellPropertyDao : CommonBaseDao, ISpSellPropertyDao
    {
        /// <summary>
        /// 根据商品Id查询信息
        /// </summary>
        /// <param name="itemId">商品id</param>
        /// <returns>dataSet</returns>
        public IList<Sp_sellProperty> GetListByItemId(int itemId)
        {
            Session session;
            session = Session;
            // The where template's {0} is filled with itemId, so item 42 queries itemId=42.
            return session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", itemId);
        }
    }
}
