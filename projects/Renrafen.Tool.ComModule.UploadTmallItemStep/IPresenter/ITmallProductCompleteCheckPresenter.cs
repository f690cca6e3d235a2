/*
 * Declares the presenter for the product completeness check: start, stop, show results, and upload
 * all or failed products, each upload taking an isFirst flag.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IPresenter
{
    public interface ITmallProductCompleteCheckPresenter:ICommonPresenterBase
    {
        void GoHomePage();
        void Stop();
        void Start(Sp_task spTask);
        void ShowTmallProductResult(Sp_task spTask);
        void UploadTmallProduct(Sp_task spTask, bool isFirst);
        void UploadFailTmallProduct(Sp_task spTask, bool isFirst);
    }
}
