// jalrero.CreateVideo.View.VideoDetailsView: the step "主图视频详情" (no part holds it), the plainest form that its presenter's calls need; the export folder is the user setting that the export reads.
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IView;

namespace jalrero.CreateVideo.View
{
    /// <summary>
    /// 主图视频详情
    /// </summary>
    public class VideoDetailsView : StepView, IVideoDetailsView
    {
        private IVideoDetailsPresenter _presenter;
        private readonly TextBox _txtSearch = new TextBox();
        private readonly TextBox _txtExportPath = new TextBox();

        public VideoDetailsView()
            : base("商品", "视频文件")
        {
            _txtSearch.Width = 120;
            _txtExportPath.Width = 220;
            AddControl(_txtSearch);
            AddButton("搜索", delegate { _presenter.OnQueryVideoDetails(_txtSearch.Text); });
            AddButton("删除", delegate
            {
                _presenter.OnDeleteItem(new List<int>(CheckedTags<int>(false)));
                _presenter.OnQueryVideoDetails(_txtSearch.Text);
            });
            AddButton("上一步", delegate { _presenter.LastStep(); });
            AddControl(_txtExportPath);
            AddButton("导出视频", delegate
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "MianImageVideo", "ExprotVideoPath", _txtExportPath.Text);
                _presenter.NextStep();
            });
            AddButton("重新开始", delegate { _presenter.OnRestart(); });
        }

        public void ShowView(IVideoDetailsPresenter presenter, IList<VideoDetails> videoDetailsList, CreateVideoEndViewEntity viewEntity)
        {
            _presenter = presenter;
            Display();
            LblInfo.Text = viewEntity == null ? "已生成的主图视频" : "共" + viewEntity.TotalCount + "个商品，成功生成" + viewEntity.SuccessCount + "个，失败" + viewEntity.FailCount + "个";
            _txtExportPath.Text = ToolServer.ConfigData.GetUserConfig("AppConfig", "MianImageVideo", "ExprotVideoPath", "");
            ShowDetailsResult(videoDetailsList);
        }

        public void ShowDetailsResult(IList<VideoDetails> videoDetailsList)
        {
            List.Items.Clear();
            if (videoDetailsList == null) return;
            foreach (VideoDetails video in videoDetailsList)
            {
                AddRow(video.ItemId, video.Name, video.VideoPath);
            }
        }
    }
}
