using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    /// <summary>
    /// 显示图片的面板：Image 为一张（按面板大小缩放）；AddImages 为一排小图标（按面板高度排开，面板随之变宽）
    /// </summary>
    internal class ImagePanel : PanelControl
    {
        private Image _image;
        private readonly List<Image> _images = new List<Image>();

        public ImagePanel()
        {
            this.DoubleBuffered = true;
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; Invalidate(); }
        }

        /// <summary>
        /// 换成这一排图标（空引用的图标跳过）
        /// </summary>
        public void AddImages(IList<Image> images)
        {
            _images.Clear();
            if (images != null)
            {
                foreach (Image img in images)
                {
                    if (img != null) _images.Add(img);
                }
            }
            int size = Math.Max(1, this.Height);
            this.Width = Math.Max(1, _images.Count * (size + 2));
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_image != null)
            {
                e.Graphics.DrawImage(_image, this.ClientRectangle);
            }
            int size = this.ClientSize.Height;
            for (int i = 0; i < _images.Count; i++)
            {
                e.Graphics.DrawImage(_images[i], new Rectangle(i * (size + 2), 0, size, size));
            }
        }
    }

    /// <summary>
    /// 查找工具的条件栏：每个条件一个链接，点击时引发 ConditionClick
    /// </summary>
    internal class ConditionLayoutPanel : FlowLayoutPanel
    {
        public event ConditionClickHandler ConditionClick;

        /// <summary>
        /// 显示条件
        /// </summary>
        public void SetConditions(IList<Bean> conditions)
        {
            this.Controls.Clear();
            if (conditions == null)
            {
                return;
            }
            foreach (Bean bean in conditions)
            {
                LinkLabel link = new LinkLabel();
                link.AutoSize = true;
                link.Text = bean.Name;
                link.Tag = bean;
                link.LinkClicked += new LinkLabelLinkClickedEventHandler(link_LinkClicked);
                this.Controls.Add(link);
            }
        }

        private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (ConditionClick != null)
            {
                ConditionClick(this, (Bean)((Control)sender).Tag);
            }
        }
    }
}
