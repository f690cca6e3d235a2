/*
 * Declares the export presenter. It exposes its WinForms control and is started with a list of
 * export entities, optionally flagged as a batch edit. OnExprot runs an export of chosen item ids
 * to a file name and photo path.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Upload.IPresenter
{
    public interface IExportPresenter : ICommonPresenterBase
    {
        UserControl ExportView { get; }
       
        void Start(IList<ExportViewEntity> exportViewEntityList);
        void Start(IList<ExportViewEntity> exportViewEntityList, bool isBatchEdit);
        void OnExprot(SysEnum exportEnum, IList<int> itemIdList, string fileName, string photoPath,bool taobao5CSV);
    }
}
