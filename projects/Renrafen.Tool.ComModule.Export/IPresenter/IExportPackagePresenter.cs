// Renrafen.Tool.ComModule.Export.IPresenter: the export presenter that the mobile-description tools' ExportMobileDescPrensenter calls; no part holds it, so it is written from those calls.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Export.IPresenter
{
    /// <summary>导出结束（所导出商品的id）</summary>
    public delegate void ExportFinished(IList<int> listItemId);

    public interface IExportPackagePresenter
    {
        string ToolCode { get; set; }
        event ExportFinished ExportPackageFinished;
        UserControl DisplayView { get; }
        int SuccessCount { get; }
        int FailureCount { get; }
        void StartWirelessDesc(IList<int> itemIdList, int sysId, string fileName, string photoPath);
    }
}
