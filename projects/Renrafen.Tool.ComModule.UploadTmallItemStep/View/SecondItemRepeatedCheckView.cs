// SecondItemRepeatedCheckView: the Tmall upload step's copy (namespace Renrafen.Tool.ComModule.UploadTmallItemStep.View; no part holds it) of projects/Renrafen.Tool.ComModule.UploadItemStep/View/SecondItemRepeatedCheckView.cs, taking the Tmall step's presenter.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter;
using Renrafen.Tool.ComModule.UploadTmallItemStep.ViewEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.View
{
    /// <summary>
    /// 重复商品检测结果
    /// </summary>
    public class SecondItemRepeatedCheckView : XtraUserControl, IViewStop
    {
        private const string Cover = "覆盖上传";
        private const string New = "新增上传";
        private const string Drop = "不上传";
        private Sp_task _spTask = null;
        private IList<CheckRepeatSpitemViewEntity> _repeatList = null;
        private readonly DataGridView grdRepeat = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, AutoGenerateColumns = false };
        private readonly DataGridViewComboBoxColumn colOperate = new DataGridViewComboBoxColumn { HeaderText = "处理方式", Width = 100 };
        private readonly Button btnNextStep = new Button { Text = "下一步", Width = 90 };
        private readonly Button btnBeforeStep = new Button { Text = "上一步", Width = 90 };
        private readonly Button btnHome = new Button { Text = "返回首页", Width = 90 };
        private readonly Panel plRepeatedCheck = new Panel { Dock = DockStyle.Bottom, Height = 60 };

        public SecondItemRepeatedCheckView()
        {
            colOperate.Items.AddRange(Cover, New, Drop);
            grdRepeat.Columns.Add(colOperate);
            grdRepeat.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "商品名称", Width = 200, ReadOnly = true });
            grdRepeat.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "商家编码", Width = 100, ReadOnly = true });
            grdRepeat.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "网店中的商品", Width = 200, ReadOnly = true });
            grdRepeat.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "网址", Width = 250, ReadOnly = true });
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 40 };
            top.Controls.AddRange(new Control[] { new Label { Text = "以下商品在网店中已存在，请选择处理方式后点击“下一步”", AutoSize = true }, btnBeforeStep, btnNextStep, btnHome });
            Controls.Add(grdRepeat);
            Controls.Add(plRepeatedCheck);
            Controls.Add(top);
            Dock = DockStyle.Fill;
            btnNextStep.Click += btnNextStep_Click;
            btnBeforeStep.Click += (s, e) => SecondItemRepeatedCheckPrensenter.GoBeforeStep();
            btnHome.Click += (s, e) => SecondItemRepeatedCheckPrensenter.GoHomePage();
        }

        public ISecondItemRepeatedCheckPrensenter SecondItemRepeatedCheckPrensenter { get; set; }

        /// <summary>
        /// 显示重复商品（默认覆盖上传）
        /// </summary>
        public void ShowResult(IList<CheckRepeatSpitemViewEntity> repeatList, Sp_task spTask)
        {
            _spTask = spTask;
            _repeatList = repeatList;
            grdRepeat.Rows.Clear();
            foreach (CheckRepeatSpitemViewEntity item in repeatList)
            {
                grdRepeat.Rows.Add(Cover, item.ItemName, item.ItemCode, item.OnlineItemName, item.Url);
            }
            Renrafen.ToolBox.Tool.ToolViewBase toolView = ToolInfo.GetToolView(SecondItemRepeatedCheckPrensenter.ToolCode);
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        /// <summary>
        /// 显示商品检测的进度
        /// </summary>
        public void LoadRepeatedCheckView(UserControl repeatedCheckView)
        {
            plRepeatedCheck.Controls.Clear();
            repeatedCheckView.Dock = DockStyle.Fill;
            plRepeatedCheck.Controls.Add(repeatedCheckView);
        }

        /// <summary>The Tmall step's next page (the Taobao-to-Tmall conversion) takes the same panel.</summary>
        public void LoadTransView(UserControl transView)
        {
            LoadRepeatedCheckView(transView);
        }

        private void btnNextStep_Click(object sender, EventArgs e)
        {
            IList<int> itemDelId = new List<int>();
            Dictionary<int, string> dicItemIdAndOnlinekey = new Dictionary<int, string>();
            Dictionary<int, string> dicItemIdAndShowUrl = new Dictionary<int, string>();
            for (int i = 0; i < _repeatList.Count; i++)
            {
                string operate = Convert.ToString(grdRepeat.Rows[i].Cells[0].Value);
                if (operate == Drop)
                {
                    itemDelId.Add(_repeatList[i].ItemId);
                }
                else if (operate == Cover)
                {
                    dicItemIdAndOnlinekey[_repeatList[i].ItemId] = _repeatList[i].OnlineKey;
                    dicItemIdAndShowUrl[_repeatList[i].ItemId] = _repeatList[i].Url;
                }
            }
            btnNextStep.Enabled = false;
            SecondItemRepeatedCheckPrensenter.DelOrUpdateSpItem(itemDelId, dicItemIdAndOnlinekey, dicItemIdAndShowUrl);
            SecondItemRepeatedCheckPrensenter.OnNext(_spTask);
        }

        public void Stop()
        {
            SecondItemRepeatedCheckPrensenter.Stop();
        }
    }
}
