/*
 * Lets the user pick a platform and run either order-data maintenance or database compaction on it
 * through the presenter, with the mode held in Type. InitSysList must be called before the dialog
 * is shown, because it binds the platform list and sets the mode and title.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Business.IView;
using Renrafen.ToolBox.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Business.View
{
    internal partial class StickUpOrderDBView :DevExpress.XtraEditors.XtraForm, IStickUpOrderDBView, IViewBase
    {
        /// <summary>
        /// Defaults to maintenance; only the exact value "Compat" switches btnNext_Click to
        /// compaction.
        /// </summary>
        public string Type = "CreateIndex"; 
        public StickUpOrderDBView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        public IUpdateDbPresenter Presenter { get; set; }

        /// <summary>
        /// Removes the excluded entries from the caller's own list, stepping i back so the element
        /// shifted into the removed slot is still checked. An empty type keeps the current Type and
        /// title.
        /// </summary>
        public void InitSysList(IList<BeanWithImg> sysList,string type)
        {
            if (sysList != null && sysList.Count > 0)
            {

                for (int i = 0; i < sysList.Count; i++)
                {
                    if (sysList[i].Value == "36" || sysList[i].Value == "2" )//兼容WMS
                    {
                        sysList.RemoveAt(i);
                        i--;
                    }
                }
            }

            this.cbxSysInfo.DataSource = sysList;
            // Preselects the entry whose Value is "26".
            this.cbxSysInfo.SelectedValue = "26";

            if(!string.IsNullOrEmpty(type))
            {
                Type = type;

                if (Type == "Compat")
                {
                    this.Text = "订单数据库收缩";
                }
                else
                {
                    this.Text = "订单数据维护";
                }
            }
        }

        public void ShowViewUseDialog()
        {
            this.ShowDialog();
        }

        /// <summary>
        /// Nothing is sent when the selection converts to zero or less. In both modes an empty
        /// presenter result means success, and the form stays open after the message.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            int sysId = DataConvert.ToInt(this.cbxSysInfo.SelectedValue);

            if (sysId <= 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择需要维护数据的平台！！！");
                return;
            }
            string reuslt = string.Empty;

            if (Type == "Compat")
            {
                string str = this.Presenter.GetSysidToCompactDB(sysId);
                if (string.IsNullOrEmpty(str))
                {
                    reuslt = "收缩数据库成功!";
                }
                else
                {
                    // An error saying the file is in use is replaced with advice to restart the
                    // program before compacting.
                    if (str.Contains("其他进程可能正在使用该文件"))
                    {
                        reuslt = "请重启本软件,后再使用本功能进行收缩数据库!";
                    }
                    else
                    {
                        reuslt = str;
                    }
                }
            }
            else
            {
                reuslt = this.Presenter.StickUpOrderDb(sysId);
            }

            if (string.IsNullOrEmpty(reuslt))
            {
                reuslt = "维护数据成功！";
            }

            DevExpress.XtraEditors.XtraMessageBox.Show(reuslt);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
