/*
 * Declares a service class for the third step, the item-detail check. It adds no fields or methods
 * of its own. Whatever it provides comes from CommonBaseService, and it is bound to
 * IThirdItemDetailCheckService so callers depend on that interface.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IService;
using Renrafen.ToolBox.DbEntity;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.UploadTmallItemStep.View;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter;
using Renrafen.Tool.ComModule.UploadTmallItemStep.Prensenter;
using Renrafen.ToolBox.Engine;
using Renrafen.Tool.ComModule.ItemCheck;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using Renrafen.Tool.ComModule.RefreshItemList;
using Renrafen.Tool.ComModule.RefreshItemList.IPresenter;
using Renrafen.Tool.ComModule.RefreshItemList.Presenter;
using Renrafen.Tool.ComModule.ShowItemList.Common;
using RenrafenCommonUtil;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Service
{
    public class ThirdItemDetailCheckService : CommonBaseService, IThirdItemDetailCheckService
    {
        /// <summary>
        /// Parameterless constructor with an empty body, so creating the service does no setup
        /// beyond what the base class does.
        /// </summary>
        public ThirdItemDetailCheckService()
        {
            
        }
    }
}
