// Renrafen.Tool.ComModule.UploadItemStep.View.FourthNextSetItemInfoView: the overwrite uploads' page (whether an overwrite replaces the item's pictures and price), which no part holds in this namespace; the plainest form of the Tmall copy's (037) calls to its presenter.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using Renrafen.Tool.ComModule.UploadItemStep.IPrensenter;
using Renrafen.Tool.ComModule.UploadItemStep.ViewEntity;

namespace Renrafen.Tool.ComModule.UploadItemStep.View
{
    /// <summary>
    /// 设置覆盖上传的商品信息
    /// </summary>
    public class FourthNextSetItemInfoView : XtraUserControl
    {
        private IList<SetItemInfoViewEntity> _viewEntityList = null;
        private readonly DataGridView dgvCheckResult = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly Button btnBeforeStep = new Button { Text = "上一步", Width = 90 };
        private readonly Button btnNextStep = new Button { Text = "下一步", Width = 90 };
        private readonly Button btnHome = new Button { Text = "返回首页", Width = 90 };

        public FourthNextSetItemInfoView()
        {
            dgvCheckResult.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "商品名称", Width = 300, ReadOnly = true });
            dgvCheckResult.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "上传方式", Width = 100, ReadOnly = true });
            dgvCheckResult.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "覆盖图片", Width = 80 });
            dgvCheckResult.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "覆盖价格", Width = 80 });
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 40 };
            top.Controls.AddRange(new Control[] { new Label { Text = "以下商品将覆盖网店中的商品，请设置是否覆盖图片和价格", AutoSize = true }, btnBeforeStep, btnNextStep, btnHome });
            Controls.Add(dgvCheckResult);
            Controls.Add(top);
            Dock = DockStyle.Fill;
            btnNextStep.Click += btnNextStep_Click;
            btnBeforeStep.Click += (s, e) => FourthNextSetItemInfoPrensenter.GoBeforeStep();
            btnHome.Click += (s, e) => FourthNextSetItemInfoPrensenter.GoHomePage();
        }

        public IFourthNextSetItemInfoPrensenter FourthNextSetItemInfoPrensenter { get; set; }

        public void ShowResult(IList<SetItemInfoViewEntity> viewEntityList)
        {
            _viewEntityList = viewEntityList;
            dgvCheckResult.Rows.Clear();
            foreach (SetItemInfoViewEntity entity in viewEntityList)
            {
                dgvCheckResult.Rows.Add(entity.ItemName, entity.uploadTypeName, DataConvert.ToBoolean(entity.ModifyPic), DataConvert.ToBoolean(entity.modifyPrice));
            }
            Renrafen.ToolBox.Tool.ToolViewBase toolView = ToolInfo.GetToolView(FourthNextSetItemInfoPrensenter.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        private void btnNextStep_Click(object sender, EventArgs e)
        {
            IList<Sp_uploadTaskDetail> uploadTaskDetailList = new List<Sp_uploadTaskDetail>();
            for (int i = 0; i < _viewEntityList.Count; i++)
            {
                uploadTaskDetailList.Add(new Sp_uploadTaskDetail
                {
                    Id = _viewEntityList[i].UploadTaskDetailId,
                    Modifypic = Convert.ToBoolean(dgvCheckResult.Rows[i].Cells[2].Value) ? "1" : "0",
                    Modifyprice = Convert.ToBoolean(dgvCheckResult.Rows[i].Cells[3].Value) ? "1" : "0"
                });
            }
            FourthNextSetItemInfoPrensenter.UpdateTaskDetail(uploadTaskDetailList);
        }
    }
}
