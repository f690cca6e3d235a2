// jalrero.ToTaoBaoDataPackage.IDao.IPicMoveCheckDao: the interface of PicMoveCheckDao (the picture check's reads), written from it; no part holds it.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.IDao
{
    public interface IPicMoveCheckDao
    {
        IList<int> GetItemIdForTaskId(int taskId);

        Dictionary<int, Sp_item> GetDicItemIdAndSpItem(Dictionary<int, string> dicItemIdAndNeedMovePicCount);
    }
}
