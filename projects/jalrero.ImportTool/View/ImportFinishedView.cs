using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.ImportTool.IPresenter;

namespace jalrero.ImportTool.View
{
    /// <summary>
    /// 导入完成：显示导入结果，立即上传或稍后上传
    /// </summary>
    public class ImportFinishedView : XtraUserControl
    {
        private readonly Label _lblResult = new Label();
        private readonly SimpleButton _btnImportNow = new SimpleButton();
        private readonly SimpleButton _btnImportLater = new SimpleButton();

        /// <summary>
        /// 导入完成Presenter
        /// </summary>
        public IImportFinishedPresenter ImportFinishedPresenter { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ImportFinishedView()
        {
            _lblResult.Name = "lblResult";
            _lblResult.AutoSize = true;
            _lblResult.Location = new System.Drawing.Point(20, 20);
            _btnImportNow.Name = "btnImportNow";
            _btnImportNow.Text = "立即上传";
            _btnImportNow.Location = new System.Drawing.Point(20, 60);
            _btnImportNow.Click += new EventHandler(btnImportNow_Click);
            _btnImportLater.Name = "btnImportLater";
            _btnImportLater.Text = "稍后上传";
            _btnImportLater.Location = new System.Drawing.Point(120, 60);
            _btnImportLater.Click += new EventHandler(btnImportLater_Click);
            this.Controls.AddRange(new Control[] { _lblResult, _btnImportNow, _btnImportLater });
        }

        /// <summary>
        /// 显示导入结果
        /// </summary>
        public void ShowView(int totalCount, int successCount)
        {
            _lblResult.Text = "导入完成：共" + totalCount + "个商品，成功" + successCount + "个，失败" + (totalCount - successCount) + "个";
        }

        private void btnImportNow_Click(object sender, EventArgs e)
        {
            this.ImportFinishedPresenter.ImportNow();
        }

        private void btnImportLater_Click(object sender, EventArgs e)
        {
            this.ImportFinishedPresenter.ImportLater();
        }
    }
}
