/*
 * Declares the product upload result presenter: start for a task, upload products, or go home.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IPresenter
{
    public interface IUploadTmallProductResultPresenter:ICommonPresenterBase
    {
        void GoHomePage();
        void Start(Sp_task spTask);
        void UploadTmallProduct(Sp_task spTask, bool isFirst);
    }
}
