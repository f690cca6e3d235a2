// Renrafen.Tool.ComModule.Item.View: the description views that the description presenters open and no part holds (DescView, EditDescView, IxvonexDescView), in their plainest working form: the description in the Commom HTML editor with the buttons their presenters' calls need.
using System;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Commom.HtmlEditor;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.View
{
    /// <summary>
    /// 商品描述页
    /// </summary>
    public class DescView : UserControl, IDescView, IViewBase
    {
        private readonly HtmlEditor _editor = new HtmlEditor { Dock = DockStyle.Fill };
        private readonly Button _btnLocalPhoto = new Button { Text = "插入本地图片", AutoSize = true, Visible = false };

        public DescView()
        {
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            Button btnRemove = new Button { Text = "删除无用图片", AutoSize = true };
            Button btnClearA = new Button { Text = "清除链接", AutoSize = true };
            btnRemove.Click += (s, e) => RemoveUselessPictures();
            btnClearA.Click += (s, e) => DescPresenter.OnClearATag();
            _btnLocalPhoto.Click += (s, e) => InsertLocalPhoto();
            bar.Controls.AddRange(new Control[] { btnRemove, btnClearA, _btnLocalPhoto });
            Controls.Add(_editor);
            Controls.Add(bar);
        }

        public IDescPresenter DescPresenter { get; set; }

        public string BodyHtml
        {
            get { return _editor.BodyHtml; }
            set { _editor.BodyHtml = value; }
        }

        public void RemoveUselessPictures()
        {
            DescPresenter.OnRemoveUselessPictures();
        }

        public void ShowMessage(string msg)
        {
            MessageBox.Show(msg, "提示");
        }

        public void VisibleLocalPhoto()
        {
            _btnLocalPhoto.Visible = true;
        }

        private void InsertLocalPhoto()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "图片|*.jpg;*.jpeg;*.png;*.gif;*.bmp" })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    BodyHtml += string.Format("<img src=\"{0}\" />", dialog.FileName);
                }
            }
        }
    }

    /// <summary>
    /// 描述编辑窗体
    /// </summary>
    public class EditDescView : Form, IEditDescView, IViewBase
    {
        private readonly Panel _body = new Panel { Dock = DockStyle.Fill };

        public EditDescView()
        {
            Text = "编辑描述";
            Width = 900;
            Height = 640;
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            Button btnOk = new Button { Text = "确定", AutoSize = true };
            Button btnCancel = new Button { Text = "取消", AutoSize = true };
            Button btnRemovePics = new Button { Text = "删除无用图片", AutoSize = true };
            btnOk.Click += (s, e) => { EditDescPresenter.OnOK(); Close(); };
            btnCancel.Click += (s, e) => Close();
            btnRemovePics.Click += (s, e) => EditDescPresenter.OnRemovePics();
            bar.Controls.AddRange(new Control[] { btnCancel, btnOk, btnRemovePics });
            Controls.Add(_body);
            Controls.Add(bar);
        }

        public IEditDescPresenter EditDescPresenter { get; set; }

        public void LoadView(UserControl descView)
        {
            _body.Controls.Clear();
            descView.Dock = DockStyle.Fill;
            _body.Controls.Add(descView);
        }

        public void ShowView()
        {
            ShowDialog();
        }
    }

    /// <summary>
    /// 阿里巴巴商品描述页
    /// </summary>
    public class IxvonexDescView : UserControl, IIxvonexDescView
    {
        private readonly HtmlEditor _editor = new HtmlEditor { Dock = DockStyle.Fill };

        public IxvonexDescView()
        {
            Controls.Add(_editor);
        }

        public IIxvonexDescPresenter IxvonexDescPresenter { get; set; }

        public string BodyHtml
        {
            get { return _editor.BodyHtml; }
            set { _editor.BodyHtml = value; }
        }

        /// <summary>
        /// 商品的描述（编辑器中的描述）
        /// </summary>
        public string Html
        {
            get { return _editor.BodyHtml; }
            set { _editor.BodyHtml = value; }
        }

        public void InitIxvonexContent(string content)
        {
            Html = content;
        }

        /// <summary>
        /// 打开描述页时进入编辑器
        /// </summary>
        public void FillDetails()
        {
            _editor.Focus();
        }
    }
}
