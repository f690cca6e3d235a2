// Renrafen.Tool.ComModule.ShowItemList.View.UploadTmallProductResultListView: the upload results of a task's Tmall products (filter by upload state, edit, delete), written in its plainest working form from its presenter (UploadTmallProductResultListPresenter), which no part holds.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.View
{
    /// <summary>
    /// 天猫产品上传结果
    /// </summary>
    public class UploadTmallProductResultListView : UserControl
    {
        private readonly ComboBox cmbState = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = true, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };

        public IUploadTmallProductResultListPresenter UploadTmallProductResultListPresenter { get; set; }

        public UploadTmallProductResultListView()
        {
            //0 失败，1 成功，-1 全部
            cmbState.Items.AddRange(new object[] { "上传失败", "上传成功", "全部" });
            cmbState.SelectedIndex = 0;
            cmbState.SelectedIndexChanged += (s, e) => UploadTmallProductResultListPresenter.Query(cmbState.SelectedIndex == 2 ? -1 : cmbState.SelectedIndex);
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            bar.Controls.Add(cmbState);
            Button edit = new Button { Text = "编辑", AutoSize = true };
            edit.Click += (s, e) => { IList<int> ids = SelectedIds(); if (ids.Count > 0) UploadTmallProductResultListPresenter.MofifyProductProperty(ids, ids[0]); };
            Button delete = new Button { Text = "删除", AutoSize = true };
            delete.Click += (s, e) => { IList<int> ids = SelectedIds(); if (ids.Count > 0) UploadTmallProductResultListPresenter.OnDeleteProduct(ids); };
            bar.Controls.Add(edit);
            bar.Controls.Add(delete);
            Controls.Add(grid);
            Controls.Add(bar);
        }

        private IList<int> SelectedIds()
        {
            return grid.SelectedRows.Cast<DataGridViewRow>().Select(r => ((ShowTmallProductListViewEntity)r.DataBoundItem).Id).ToList();
        }

        public void ShowShowTmallProductListResult(IList<ShowTmallProductListViewEntity> list)
        {
            grid.DataSource = null;
            grid.DataSource = new List<ShowTmallProductListViewEntity>(list ?? new List<ShowTmallProductListViewEntity>());
        }
    }
}
