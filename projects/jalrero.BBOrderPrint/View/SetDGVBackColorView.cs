/*
 * Lets the user choose how list rows are highlighted and stores the choice in the user setting
 * AppConfig/DGVBackColor as ALL, SingleFirst, SinglePrint or No. The constructor does not read the
 * setting, so setRdb must be called to show the stored choice before the dialog is displayed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using jalrero.BBOrderPrint.IPresenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.BBOrderPrint.View
{
    public partial class SetDGVBackColorView : Form
    {
        public SetDGVBackColorView()
        {
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
        }
        /// <summary>
        /// 从配置文件中获取RDB状态
        /// </summary>
        public void setRdb()
        {
            string sziyanse = ToolServer.ConfigData.GetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", "");
            // A missing or empty setting defaults to whole-row highlighting. An unrecognised value
            // leaves every option unchecked.
            if (sziyanse == "ALL"||string.IsNullOrEmpty(sziyanse))
            {
                rdbAll.Checked = true;
            }
            else if (sziyanse == "SingleFirst")
            {
                rdbSingleFirst.Checked = true;
            }
            else if(sziyanse=="SinglePrint")
            {
                rdbSinglePrint.Checked = true;
            }
            else if (sziyanse == "No")
            {
                rdbNo.Checked = true;
            }
        }

        private void btnCommit_Click(object sender, EventArgs e)
        {
            // If no option is checked, an empty string is saved; setRdb later reads that as ALL.
            string curSel = "";
            if (rdbAll.Checked)
            {
                curSel = "ALL";
            }
            else if (rdbSingleFirst.Checked)
            {
                curSel = "SingleFirst";
            }
            else if (rdbSinglePrint.Checked)
            {
                curSel = "SinglePrint";
            }
            else if (rdbNo.Checked)
            {
                curSel = "No";
            }
            ToolServer.ConfigData.SetUserConfig("AppConfig", "DGVBackColor", "DGVBackColor", curSel);
            // Setting DialogResult closes the form when it is shown with ShowDialog.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
