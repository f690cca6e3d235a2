// jalrero.WirelessDesc.View: the export-path dialog and the upload bar that CreateResultPresenter holds (no part holds them); the plainest form of its calls. The export and upload themselves are out of the build (see the csproj).
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.WirelessDesc.IPresenter;

namespace jalrero.WirelessDesc.View
{
    /// <summary>
    /// 设置CSV格式文件的导出路径
    /// </summary>
    public class SetExportPathView : Form
    {
        public ICreateResultPresenter CreateResultPresenter { get; set; }

        public void InialData()
        {
        }
    }

    /// <summary>
    /// 上传手机详情的进度条
    /// </summary>
    public class UploadItemBarView : XtraUserControl
    {
    }
}
