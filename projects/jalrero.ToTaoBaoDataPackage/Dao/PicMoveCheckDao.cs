/*
 * Reads item data for picture-move checks. One method lists the distinct ids of a task's items
 * with del=0. The other loads id, name and photo for each key of a given dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.ToTaoBaoDataPackage.IDao;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.Common;
using System.Windows.Forms;
using Tool;
using Renrafen.CommonUtil;
using jalrero.ComModule.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.Dao
{
    public class PicMoveCheckDao : CommonBaseDao, IPicMoveCheckDao
    {
        #region IPicMoveCheckDao 成员

        public IList<int> GetItemIdForTaskId(int taskId)
        {
            IList<int> idList = new List<int>();
            // Only the id column is fetched, limited to the task and to rows with del=0.
            IList<Sp_item> iList = Session.GetEntityListByWhere<Sp_item>("taskId = {0} and del=0", new object[] { taskId }, new string[] { "id" });
            foreach (Sp_item item in iList)
            {
                // The Contains check drops repeated ids and keeps first-seen order, but it scans
                // the whole list each time.
                if (!idList.Contains(item.Id))
                {
                    idList.Add(item.Id);
                }
            }
            return idList;
        }


        public Dictionary<int, Sp_item> GetDicItemIdAndSpItem(Dictionary<int, string> dicItemIdAndNeedMovePicCount)
        {
            Dictionary<int, Sp_item> dic = new Dictionary<int, Sp_item>();
            // Only the keys are used; the string values are ignored. Each key costs one separate
            // lookup.
            foreach (int key in dicItemIdAndNeedMovePicCount.Keys)
            {
                Sp_item item = Session.GetEntityByKey<Sp_item>(key, new string[] { "id", "name", "photo" });
                // The keys come from a dictionary, so Add never receives a duplicate key.
                dic.Add(key, item);
            }
            return dic;
        }
        #endregion
    }
}
