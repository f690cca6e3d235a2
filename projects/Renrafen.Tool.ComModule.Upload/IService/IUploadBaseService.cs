/*
 * Declares one upload step for a single task detail, which returns an UploadMessage, plus a check
 * for a move-photo prompt.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.IService
{
    interface IUploadBaseService : ICommonServiceBase
    {
        UploadMessage Upload(Sp_uploadTaskDetail uploadTaskDetail);
        bool IfNeedAlertMovePhoto();
    }
}
