/*
 * Reads and writes an item's picture rows through the inherited session. GetList returns the rows
 * in display order and never returns null. UpdateSpPic writes each given row back by its key.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IDao;

namespace Renrafen.Tool.ComModule.Upload.Dao
{
    class SpPicturesDao :CommonBaseDao, ISpPicturesDao
    {
        public IList<Sp_pictures> GetList(int itemId)
        {
            IList<Sp_pictures> SpPicList = null;
            Session session = Session;
            // Rows are ordered by picIndex, and id breaks ties, so two pictures with the same
            // picIndex come back in ascending id order.
            SpPicList = session.GetEntityListByWhere<Sp_pictures>("itemId={0} order by picIndex asc,id asc", new object[] { itemId });

            // A null result is replaced with an empty list so callers can iterate without checking
            // for null.
            if (SpPicList == null)
                SpPicList = new List<Sp_pictures>();

            return SpPicList;
        }


        public void UpdateSpPic(IList<Sp_pictures> spPicList)
        {
            Session session = Session;
            // Each row is written with its own UpdateByKey call, one call per list entry.
            foreach (Sp_pictures spPic in spPicList)
            {
                session.UpdateByKey<Sp_pictures>(spPic);
            }
        }

    }
}
