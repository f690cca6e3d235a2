// Renrafen.Tool.ComModule.UploadItemStep.View.FourthPicMoveCheckView: the picture step's page (items whose pictures must move, the pictures that can), which no part holds in this namespace; the plainest form of the Tmall copy's (037) calls to its presenter.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using Renrafen.Tool.ComModule.UploadItemStep.IPrensenter;

namespace Renrafen.Tool.ComModule.UploadItemStep.View
{
    /// <summary>
    /// 图片搬家检测
    /// </summary>
    public class FourthPicMoveCheckView : XtraUserControl, IViewStop
    {
        private Sp_task _spTask = null;
        private readonly DataGridView grdCheckPicNeedMoveList = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false };
        private readonly Button btnPicMoveSelected = new Button { Text = "搬家选中", Width = 90 };
        private readonly Button btnBeforeStep = new Button { Text = "上一步", Width = 90 };
        private readonly Button btnNextStep = new Button { Text = "下一步", Width = 90 };
        private readonly Button btnHome = new Button { Text = "返回首页", Width = 90 };

        public FourthPicMoveCheckView()
        {
            grdCheckPicNeedMoveList.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "选择", Width = 50 });
            grdCheckPicNeedMoveList.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "商品ID", Width = 60, ReadOnly = true });
            grdCheckPicNeedMoveList.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "商品名称", Width = 300, ReadOnly = true });
            grdCheckPicNeedMoveList.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "需搬家图片数", Width = 100, ReadOnly = true });
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 40 };
            top.Controls.AddRange(new Control[] { new Label { Text = "以下商品的图片需要搬家到网店图片空间", AutoSize = true }, btnPicMoveSelected, btnBeforeStep, btnNextStep, btnHome });
            Controls.Add(grdCheckPicNeedMoveList);
            Controls.Add(top);
            Dock = DockStyle.Fill;
            btnPicMoveSelected.Click += btnPicMoveSelected_Click;
            btnNextStep.Click += (s, e) => FourthPicMoveCheckPrensenter.OnNext();
            btnBeforeStep.Click += (s, e) => FourthPicMoveCheckPrensenter.GoBeforeStep();
            btnHome.Click += (s, e) => FourthPicMoveCheckPrensenter.GoHomePage();
        }

        public IFourthPicMoveCheckPrensenter FourthPicMoveCheckPrensenter { get; set; }

        public void ShowNeedMovePicList(Sp_task spTask, Dictionary<int, string> dicItemIdAndNeedMovePicCount)
        {
            _spTask = spTask;
            grdCheckPicNeedMoveList.Rows.Clear();
            if (dicItemIdAndNeedMovePicCount == null || dicItemIdAndNeedMovePicCount.Keys.Count <= 0)
                return;
            IDictionary<int, Sp_item> dicItemIdAndItem = FourthPicMoveCheckPrensenter.GetDicItemIdAndSpItem(dicItemIdAndNeedMovePicCount);
            foreach (KeyValuePair<int, string> pair in dicItemIdAndNeedMovePicCount)
            {
                Sp_item item = dicItemIdAndItem[pair.Key];
                grdCheckPicNeedMoveList.Rows.Add(true, pair.Key, item == null ? string.Empty : item.Name, pair.Value);
            }
            Renrafen.ToolBox.Tool.ToolViewBase toolView = ToolInfo.GetToolView(FourthPicMoveCheckPrensenter.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        private void btnPicMoveSelected_Click(object sender, EventArgs e)
        {
            IList<int> itemIdList = new List<int>();
            foreach (DataGridViewRow row in grdCheckPicNeedMoveList.Rows)
            {
                if (Convert.ToBoolean(row.Cells[0].Value))
                {
                    itemIdList.Add(Convert.ToInt32(row.Cells[1].Value));
                }
            }
            if (itemIdList.Count == 0)
            {
                XtraMessageBox.Show("请选择要搬家图片的商品");
                return;
            }
            FourthPicMoveCheckPrensenter.MovePic(itemIdList);
            FourthPicMoveCheckPrensenter.Start(_spTask);
        }

        public void Stop()
        {
            FourthPicMoveCheckPrensenter.Stop();
        }
    }
}
