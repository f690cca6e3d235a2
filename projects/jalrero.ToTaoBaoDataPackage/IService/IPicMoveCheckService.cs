// jalrero.ToTaoBaoDataPackage.IService.IPicMoveCheckService: the interface of this tool's PicMoveCheckService (which items' descriptions hold
// pictures to move), written from it and its presenter; no part holds it.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.IService
{
    public interface IPicMoveCheckService
    {
        event PicMoveCheckProgressChangedEventHandler PicMoveCheckProgressChanged;
        event PicMoveCheckEndEventHandler PicMoveCheckEnd;
        event InitalPicMoveCheckEventHandler InitalPicMoveCheckEventHanlder;

        IList<int> GetItemIdForTaskId(Sp_task spTask);

        Dictionary<int, Sp_item> GetDicItemIdAndSpItem(Dictionary<int, string> dicItemIdAndNeedMovePicCount);

        void Stop();

        void StartCheck(Sp_task spTask);
    }
}
