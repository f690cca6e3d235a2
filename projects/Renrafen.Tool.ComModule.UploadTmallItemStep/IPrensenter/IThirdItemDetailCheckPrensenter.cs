/*
 * Declares the item-detail check presenter, which SecondItemRepeatedCheckPrensenter starts once
 * the item check finishes; ReOpenShowResult re-enters it.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter
{
    public  interface IThirdItemDetailCheckPrensenter:ICommonPresenterBase
    {
            void Start(Sp_task spTask);
            void Stop();
            void Dispose();
            void OnNext(Sp_task spTask);
            void GoHomePage();
            void ReOpenShowResult(Sp_task spTask);
    }
}
