// jalrero.CreateVideo.View.StepView: what the video steps' plain views share (shown in the tool view, a row of buttons, a checked list), written for the views that no part holds.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using jalrero.CreateVideo.Common;

namespace jalrero.CreateVideo.View
{
    /// <summary>
    /// 步骤界面的公共部分
    /// </summary>
    public class StepView : XtraUserControl
    {
        protected readonly Label LblInfo = new Label();
        protected readonly ListView List = new ListView();
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel();

        public StepView(params string[] columns)
        {
            LblInfo.Dock = DockStyle.Top;
            LblInfo.Height = 30;
            _buttons.Dock = DockStyle.Bottom;
            _buttons.Height = 36;
            List.Dock = DockStyle.Fill;
            List.View = System.Windows.Forms.View.Details;
            List.CheckBoxes = true;
            List.FullRowSelect = true;
            foreach (string column in columns)
            {
                List.Columns.Add(column, 260);
            }
            this.Controls.Add(List);
            this.Controls.Add(_buttons);
            this.Controls.Add(LblInfo);
            this.Size = new System.Drawing.Size(950, 535);
        }

        /// <summary>
        /// 加一个按钮
        /// </summary>
        protected SimpleButton AddButton(string text, EventHandler click)
        {
            SimpleButton button = new SimpleButton();
            button.Text = text;
            button.Size = new System.Drawing.Size(84, 25);
            button.Click += click;
            _buttons.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// 在底部按钮行加一个控件
        /// </summary>
        protected void AddControl(Control control)
        {
            _buttons.Controls.Add(control);
        }

        /// <summary>
        /// 在工具界面中显示本界面
        /// </summary>
        protected void Display()
        {
            ToolViewBase toolView = CommonData.ToolView;
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 加一行（Tag为行的编号）
        /// </summary>
        protected void AddRow(object tag, params string[] cells)
        {
            ListViewItem row = new ListViewItem(cells);
            row.Tag = tag;
            List.Items.Add(row);
        }

        /// <summary>
        /// 勾选的行（未勾选时为全部行）的Tag
        /// </summary>
        protected IList<T> CheckedTags<T>(bool allWhenNone)
        {
            IList<T> tags = new List<T>();
            foreach (ListViewItem row in List.Items)
            {
                if (row.Checked) tags.Add((T)row.Tag);
            }
            if (tags.Count == 0 && allWhenNone)
            {
                foreach (ListViewItem row in List.Items) tags.Add((T)row.Tag);
            }
            return tags;
        }

        /// <summary>
        /// 在界面线程上执行
        /// </summary>
        protected void OnUiThread(MethodInvoker action)
        {
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                this.Invoke(action);
                return;
            }
            action();
        }
    }
}
