// Renrafen.Tool.ComModule.Upload.View.UploadResultView: the upload result grid, which no part holds; written from IUploadResultView and its presenter, after the batch-edit tool's view of that name (plain controls, no designer file).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.Upload.IView;
using Renrafen.Tool.ComModule.Upload.ViewEntity;

namespace Renrafen.Tool.ComModule.Upload.View
{
    /// <summary>
    /// 上传结果：筛选（店铺、状态、名称）、结果表格和对选中商品的操作
    /// </summary>
    class UploadResultView : UserControl, IUploadResultView
    {
        private readonly ComboBox _cmbShop = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", Width = 140 };
        private readonly ComboBox _cmbState = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", Width = 100 };
        private readonly TextBox _txtName = new TextBox { Width = 160 };
        private readonly Label _lblMsg = new Label { AutoSize = true };
        private readonly Button _btnMovePictures = new Button { Text = "移动图片", AutoSize = true };
        private readonly DataGridView _grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public UploadResultView()
        {
            _grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "check", HeaderText = "", FillWeight = 10 });
            foreach (string[] col in new[] { new[] { "itemName", "商品名称" }, new[] { "shopName", "店铺" }, new[] { "uploadTypeName", "操作" }, new[] { "uploadMsg", "结果" } })
            {
                _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = col[0], HeaderText = col[1], ReadOnly = true });
            }
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            top.Controls.AddRange(new Control[] { _cmbShop, _cmbState, _txtName, Button("查询", (s, e) => Query()), _lblMsg });
            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            _btnMovePictures.Click += (s, e) => Presenter.OnPictureMove(GetSelectItem());
            bottom.Controls.AddRange(new Control[] {
                Button("修改商品", (s, e) => { DataGridViewRow row = _grid.CurrentRow; if (row != null) Presenter.OnModifyItem(Detail(row).Id, Detail(row).Itemid, Detail(row).Sysid); }),
                Button("查看商品", (s, e) => { if (_grid.CurrentRow != null) Presenter.OnViewItem(Detail(_grid.CurrentRow).Itemid); }),
                _btnMovePictures,
                Button("导出", (s, e) => Presenter.OnExportItem(SelectedRows().Select(r => new ExportViewEntity { ItemId = Detail(r).Itemid, ItemName = Detail(r).Itemname }).ToList())),
                Button("删除商品", (s, e) => { IList<int> ids = GetSelectItem(); if (ids.Count > 0) Presenter.DeleteItem(ids); }) });
            Controls.Add(_grid);
            Controls.Add(top);
            Controls.Add(bottom);
        }

        public IUploadResultPresenter Presenter { get; set; }

        private static Button Button(string text, EventHandler click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        private static Sp_uploadTaskDetail Detail(DataGridViewRow row)
        {
            return (Sp_uploadTaskDetail)row.Tag;
        }

        private IEnumerable<DataGridViewRow> SelectedRows()
        {
            return _grid.Rows.Cast<DataGridViewRow>().Where(r => Equals(r.Cells["check"].Value, true));
        }

        private void Query()
        {
            Bean shop = _cmbShop.SelectedItem as Bean;
            Bean state = _cmbState.SelectedItem as Bean;
            Presenter.OnQueryUploadResult(shop == null ? 0 : DataConvert.ToInt(shop.Value),
                state == null ? Sp_uploadTaskDetail.UploadStateEnum.全部任务 : (Sp_uploadTaskDetail.UploadStateEnum)DataConvert.ToInt(state.Value), _txtName.Text.Trim());
        }

        public int GetRowsCount()
        {
            return _grid.Rows.Count;
        }

        public void InitialView(IList<Bean> shops, IList<Bean> uploadStates, IList<int> batchEditTypeList)
        {
            _cmbShop.Items.Clear();
            _cmbShop.Items.Add(new Bean { Name = "全部店铺", Value = "0" });
            foreach (Bean shop in shops ?? new List<Bean>())
            {
                _cmbShop.Items.Add(shop);
            }
            _cmbShop.SelectedIndex = 0;
            _cmbState.Items.Clear();
            foreach (Bean state in uploadStates ?? new List<Bean>())
            {
                _cmbState.Items.Add(state);
            }
        }

        public void ShowUploadResult(int shopId, int uploadState, IList<Sp_uploadTaskDetail> uploadTaskDetails)
        {
            ShowUploadResult(shopId, uploadState, uploadTaskDetails, true);
        }

        public void ShowUploadResult(int shopId, int uploadState, IList<Sp_uploadTaskDetail> uploadTaskDetails, bool showMovePhoto)
        {
            _btnMovePictures.Visible = showMovePhoto;
            _cmbShop.SelectedItem = _cmbShop.Items.Cast<Bean>().FirstOrDefault(b => b.Value == shopId.ToString()) ?? _cmbShop.SelectedItem;
            _cmbState.SelectedItem = _cmbState.Items.Cast<Bean>().FirstOrDefault(b => b.Value == uploadState.ToString());
            _grid.Rows.Clear();
            foreach (Sp_uploadTaskDetail detail in uploadTaskDetails ?? new List<Sp_uploadTaskDetail>())
            {
                int index = _grid.Rows.Add(false, detail.Itemname, detail.Shopname, detail.Uploadtypename, detail.Uploadfailmsg);
                _grid.Rows[index].Tag = detail;
            }
        }

        public void ShowUploadResult(int uploadTaskId, string uploadMsg)
        {
            foreach (DataGridViewRow row in _grid.Rows)
            {
                if (Detail(row).Id == uploadTaskId)
                {
                    row.Cells["uploadMsg"].Value = uploadMsg;
                }
            }
        }

        public void ShowMsg(int successCount, int failCount)
        {
            _lblMsg.Text = string.Format("成功 {0} 个，失败 {1} 个", successCount, failCount);
        }

        public void DeleteRow(IList<int> itemIds)
        {
            foreach (DataGridViewRow row in _grid.Rows.Cast<DataGridViewRow>().Where(r => itemIds.Contains(Detail(r).Itemid)).ToList())
            {
                _grid.Rows.Remove(row);
            }
        }

        public IList<int> GetSelectItem()
        {
            return SelectedRows().Select(r => Detail(r).Itemid).ToList();
        }
    }
}
