// jalrero.CreateVideo.View.EditPicAndAddAudioView: the step "设置视频图片及添加背景音乐" (no part holds it), the plainest form that its presenter's calls need.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IView;
using jalrero.CreateVideo.ViewEntity;

namespace jalrero.CreateVideo.View
{
    /// <summary>
    /// 设置视频图片及添加背景音乐
    /// </summary>
    public class EditPicAndAddAudioView : StepView, IEditPicAndAddAudioView
    {
        private readonly TextBox _txtSearch = new TextBox();
        private readonly TextBox _txtAudio = new TextBox();

        public IEditPicAndAddAudioPresenter EditPicAndAddAudioPresenter { get; set; }

        public EditPicAndAddAudioView()
            : base("商品", "背景音乐")
        {
            _txtSearch.Width = 120;
            _txtAudio.Width = 200;
            AddControl(_txtSearch);
            AddButton("搜索", delegate { BindItems(EditPicAndAddAudioPresenter.SearchSpitemLikeName(_txtSearch.Text)); });
            AddButton("删除", btnDelete_Click);
            AddButton("设置图片", btnSetPic_Click);
            AddControl(_txtAudio);
            AddButton("选择音乐", btnChooseAudio_Click);
            AddButton("添加背景音乐", btnAddAudio_Click);
            AddButton("上一步", delegate { EditPicAndAddAudioPresenter.LastStep(); });
            AddButton("下一步", delegate { EditPicAndAddAudioPresenter.NextStep(); });
            AddButton("重新开始", delegate { EditPicAndAddAudioPresenter.OnRestart(); });
        }

        public void ShowView(IList<Sp_item> listSp_item)
        {
            Display();
            LblInfo.Text = "勾选商品（不勾选为全部商品），为其设置视频图片、添加背景音乐";
            BindItems(listSp_item);
        }

        private void BindItems(IList<Sp_item> listSp_item)
        {
            List.Items.Clear();
            if (listSp_item == null) return;
            foreach (Sp_item item in listSp_item)
            {
                AddRow(item.Id, item.Name, System.IO.File.Exists(item.Shopsortnames) ? item.Shopsortnames : ""); // Shopsortnames holds the shop categories until a music file is added there
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            foreach (int id in CheckedTags<int>(false))
            {
                EditPicAndAddAudioPresenter.DeleteSpitemById(id);
            }
            BindItems(EditPicAndAddAudioPresenter.GetSpItemList());
        }

        private void btnSetPic_Click(object sender, EventArgs e)
        {
            IList<int> ids = CheckedTags<int>(false);
            if (ids.Count != 1)
            {
                XtraMessageBox.Show("请勾选一个要设置图片的商品", "提示");
                return;
            }
            IDictionary<int, ItemPicViewEntity> pics = EditPicAndAddAudioPresenter.OnReplacePic();
            EditPicAndAddAudioPresenter.OnShowReplacePicView(pics, ids[0]);
        }

        private void btnChooseAudio_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "音频文件|*.mp3;*.wav;*.m4a;*.aac|所有文件|*.*";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    _txtAudio.Text = dialog.FileName;
                }
            }
        }

        private void btnAddAudio_Click(object sender, EventArgs e)
        {
            foreach (int id in CheckedTags<int>(true))
            {
                EditPicAndAddAudioPresenter.BatchUpdateAudio(id, _txtAudio.Text);
            }
            BindItems(EditPicAndAddAudioPresenter.GetSpItemList());
        }
    }
}
