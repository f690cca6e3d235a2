// jalrero.WirelessDesc.View.OperateTipsView: the resume prompt that OperateTipsPresenter opens (no part of this tool holds it), written after the Create Video tool's copy.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.IPresenter;

namespace jalrero.WirelessDesc.View
{
    /// <summary>
    /// 操作提示界面：显示上次任务做到哪一步，可继续上次任务或开始新任务
    /// </summary>
    public class OperateTipsView : XtraUserControl
    {
        private readonly Label _lblLastOperate = new Label();
        private readonly SimpleButton _btnContinue = new SimpleButton();
        private readonly SimpleButton _btnNewTask = new SimpleButton();

        /// <summary>
        /// 操作提示Presenter
        /// </summary>
        public IOperateTipsPresenter OperateTipsPresenter { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public OperateTipsView()
        {
            _lblLastOperate.AutoSize = true;
            _lblLastOperate.Location = new System.Drawing.Point(20, 20);
            _btnContinue.Text = "继续上次任务";
            _btnContinue.Location = new System.Drawing.Point(20, 60);
            _btnContinue.Size = new System.Drawing.Size(120, 25);
            _btnContinue.Click += new EventHandler(btnContinue_Click);
            _btnNewTask.Text = "开始新任务";
            _btnNewTask.Location = new System.Drawing.Point(160, 60);
            _btnNewTask.Size = new System.Drawing.Size(120, 25);
            _btnNewTask.Click += new EventHandler(btnNewTask_Click);
            this.Controls.Add(_lblLastOperate);
            this.Controls.Add(_btnContinue);
            this.Controls.Add(_btnNewTask);
        }

        /// <summary>
        /// 在工具界面中显示本界面
        /// </summary>
        public void ShowView()
        {
            ToolViewBase toolView = CommonData.ToolView;
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 显示上次操作
        /// </summary>
        public void ShowLastOperate(string lastOperate)
        {
            _lblLastOperate.Text = "上次操作：" + lastOperate;
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            this.OperateTipsPresenter.StartNextStep();
        }

        private void btnNewTask_Click(object sender, EventArgs e)
        {
            this.OperateTipsPresenter.StartNewTask();
        }
    }
}
