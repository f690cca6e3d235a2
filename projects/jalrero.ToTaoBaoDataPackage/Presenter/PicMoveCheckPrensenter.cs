using System.IO;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.ToolBox.Common;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.IPresenter;
using jalrero.ToTaoBaoDataPackage.View;

namespace jalrero.ToTaoBaoDataPackage.Presenter
{
    /// <summary>
    /// 图片审核后导出数据包。审核图片的界面（PicMoveCheckView）不在本工具的构建中（见项目文件），
    /// 所以开始审核即进入其下一步：把下载的商品导出为淘宝数据包（CSV及同名图片目录）。
    /// </summary>
    public class PicMoveCheckPrensenter : IPicMoveCheckPrensenter, IPresenterBase
    {
        private IExportPackageService _exportPackageService;
        private ExportPackageView _exportPackageView;

        private IExportPackageService ExportPackageService
        {
            get
            {
                if (_exportPackageService == null)
                {
                    _exportPackageService = ObjectGetter.GetService<IExportPackageService>();
                    _exportPackageService.ToolCode = CommonData.ToolCode;
                    _exportPackageService.ProgressChanged += (entity) => _exportPackageView.SetProgress(entity.CurValue, entity.MaxValue, entity.ProgressInfo);
                    _exportPackageService.ExportCompleted += new ExportCompletedEventHandler(ExportCompleted);
                }
                return _exportPackageService;
            }
        }

        public void StartCK(Sp_task task)
        {
            _exportPackageView = new ExportPackageView();
            _exportPackageView.PicMoveCheckPrensenter = this;
            _exportPackageView.ShowView(ExportPackageService.GetDefaultExportPath(SysEnum.Taobao));
        }

        /// <summary>
        /// 导出到所给的CSV文件，图片放在其旁边的同名目录
        /// </summary>
        public void OnExport(string fileName)
        {
            string message;
            if (!ExportPackageService.CheckPath(fileName, out message))
            {
                XtraMessageBox.Show(message, "导出数据包");
                return;
            }
            string photoPath = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName));
            _exportPackageView.SetBtnEnable(false);
            ExportPackageService.StartExport(SysEnum.Taobao, fileName, photoPath);
        }

        public void GoHomePage()
        {
            ObjectGetter.GetPresenter<ISelectShopAndItemPresenter>().ShowView();
        }

        private void ExportCompleted(int successCount, int failureCount)
        {
            _exportPackageView.SetBtnEnable(true);
            XtraMessageBox.Show(string.Format("成功了{0}条,失败了{1}条", DataConvert.ToString(successCount), DataConvert.ToString(failureCount)), "导出数据包");
        }
    }
}
