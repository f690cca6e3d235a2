// jalrero.CreateVideo.View.SetSingleVideoPicView / SetMultipleVideoPicView: the dialogs that choose one or all of a video's pictures among local files (no part holds them), the plainest form that their presenter's calls need.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.CreateVideo.IView;
using jalrero.CreateVideo.ViewEntity;

namespace jalrero.CreateVideo.View
{
    /// <summary>
    /// 选图片对话框：图片文件一行一个（可浏览选择），确定后交给调用者
    /// </summary>
    public class ChoosePicView : Form
    {
        protected readonly TextBox TxtPaths = new TextBox();
        private readonly bool _multiple;
        private bool _ok;

        public ChoosePicView(bool multiple)
        {
            _multiple = multiple;
            this.Text = multiple ? "选择视频图片（一行一张）" : "选择替换的图片";
            this.Size = new System.Drawing.Size(520, multiple ? 300 : 130);
            TxtPaths.Multiline = multiple;
            TxtPaths.Dock = DockStyle.Fill;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            SimpleButton browse = new SimpleButton();
            browse.Text = "浏览";
            browse.Click += new EventHandler(btnBrowse_Click);
            SimpleButton ok = new SimpleButton();
            ok.Text = "确定";
            ok.Click += delegate { _ok = true; this.Close(); };
            buttons.Controls.Add(browse);
            buttons.Controls.Add(ok);
            this.Controls.Add(TxtPaths);
            this.Controls.Add(buttons);
        }

        /// <summary>
        /// 以对话框显示，列出商品现在的主图
        /// </summary>
        public void ShowView(ItemPicViewEntity viewEntity, IList<Sp_pictures> listpic)
        {
            _ok = false;
            TxtPaths.Text = _multiple && listpic != null ? string.Join(Environment.NewLine, listpic.Select(p => p.Localpath).ToArray()) : string.Empty;
            this.ShowDialog();
        }

        /// <summary>
        /// 确定时的图片文件（取消时为空）
        /// </summary>
        protected IList<string> Paths
        {
            get
            {
                if (!_ok) return null;
                return TxtPaths.Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).Where(p => p.Length > 0).ToList();
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = _multiple;
                dialog.Filter = "图片|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    TxtPaths.Text = string.Join(Environment.NewLine, dialog.FileNames);
                }
            }
        }
    }

    /// <summary>
    /// 替换视频中的一张图片
    /// </summary>
    public class SetSingleVideoPicView : ChoosePicView, ISetSingleVideoPicView
    {
        public SetSingleVideoPicView() : base(false) { }

        public string GetPicLocation()
        {
            IList<string> paths = Paths;
            return paths == null || paths.Count == 0 ? null : paths[0];
        }
    }

    /// <summary>
    /// 重新选择视频的全部图片
    /// </summary>
    public class SetMultipleVideoPicView : ChoosePicView, ISetMultipleVideoPicView
    {
        public SetMultipleVideoPicView() : base(true) { }

        public IList<string> GetIamgeLocationList()
        {
            return Paths;
        }
    }
}
