// Renrafen.Tool.ComModule.Download.Presenter.DownloadPresenter: runs the detail download of a task's shop (missing from the part), written from IDownloadPresenter, the detail services' contract and ServiceRegister's names.
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Download.IPresenter;
using Renrafen.Tool.ComModule.Download.IService;
using Renrafen.Tool.ComModule.Download.Register;
using Renrafen.Tool.ComModule.Download.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Controls;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.Download.Presenter
{
    internal class DownloadPresenter : CommonBasePresenter, IDownloadPresenter
    {
        private IDownloadService _downloadService;
        private IDownloadDetailService _downloadDetailService;
        private RenrafenProgressBar _view;
        private int _taskId;

        public DownloadPresenter(IDownloadService downloadService)
        {
            _downloadService = downloadService;
            RegisterService(_downloadService);
        }

        public event DownloadFinished DownloadFinished;

        public UserControl DisplayView
        {
            get
            {
                if (_view == null)
                {
                    _view = new RenrafenProgressBar();
                }
                return _view;
            }
        }

        /// <summary>
        /// 网店平台的详情下载（按ServiceRegister中的名称）：1淘宝 2拍拍 7阿里巴巴 9京东
        /// </summary>
        public static DownloadDetailEnum GetDownloadDetailEnum(int sysId)
        {
            switch (sysId)
            {
                case 2:
                    return DownloadDetailEnum.DownloadDetail_Paipai;
                case 7:
                    return DownloadDetailEnum.DownloadDetail_Ixvonex;
                case 9:
                    return DownloadDetailEnum.DownloadDetail_Jingdong;
                default:
                    return DownloadDetailEnum.DownloadDetail_Taobao;
            }
        }

        /// <summary>
        /// 下载任务网店的待下载商品的详情，并记录每件商品的下载结果
        /// </summary>
        public void Start(int taskId)
        {
            _taskId = taskId;
            Sp_task task = _downloadService.GetTask(taskId);
            Sys_shop shop = ToolServer.ShopData.GetShopById(task.Shopid);
            DownloadItemInfoViewEntity viewEntity = new DownloadItemInfoViewEntity();
            viewEntity.SourceShop = shop;
            viewEntity.taskId = taskId;
            viewEntity.RecordDownload = true;
            viewEntity.DownloadAllDetail = true;
            _downloadDetailService = ObjectGetter.GetServiceByName<IDownloadDetailService>(GetDownloadDetailEnum(shop.Sysid).ToString());
            _downloadDetailService.ToolCode = ToolCode;
            _downloadDetailService.DownloadItemInfoProgressChanged += DownloadDetailService_ProgressChanged;
            _downloadDetailService.DownloadEnd += DownloadDetailService_DownloadEnd;
            _downloadDetailService.StartDownload(viewEntity);
        }

        public void Stop()
        {
            if (_downloadDetailService != null)
            {
                _downloadDetailService.StopDownload();
            }
        }

        public void Dispose()
        {
            if (_downloadDetailService != null)
            {
                _downloadDetailService.DownloadItemInfoProgressChanged -= DownloadDetailService_ProgressChanged;
                _downloadDetailService.DownloadEnd -= DownloadDetailService_DownloadEnd;
                _downloadDetailService = null;
            }
            if (_view != null)
            {
                _view.Dispose();
                _view = null;
            }
        }

        private void DownloadDetailService_ProgressChanged(ProgressBarViewEntity viewEntity)
        {
            RenrafenProgressBar view = (RenrafenProgressBar)DisplayView;
            view.Initial(viewEntity.TaskInfo, viewEntity.MaxValue, 0);
            view.SetCurrentProgress(viewEntity.CurValue, viewEntity.ProgressInfo);
        }

        private void DownloadDetailService_DownloadEnd(DownloadEndViewEntity viewEntity)
        {
            if (DownloadFinished != null)
            {
                DownloadFinished(_taskId);
            }
        }
    }
}
