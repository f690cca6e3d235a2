using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Import.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using jalrero.ImportTool.IPresenter;

namespace jalrero.ImportTool.View
{
    /// <summary>
    /// 选择数据包：CSV文件、图片文件夹和要导入的店铺，下一步开始导入
    /// </summary>
    public class SelectImportPackageView : XtraUserControl
    {
        private readonly Label _lblFile = new Label();
        private readonly TextBox _txtFile = new TextBox();
        private readonly SimpleButton _btnFile = new SimpleButton();
        private readonly Label _lblPic = new Label();
        private readonly TextBox _txtPic = new TextBox();
        private readonly SimpleButton _btnPic = new SimpleButton();
        private readonly Label _lblSys = new Label();
        private readonly Label _lblShop = new Label();
        private readonly ComboBox _cmbShop = new ComboBox();
        private readonly SimpleButton _btnAddShop = new SimpleButton();
        private readonly SimpleButton _btnNext = new SimpleButton();

        /// <summary>
        /// 选择数据包Presenter
        /// </summary>
        public ISelectImportPackagePresenter SelectImportPackagePresenter { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SelectImportPackageView()
        {
            _lblFile.Text = "数据包文件：";
            _lblFile.Location = new System.Drawing.Point(20, 23);
            _lblFile.AutoSize = true;
            _txtFile.Name = "txtFile";
            _txtFile.Location = new System.Drawing.Point(110, 20);
            _txtFile.Size = new System.Drawing.Size(330, 21);
            _btnFile.Text = "选择...";
            _btnFile.Location = new System.Drawing.Point(450, 19);
            _btnFile.Click += new EventHandler(btnFile_Click);
            _lblPic.Text = "图片文件夹：";
            _lblPic.Location = new System.Drawing.Point(20, 58);
            _lblPic.AutoSize = true;
            _txtPic.Name = "txtPic";
            _txtPic.Location = new System.Drawing.Point(110, 55);
            _txtPic.Size = new System.Drawing.Size(330, 21);
            _btnPic.Text = "选择...";
            _btnPic.Location = new System.Drawing.Point(450, 54);
            _btnPic.Click += new EventHandler(btnPic_Click);
            _lblSys.Location = new System.Drawing.Point(110, 85);
            _lblSys.AutoSize = true;
            _lblShop.Text = "导入到店铺：";
            _lblShop.Location = new System.Drawing.Point(20, 118);
            _lblShop.AutoSize = true;
            _cmbShop.Name = "cmbShop";
            _cmbShop.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbShop.Location = new System.Drawing.Point(110, 115);
            _cmbShop.Size = new System.Drawing.Size(330, 21);
            _btnAddShop.Text = "新增店铺";
            _btnAddShop.Location = new System.Drawing.Point(450, 114);
            _btnAddShop.Click += new EventHandler(btnAddShop_Click);
            _btnNext.Name = "btnNext";
            _btnNext.Text = "下一步";
            _btnNext.Location = new System.Drawing.Point(450, 170);
            _btnNext.Click += new EventHandler(btnNext_Click);
            this.Size = new System.Drawing.Size(560, 220);
            this.Controls.AddRange(new Control[] { _lblFile, _txtFile, _btnFile, _lblPic, _txtPic, _btnPic, _lblSys, _lblShop, _cmbShop, _btnAddShop, _btnNext });
        }

        /// <summary>
        /// 刷新店铺列表
        /// </summary>
        public void RefreshShop(IList<BeanWithImg> shoplist)
        {
            _cmbShop.DataSource = shoplist == null ? new List<BeanWithImg>() : new List<BeanWithImg>(shoplist);
        }

        /// <summary>
        /// 提示信息
        /// </summary>
        public void ShowMessage(string msg)
        {
            XtraMessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 确认信息
        /// </summary>
        public bool ShowConfirm(string msg)
        {
            return XtraMessageBox.Show(msg, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// 数据包检查通过后：显示数据包来源平台及可导入的平台，带出图片文件夹
        /// </summary>
        public void ShowSysList(SysEnum sysEnum, IList<Sys_sysInfo> sysList, string picUrl)
        {
            List<string> names = new List<string>();
            foreach (Sys_sysInfo sys in sysList)
            {
                names.Add(sys.Name);
            }
            _lblSys.Text = "数据包来自：" + sysEnum + "（也可导入到：" + string.Join("、", names.ToArray()) + "）";
            _txtPic.Text = picUrl;
        }

        private void btnFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "数据包(*.csv)|*.csv";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                _txtFile.Text = dialog.FileName;
            }
            this.SelectImportPackagePresenter.OnCheckFile(_txtFile.Text);
        }

        private void btnPic_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    _txtPic.Text = dialog.SelectedPath;
                }
            }
        }

        private void btnAddShop_Click(object sender, EventArgs e)
        {
            this.SelectImportPackagePresenter.CreateNewShop();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            BeanWithImg shop = _cmbShop.SelectedItem as BeanWithImg;
            if (shop == null)
            {
                ShowMessage("请选择要导入的店铺");
                return;
            }
            this.SelectImportPackagePresenter.OnNextStep(_txtFile.Text.Trim(), _txtPic.Text.Trim(), DataConvert.ToInt(shop.Value));
        }
    }
}
