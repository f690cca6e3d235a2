using System.Collections.Generic;
using System.IO;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Export.IService;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.ToolBox.Common;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.ToTaoBaoDataPackage.IPresenter;
using jalrero.ToTaoBaoDataPackage.IService;
using jalrero.ToTaoBaoDataPackage.View;

namespace jalrero.ToTaoBaoDataPackage.Presenter
{
    /// <summary>
    /// 图片审核（描述图片处理）：检测哪些商品的描述图片须搬家（PicMoveCheckService，进度显示在工具页），
    /// 列出它们（PicMoveCheckView），由图片搬家窗口（IPicMovePresenter）处理；下一步把下载的商品导出为淘宝数据包（CSV及同名图片目录）。
    /// </summary>
    public class PicMoveCheckPrensenter : IPicMoveCheckPrensenter, IPresenterBase
    {
        private IExportPackageService _exportPackageService;
        private ExportPackageView _exportPackageView;
        private IPicMoveCheckService _picMoveCheckService;
        private ProgreessBarView _progreessBarView;
        private PicMoveCheckView _picMoveCheckView;

        public PicMoveCheckPrensenter(IPicMoveCheckService picMoveCheckService)
        {
            _picMoveCheckService = picMoveCheckService;
            _picMoveCheckService.InitalPicMoveCheckEventHanlder += (entity) => _progreessBarView.InitialView(entity);
            _picMoveCheckService.PicMoveCheckProgressChanged += (entity) => _progreessBarView.SetProgress(entity);
            _picMoveCheckService.PicMoveCheckEnd += new PicMoveCheckEndEventHandler(PicMoveCheckEnd);
        }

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

        private PicMoveCheckView PicMoveCheckView
        {
            get
            {
                if (_picMoveCheckView == null)
                {
                    _picMoveCheckView = new PicMoveCheckView();
                    _picMoveCheckView.PicMoveCheckPrensenter = this;
                }
                return _picMoveCheckView;
            }
        }

        public void StartCK(Sp_task task)
        {
            _progreessBarView = new ProgreessBarView();
            _progreessBarView.ShowView();
            _picMoveCheckService.StartCheck(task);
        }

        private void PicMoveCheckEnd(Dictionary<int, string> dicItemIdAndNeedMovePicCount, Sp_task spTask)
        {
            if (dicItemIdAndNeedMovePicCount.Count == 0)
            {
                OnNext();
                return;
            }
            PicMoveCheckView.ShowNeedMovePicList(spTask, dicItemIdAndNeedMovePicCount);
        }

        public Dictionary<int, Sp_item> GetDicItemIdAndSpItem(Dictionary<int, string> dicItemIdAndNeedMovePicCount)
        {
            return _picMoveCheckService.GetDicItemIdAndSpItem(dicItemIdAndNeedMovePicCount);
        }

        public void MovePic(IList<int> itemIdList)
        {
            ObjectGetter.GetPresenter<IPicMovePresenter>().MoveItemsPics(itemIdList, 0);
        }

        public void RefreshPicMoveItem(Sp_task task)
        {
            StartCK(task);
        }

        public void StartLastStep()
        {
            ObjectGetter.GetPresenter<IDownLoadResultPresenter>().Start();
        }

        public void OnNext()
        {
            _exportPackageView = new ExportPackageView();
            _exportPackageView.PicMoveCheckPrensenter = this;
            _exportPackageView.ShowView(ExportPackageService.GetDefaultExportPath(SysEnum.Taobao));
        }

        /// <summary>
        /// 把任务的商品导出到所给的CSV文件（淘宝助理5格式），图片放在其旁边的同名目录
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
            ExportPackageService.StartExport(SysEnum.Taobao, _picMoveCheckService.GetItemIdForTaskId(CommonData.Task), fileName, photoPath, true);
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
