/*
 * Regenerates mobile descriptions for a chosen set of online keys and then refreshes the caller's
 * result list. Start stores the keys and the calling result presenter, starts regeneration in the
 * service and opens the progress dialog. The service's initialise, progress and end events drive
 * that dialog. On completion the dialog is closed, and the items regenerated for the current task
 * are passed back to the stored presenter.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.ToolBox.Common;
using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.IPresenter;
using jalrero.WirelessDesc.IService;
using jalrero.WirelessDesc.View;

namespace jalrero.WirelessDesc.Presenter
{
    public class ReCreateDescPresenter : IReCreateDescPresenter
    {
        #region private
        private IList<string> _listOnlineKeys;
        private ICreateMobileDescService _createMobileDescService;
        private ICreateResultService _createResultService;
        private ReCreateDescView _reCreateDescView;
        private ICreateResultPresenter _createResultPresenter;
        #endregion

        public ReCreateDescPresenter(ICreateMobileDescService createMobileDescService, ICreateResultService createResultService)
        {
            _createMobileDescService = createMobileDescService;
            _createResultService = createResultService;
            // All three service events are subscribed in the constructor. The handlers write to
            // the backing view field, so they rely on the view already existing when the events
            // fire.
            _createMobileDescService.InitalCreateMobileDescEventHanlder += new InitalCreateMobileDescEventHandler(InitalCreateMobileDesc);
            _createMobileDescService.CreateMobileDescProgressChanged += new ProgressChangedEventHandler(ProgressChangedEvent);
            _createMobileDescService.CreateMobileDescEnd += new CreateMobileDescEndEventHandler(DownLoadEndEvent);

        }

        #region props
        public ReCreateDescView ReCreateDescView
        {
            get
            {
                if (_reCreateDescView == null)
                {
                    _reCreateDescView = new ReCreateDescView();
                    _reCreateDescView.ReCreateDescPresenter = this;
                }
                return _reCreateDescView;
            }
        }

        #endregion

        /// <summary>
        /// 重新生成
        /// </summary>
        /// <param name="listOnlineKeys"></param>
        public void Start(ICreateResultPresenter presenter, IList<string> listOnlineKeys)
        {
            // Keys and caller are stored because DownLoadEndEvent needs both once the service
            // reports completion.
            _listOnlineKeys = listOnlineKeys;
            _createResultPresenter = presenter;
            // Regeneration is started before the dialog is shown, and the dialog is then updated
            // through the service events.
            _createMobileDescService.ReGenerateMobileDesc(listOnlineKeys);
            ReCreateDescView.ShowDialog();
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            _createMobileDescService.Stop();
        }


        /// <summary>
        /// 下载详情进度条
        /// </summary>
        /// <param name="viewEntity"></param>
        public void ProgressChangedEvent(ProgressBarViewEntity viewEntity)
        {
            _reCreateDescView.SetProgress(viewEntity);
        }

        /// <summary>
        /// 详情下载完毕。接下来
        /// </summary>
        public void DownLoadEndEvent()
        {
            // Marks generation as finished before the dialog is closed.
            _reCreateDescView._isExec = false;//生成完成
            _reCreateDescView.Close();//关闭显示重新生成明细
            //获取生成成功的商品，刷新选中商品的详情
            var listSpGenerateItem = _createResultService.GetGenerateItem(CommonData.Task.Id, _listOnlineKeys);
            _createResultPresenter.RefreshGenerate(listSpGenerateItem);
        }

        /// <summary>
        /// 初始化进度条
        /// </summary>
        /// <param name="viewEntity"></param>
        public void InitalCreateMobileDesc(ProgressBarViewEntity viewEntity)
        {
            _reCreateDescView.InitialView(viewEntity);
        }

    }
}
