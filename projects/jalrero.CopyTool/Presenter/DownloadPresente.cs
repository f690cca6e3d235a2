/*
 * Wraps a shared download presenter for the copy tool: Start embeds that presenter's display in a
 * local DownloadView, shows it on the CommonForm singleton and starts the download for the form's
 * TmpTaskid. When the download reports a finished task id of at least 1, control passes to the
 * ITransSortPresente step with that id, and this wrapper disposes its presenter and view. Stop
 * does the same teardown on demand, and also stops the download and unsubscribes.
 */
using System;
using jalrero.CopyTool.Common;
using jalrero.CopyTool.IPresenter;
using jalrero.CopyTool.IService;
using jalrero.CopyTool.View;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Download.IPresenter;
using Renrafen.ToolBox.Common;


namespace jalrero.CopyTool.Presenter
{
    public class DownloadPresente : IDownloadPresente, IPresenterBase
    {
        private IDownloadPresenter _downloadPresenter;
        private readonly IDownloadService _downloadServi;
        private DownloadView _downloadView;

        public DownloadPresente(IDownloadService downloadServi)
        {
            _downloadServi = downloadServi;
        }

        public IDownloadPresenter Presenter
        {
            get
            {
                // The inner presenter is resolved once, given the tool code and subscribed to
                // DownloadFinished here, so the first read in Start wires the event before the
                // download begins. The subscription reads Presenter again, which now returns the
                // field just set.
                if (_downloadPresenter == null)
                {
                    _downloadPresenter = ObjectGetter.GetPresenter<IDownloadPresenter>();
                    _downloadPresenter.ToolCode = CommonData.ToolCode;
                    Presenter.DownloadFinished += DownloadPresenterFinished;
                }
                return _downloadPresenter;
            }
            // A presenter assigned through this setter is not subscribed to DownloadFinished, so
            // its completion will not start the next step.
            set { _downloadPresenter = value; }
        }

        public DownloadView View
        {
            get
            {
                if (_downloadView == null)
                {
                    _downloadView = new DownloadView();
                    _downloadView.Presenter = this;
                }
                return _downloadView;
            }
        }

        public void Start()
        {
            var downloadView =  Presenter.DisplayView;
            View.LoadView(downloadView);
            CommonForm.GetInstance().LoadView(View);
            Presenter.Start(CommonForm.GetInstance().TmpTaskid);
        }


        public void Dispose()
        {
            if (_downloadView != null)
            {
                // Clearing Parent detaches the view from its container before disposal, and
                // nulling the field lets View build a fresh one on the next Start.
                _downloadView.Parent = null;
                _downloadView.Dispose();
                _downloadView = null;
            }
        }

        public void Stop()
        {
            if (_downloadPresenter != null)
            {
                _downloadPresenter.Stop();
                _downloadPresenter.DownloadFinished -= DownloadPresenterFinished;
                _downloadPresenter.Dispose();
                _downloadPresenter = null;
            }
            Dispose();
        }

        private void DownloadPresenterFinished(int taskDownloadID)
        {
            try
            {
                // Ids below 1 leave the download screen as it is; for example an id of 0 starts
                // nothing and disposes nothing.
                if (taskDownloadID < 1) return;
                var transSortPresenter = ObjectGetter.GetPresenter<ITransSortPresente>();
                transSortPresenter.Start(taskDownloadID);
                Presenter.Dispose();
                Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
    }
}
