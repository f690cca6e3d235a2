// jalrero.CreateVideo.View.VideoSettingView: the step "视频设置" (no part holds it), the plainest form that its presenter's calls need.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IView;

namespace jalrero.CreateVideo.View
{
    /// <summary>
    /// 视频设置：勾选要生成主图视频的商品
    /// </summary>
    public class VideoSettingView : StepView, IVideoSettingView
    {
        private IVideoSettingPresenter _presenter;
        private IList<Sp_item> _items;

        public VideoSettingView()
            : base("商品", "背景音乐")
        {
            AddButton("上一步", delegate { _presenter.LastStep(); });
            AddButton("生成视频", delegate
            {
                IList<int> ids = CheckedTags<int>(true);
                IList<Sp_item> chosen = new List<Sp_item>();
                foreach (Sp_item item in _items)
                {
                    if (ids.Contains(item.Id)) chosen.Add(item);
                }
                _presenter.OnNextStep(chosen);
            });
        }

        public void ShowView(IVideoSettingPresenter presenter)
        {
            _presenter = presenter;
            Display();
            LblInfo.Text = "勾选要生成主图视频的商品（不勾选为全部商品）";
            List.Items.Clear();
            _items = presenter.GetSp_ItemList();
            foreach (Sp_item item in _items)
            {
                AddRow(item.Id, item.Name, System.IO.File.Exists(item.Shopsortnames) ? item.Shopsortnames : ""); // Shopsortnames holds the shop categories until a music file is added there
            }
        }
    }
}
