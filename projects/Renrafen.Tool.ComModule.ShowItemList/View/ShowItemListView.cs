// Renrafen.Tool.ComModule.ShowItemList.View.ShowItemListView: the item list of a task (grid of its items, search and complete/incomplete filter, the operations on the chosen items), written in its plainest working form from IShowItemListView and its presenter (ShowItemListPresenter), which no part holds.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.IView;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.View
{
    /// <summary>
    /// 商品列表：勾选商品后修改、删除、检测、图片与描述处理
    /// </summary>
    public class ShowItemListView : UserControl, IShowItemListView
    {
        private static ShowItemListView _current;
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        private readonly ToolStrip toolStrip = new ToolStrip();
        private readonly ToolStripTextBox txtSearch = new ToolStripTextBox { ToolTipText = "商品名称或商家编码" };
        private readonly ToolStripComboBox cmbIntegrity = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ToolStripButton btnOneKeyDel = new ToolStripButton("删除");
        private readonly ToolStripButton btnPicMove = new ToolStripButton("图片搬家") { Visible = false };
        private readonly ToolStripDropDownButton btnMenu = new ToolStripDropDownButton("更多操作");
        private readonly ToolStripMenuItem mainPicMenu = new ToolStripMenuItem("主图");

        /// <summary>
        /// 为真时列表不提供删除
        /// </summary>
        public bool ifDeledOrNot;

        public IShowItemListPresenter ShowItemListPresenter { get; set; }

        public ShowItemListView()
        {
            _current = this;
            grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Check", HeaderText = "选择", Width = 40 });
            AddColumn("ItemName", "商品名称", 240);
            AddColumn("Price", "价格", 70);
            AddColumn("Num", "数量", 50);
            AddColumn("Code", "商家编码", 90);
            AddColumn("ShopSortNames", "店铺分类", 110);
            grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "Integrity", HeaderText = "完整", Width = 40, ReadOnly = true });
            AddColumn("Modifyinfo", "检测结果", 200);
            AddColumn("Photo", "主图", 160);
            grid.CellContentClick += (s, e) => grid.EndEdit(); // 勾选即提交并结束编辑（Mono 的勾选格不报 CurrentCellDirtyStateChanged；仍在编辑的勾选格换格时写回旧勾选）
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) { ShowItemListPresenter.ModifyItem(ItemId(grid.Rows[e.RowIndex])); } };

            cmbIntegrity.Items.AddRange(new object[] { "全部", "完整", "不完整" });
            cmbIntegrity.SelectedIndex = 0;
            ToolStripButton btnQuery = new ToolStripButton("查询");
            btnQuery.Click += (s, e) => Query();
            btnOneKeyDel.Click += (s, e) => DeleteItems();
            btnPicMove.Click += (s, e) => ShowItemListPresenter.StartPicMove(CheckedIds());
            toolStrip.Items.AddRange(new ToolStripItem[] { txtSearch, cmbIntegrity, btnQuery,
                Button("高级查询", () => ShowItemListPresenter.OnHighSearch()),
                Button("全选", () => SetChecks(true)), Button("全不选", () => SetChecks(false)),
                Button("修改", () => ShowItemListPresenter.ModifyItemList(CheckedIds(), ErrMsgs(), grid.CurrentRow == null ? 0 : ItemId(grid.CurrentRow))),
                btnOneKeyDel,
                Button("商品检测", () => { List<int> ids = CheckedIds(); ShowItemListPresenter.OnItemCheck(ids.Count > 0 ? ids : AllIds(), ids.Count == 0); }),
                btnPicMove, btnMenu });

            mainPicMenu.DropDownItems.AddRange(new ToolStripItem[] {
                Menu("加水印", () => ShowItemListPresenter.OnWaterMark(CheckedIds(), CheckedRows())),
                Menu("还原水印", () => { ShowItemListPresenter.OnRevertWaterMark(CheckedIds()); RefreshShowItemListResult(CheckedIds()); }),
                Menu("自动排图", () => ShowItemListPresenter.OnAutoOrder(CheckedIds())),
                Menu("更改主图", () => ShowItemListPresenter.OnShowReplacePicView(ShowItemListPresenter.OnReplacePic(CheckedIds()))) });
            ToolStripMenuItem descMenu = new ToolStripMenuItem("描述图片");
            descMenu.DropDownItems.AddRange(new ToolStripItem[] {
                DescMenu("下载描述图片", OpreationEnum.DownloadDescPic), DescMenu("描述图片加水印", OpreationEnum.AddWaterMark),
                DescMenu("去除描述图片水印", OpreationEnum.RemoveWaterMark), DescMenu("图片防盗", OpreationEnum.PicAntiTheft),
                DescMenu("新浪博客图片", OpreationEnum.SinaBlogEscape),
                Menu("清除促销详情", () => ShowItemListPresenter.OnShowClearCxDescResult(ShowItemListPresenter.OnBathClearDesc(CheckedIds()))) });
            ToolStripMenuItem mobileMenu = new ToolStripMenuItem("手机详情");
            mobileMenu.DropDownItems.AddRange(new ToolStripItem[] {
                Menu("生成手机详情", () => ShowItemListPresenter.CreateWirelessDesc(CheckedIds(), CheckedRows())),
                Menu("预览手机详情", () => ShowItemListPresenter.ShowWirelessDesc(CheckedIds(), CheckedRows())) });
            btnMenu.DropDownItems.AddRange(new ToolStripItem[] {
                Menu("批量修改名称", () => ShowItemListPresenter.plUpdateName(CheckedIds(), CheckedRows())),
                Menu("宝贝名称优化", () => { List<int> ids = CheckedIds(); MessageBox.Show(ShowItemListPresenter.OnNameOptimization(ids), "提示信息"); RefreshShowItemListResult(ids); }),
                Menu("属性恢复", () => ShowItemListPresenter.ShowNameRestoreView(CheckedIds())),
                mainPicMenu, descMenu, mobileMenu });

            Controls.Add(grid);
            Controls.Add(toolStrip);
        }

        private void AddColumn(string name, string header, int width)
        {
            grid.Columns.Add(new DataGridViewTextBoxColumn { Name = name, HeaderText = header, Width = width, ReadOnly = true });
        }

        private static ToolStripButton Button(string text, System.Action click)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.Click += (s, e) => click();
            return button;
        }

        private static ToolStripMenuItem Menu(string text, System.Action click)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            item.Click += (s, e) => click();
            return item;
        }

        private ToolStripMenuItem DescMenu(string text, OpreationEnum opreation)
        {
            return Menu(text, () => ShowItemListPresenter.ShowDescPictureHandleView(CheckedIds(), CheckedRows(), new List<int>(), opreation));
        }

        private static int ItemId(DataGridViewRow row)
        {
            return ((ShowItemListViewEntity)row.Tag).ItemId;
        }

        private IEnumerable<DataGridViewRow> Rows()
        {
            return grid.Rows.Cast<DataGridViewRow>();
        }

        private List<int> AllIds()
        {
            return Rows().Select(ItemId).ToList();
        }

        /// <summary>
        /// 勾选的商品ID，与 CheckedRows 一一对应
        /// </summary>
        public List<int> CheckedIds()
        {
            return Rows().Where(r => true.Equals(r.Cells["Check"].Value)).Select(ItemId).ToList();
        }

        public List<int> CheckedRows()
        {
            return Rows().Where(r => true.Equals(r.Cells["Check"].Value)).Select(r => r.Index).ToList();
        }

        public void SetChecks(bool check)
        {
            foreach (DataGridViewRow row in grid.Rows)
            {
                row.Cells["Check"].Value = check;
            }
        }

        private Dictionary<int, string> ErrMsgs()
        {
            return Rows().ToDictionary(ItemId, r => ((ShowItemListViewEntity)r.Tag).Modifyinfo);
        }

        /// <summary>
        /// 按搜索词和完整状态查询
        /// </summary>
        public void Query()
        {
            if (cmbIntegrity.SelectedIndex == 0)
            {
                ShowItemListPresenter.OnQueryTransferRecords(txtSearch.Text.Trim());
            }
            else
            {
                ShowItemListPresenter.OnQueryTransferRecords(txtSearch.Text.Trim(), cmbIntegrity.SelectedIndex == 1);
            }
        }

        public string SearchText
        {
            get { return txtSearch.Text; }
            set { txtSearch.Text = value; }
        }

        /// <summary>
        /// 0 全部，1 完整，2 不完整
        /// </summary>
        public int IntegrityFilter
        {
            get { return cmbIntegrity.SelectedIndex; }
            set { cmbIntegrity.SelectedIndex = value; }
        }

        /// <summary>
        /// 删除勾选的商品，并从列表中移去
        /// </summary>
        public void DeleteItems()
        {
            List<int> ids = CheckedIds();
            if (ids.Count == 0)
            {
                XtraMessageBox.Show("请先选中商品", "提示信息");
                return;
            }
            ShowItemListPresenter.OnDeleteItem(ids);
            foreach (DataGridViewRow row in Rows().Where(r => ids.Contains(ItemId(r))).ToList())
            {
                grid.Rows.Remove(row);
            }
        }

        public IList<ShowItemListViewEntity> Items
        {
            get { return Rows().Select(r => (ShowItemListViewEntity)r.Tag).ToList(); }
        }

        public void ShowShowItemListResult(IList<ShowItemListViewEntity> resultList, ShowItemListInfo showItemListInfo)
        {
            grid.Rows.Clear();
            if (resultList == null)
            {
                return;
            }
            foreach (ShowItemListViewEntity entity in resultList)
            {
                Fill(grid.Rows[grid.Rows.Add()], entity);
            }
        }

        private static void Fill(DataGridViewRow row, ShowItemListViewEntity entity)
        {
            row.Tag = entity;
            row.Cells["ItemName"].Value = entity.ItemName;
            row.Cells["Price"].Value = entity.Price;
            row.Cells["Num"].Value = entity.Num;
            row.Cells["Code"].Value = entity.Code;
            row.Cells["ShopSortNames"].Value = entity.ShopSortNames;
            row.Cells["Integrity"].Value = entity.Integrity;
            row.Cells["Modifyinfo"].Value = entity.Modifyinfo;
            row.Cells["Photo"].Value = entity.Photo;
        }

        /// <summary>
        /// 重新读出这些商品的行
        /// </summary>
        public void RefreshShowItemListResult(IList<int> itemIdList)
        {
            if (itemIdList == null || itemIdList.Count == 0)
            {
                return;
            }
            foreach (ShowItemListViewEntity entity in ShowItemListPresenter.GetUpdateShowItemListViewEntityByIds(itemIdList))
            {
                DataGridViewRow row = Rows().FirstOrDefault(r => ItemId(r) == entity.ItemId);
                if (row != null)
                {
                    Fill(row, entity);
                }
            }
        }

        public void RefreshShowItemList(IList<ShowItemListItemViewEntity> viewEntityList)
        {
            foreach (ShowItemListItemViewEntity item in viewEntityList)
            {
                DataGridViewRow row = Rows().FirstOrDefault(r => ItemId(r) == item.ItemId);
                if (row != null)
                {
                    Fill(row, new ShowItemListViewEntity { ItemId = item.ItemId, Photo = item.Photo, ItemName = item.ItemName, Price = item.Price, Num = item.Num, Code = item.Code,
                        ShopSortNames = item.ShopSortNames, Integrity = item.Integrity, ModifyName = item.ModifyName, DeleteName = item.DeleteName, SysId = item.SysId,
                        ShopId = item.ShopId, Modifyinfo = item.Modifyinfo, ShowUrl = item.ShowUrl });
                }
            }
        }

        /// <summary>
        /// 水印后按行号刷新主图
        /// </summary>
        public void RefreshViewByWaterMarkByRowIndex(List<int> rowIndexList)
        {
            if (rowIndexList == null)
            {
                return;
            }
            Dictionary<int, Sp_item> items = ShowItemListPresenter.GetSpitemByRowIndex(rowIndexList.Where(i => i < grid.Rows.Count).ToDictionary(i => i, i => ItemId(grid.Rows[i])));
            foreach (KeyValuePair<int, Sp_item> pair in items)
            {
                ((ShowItemListViewEntity)grid.Rows[pair.Key].Tag).Photo = pair.Value.Photo;
                grid.Rows[pair.Key].Cells["Photo"].Value = pair.Value.Photo;
            }
        }

        public void ShowOrHiddenMenuButton(bool show)
        {
            btnMenu.Visible = show;
        }

        public void HiddenOneKeyDel()
        {
            btnOneKeyDel.Visible = false;
        }

        /// <summary>
        /// 京东商品的主图另存，不提供主图操作
        /// </summary>
        public void MainVislse()
        {
            mainPicMenu.Visible = false;
        }

        public void HiddentoolStrip()
        {
            toolStrip.Visible = false;
        }

        public void ShowPicMove()
        {
            btnPicMove.Visible = true;
        }

        /// <summary>
        /// 当前列表中是否勾选了商品；没有时提示
        /// </summary>
        public static bool SelectItemCK()
        {
            if (_current != null && !_current.IsDisposed && _current.CheckedIds().Count > 0)
            {
                return true;
            }
            XtraMessageBox.Show("请先选中商品", "提示信息");
            return false;
        }
    }
}
