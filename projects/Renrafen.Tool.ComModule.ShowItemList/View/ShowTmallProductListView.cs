// Renrafen.Tool.ComModule.ShowItemList.View.ShowTmallProductListView: the Tmall product list of a task (filter by completeness, check, edit, batch edit, delete), written in its plainest working form from its presenter (ShowTmallProductListPresenter), which no part holds.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.View
{
    /// <summary>
    /// 天猫产品列表
    /// </summary>
    public class ShowTmallProductListView : UserControl
    {
        private readonly ComboBox cmbState = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = true, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        private List<ShowTmallProductListViewEntity> _rows = new List<ShowTmallProductListViewEntity>();

        public IShowTmallProductListPresenter ShowTmallProductListPresenter { get; set; }

        public ShowTmallProductListView()
        {
            //-1 全部，0 未完成，1 已完成
            cmbState.Items.AddRange(new object[] { "全部", "未完成", "已完成" });
            cmbState.SelectedIndex = 0;
            cmbState.SelectedIndexChanged += (s, e) => ShowTmallProductListPresenter.QueryTmallProduct(cmbState.SelectedIndex - 1);
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            bar.Controls.Add(cmbState);
            AddButton(bar, "检查", ids => ShowTmallProductListPresenter.OnProductCheck(ShowTmallProductListPresenter.GetCpItemListByIdList(ids), false));
            AddButton(bar, "编辑", ids => ShowTmallProductListPresenter.MofifyProductProperty(ids, ids[0]));
            AddButton(bar, "批量编辑", ids => ShowTmallProductListPresenter.LoadBatchEditTmallProductView(ids));
            AddButton(bar, "删除", ids => ShowTmallProductListPresenter.OnDeleteProduct(ids));
            Controls.Add(grid);
            Controls.Add(bar);
        }

        private void AddButton(FlowLayoutPanel bar, string text, System.Action<IList<int>> action)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += (s, e) =>
            {
                IList<int> ids = grid.SelectedRows.Cast<DataGridViewRow>().Select(r => ((ShowTmallProductListViewEntity)r.DataBoundItem).Id).ToList();
                if (ids.Count > 0)
                {
                    action(ids);
                }
            };
            bar.Controls.Add(button);
        }

        public void ShowShowTmallProductListResult(IList<ShowTmallProductListViewEntity> list)
        {
            _rows = new List<ShowTmallProductListViewEntity>(list ?? new List<ShowTmallProductListViewEntity>());
            grid.DataSource = null;
            grid.DataSource = _rows;
        }

        /// <summary>
        /// 编辑、检查后刷新这些产品所在的行
        /// </summary>
        public void RefreshShowTmallProductListResult(IList<Cp_item> cpItemList)
        {
            foreach (ShowTmallProductListViewEntity entity in ShowTmallProductListPresenter.RefreshShowTmallProductList(cpItemList))
            {
                int index = _rows.FindIndex(r => r.Id == entity.Id);
                if (index >= 0)
                {
                    _rows[index] = entity;
                }
            }
            ShowShowTmallProductListResult(_rows);
        }

        public void ShowMessageBox(string msg, string title)
        {
            MessageBox.Show(msg, title);
        }
    }
}
