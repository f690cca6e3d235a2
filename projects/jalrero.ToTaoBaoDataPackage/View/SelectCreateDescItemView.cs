using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.IPresenter;

namespace jalrero.ToTaoBaoDataPackage.View
{
    /// <summary>
    /// 选择商品界面：勾选网店中要制作数据包的商品，下一步下载其详情（写在主图视频工具的同名界面之后）；
    /// 按名称或编码、分类查询，排除已生成的商品，清除生成历史（part 045）
    /// </summary>
    public class SelectCreateDescItemView : XtraUserControl
    {
        private readonly Label _lblTitle = new Label();
        private readonly DataGridView _dgvListingItem = new DataGridView();
        private readonly SimpleButton _btnPrev = new SimpleButton();
        private readonly SimpleButton _btnNext = new SimpleButton();
        private readonly TextBox tbName = new TextBox { Location = new System.Drawing.Point(85, 48), Width = 140 };
        private readonly ComboBox cmbShopSorts = new ComboBox { Location = new System.Drawing.Point(235, 48), Width = 130, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Sortname", ValueMember = "Id" };
        private readonly CheckBox ckExcludeHistoryData = new CheckBox { Text = "排除已生成", Location = new System.Drawing.Point(470, 50), AutoSize = true };

        public ISelectCreateDescItemPresenter SelectCreateDescItemPresenter { get; set; }

        /// <summary>
        /// 写入每条待下载商品的任务编号
        /// </summary>
        public int TaskId { get; set; }

        public SelectCreateDescItemView()
        {
            _lblTitle.AutoSize = true;
            _lblTitle.Location = new System.Drawing.Point(20, 15);
            _dgvListingItem.Location = new System.Drawing.Point(20, 80);
            _dgvListingItem.Size = new System.Drawing.Size(900, 390);
            _dgvListingItem.AllowUserToAddRows = false;
            _dgvListingItem.RowHeadersVisible = false;
            _dgvListingItem.Columns.Add(new DataGridViewCheckBoxColumn { Name = "checkBox", HeaderText = "选择", Width = 50 });
            foreach (string[] column in new[] { new[] { "ItemNameListing", "商品名称" }, new[] { "ItemCodeListing", "商家编码" }, new[] { "stateListing", "状态" },
                                                new[] { "onlineKeyListing", "商品编号" }, new[] { "shopIdListing", "" }, new[] { "sysIdListing", "" }, new[] { "DetailurlListing", "" } })
            {
                DataGridViewTextBoxColumn vColumn = new DataGridViewTextBoxColumn { Name = column[0], HeaderText = column[1], ReadOnly = true };
                vColumn.Visible = column[1].Length > 0;
                _dgvListingItem.Columns.Add(vColumn);
            }
            _dgvListingItem.Columns["ItemNameListing"].Width = 420;
            _btnPrev.Text = "上一步";
            _btnPrev.Location = new System.Drawing.Point(740, 10);
            _btnPrev.Click += new EventHandler(btnPrev_Click);
            _btnNext.Text = "下一步";
            _btnNext.Location = new System.Drawing.Point(845, 10);
            _btnNext.Click += new EventHandler(btnCreateDesc_Click);
            this.Controls.Add(_lblTitle);
            this.Controls.Add(_dgvListingItem);
            this.Controls.Add(_btnPrev);
            this.Controls.Add(_btnNext);
            SimpleButton btnSearch = new SimpleButton { Text = "查询", Location = new System.Drawing.Point(375, 46) };
            LinkLabel linkClearHistory = new LinkLabel { Text = "清除生成历史", Location = new System.Drawing.Point(570, 51), AutoSize = true };
            // a click on 排除已生成 searches again at once
            btnSearch.Click += delegate { Search(); };
            ckExcludeHistoryData.Click += delegate { Search(); };
            linkClearHistory.LinkClicked += delegate
            {
                if (XtraMessageBox.Show("清除复制历史，会把曾经处理过的商品记录（只是记录）全部删除，您确定要清除吗?", "提示信息", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    SelectCreateDescItemPresenter.ClearHistoryData();
                }
            };
            this.Controls.AddRange(new Control[] { new Label { Text = "名称/编码", Location = new System.Drawing.Point(20, 51), AutoSize = true }, tbName, cmbShopSorts, btnSearch, ckExcludeHistoryData, linkClearHistory });
            this.Size = new System.Drawing.Size(950, 510);
        }

        public void ShowView()
        {
            ToolViewBase toolView = CommonData.ToolView;
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void InitalData(int itemState, IList<Shop_item> listShopItem, IList<Sys_shopSort> listShopSorts)
        {
            _lblTitle.Text = (itemState == 1 ? "在售商品" : "库存商品") + "：请勾选要制作数据包的商品";
            // 全部分类 (-1), each top category followed by its subcategories, 未分类 (-2)
            List<Sys_shopSort> sorts = new List<Sys_shopSort> { new Sys_shopSort { Id = -1, Sortname = "全部分类" } };
            List<Sys_shopSort> shopSorts = new List<Sys_shopSort>(listShopSorts ?? new List<Sys_shopSort>());
            foreach (Sys_shopSort parent in shopSorts.FindAll(s => s.Parentid == 0))
            {
                sorts.Add(parent);
                foreach (Sys_shopSort child in shopSorts.FindAll(s => s.Parentid == parent.Id))
                {
                    sorts.Add(new Sys_shopSort { Id = child.Id, Sortname = " --" + child.Sortname });
                }
            }
            sorts.Add(new Sys_shopSort { Id = -2, Sortname = "未分类" });
            cmbShopSorts.DataSource = sorts;
            ckExcludeHistoryData.Checked = DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("jalrero", "makepackage", "excludeCreateDesc", "false"));
            BindGridView(listShopItem);
        }

        /// <summary>
        /// 查询：名称或编码、分类，是否排除已生成的商品
        /// </summary>
        private void Search()
        {
            SelectCreateDescItemPresenter.SearchShopItem(tbName.Text.Trim(), Convert.ToString(cmbShopSorts.SelectedValue), ckExcludeHistoryData.Checked);
        }

        public void BindGridView(IList<Shop_item> listShopItem)
        {
            _dgvListingItem.Rows.Clear();
            if (listShopItem == null)
            {
                return;
            }
            foreach (Shop_item vItem in listShopItem)
            {
                int index = _dgvListingItem.Rows.Add();
                DataGridViewRow vRow = _dgvListingItem.Rows[index];
                vRow.Cells["checkBox"].Value = false;
                vRow.Cells["onlineKeyListing"].Value = vItem.Onlinekey;
                vRow.Cells["shopIdListing"].Value = vItem.Shopid;
                vRow.Cells["sysIdListing"].Value = vItem.Sysid;
                vRow.Cells["ItemNameListing"].Value = vItem.Name;
                vRow.Cells["ItemCodeListing"].Value = vItem.Code;
                vRow.Cells["DetailurlListing"].Value = vItem.Showurl;
                vRow.Cells["stateListing"].Value = vItem.State == 1 ? "在售" : "库存";
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            SelectCreateDescItemPresenter.GoHomePage();
        }

        private void btnCreateDesc_Click(object sender, EventArgs e)
        {
            _dgvListingItem.EndEdit();
            IList<Sp_waitDownloadItem> itemList = new List<Sp_waitDownloadItem>();
            foreach (DataGridViewRow vRow in _dgvListingItem.Rows)
            {
                if (!DataConvert.ToBoolean(vRow.Cells["checkBox"].Value))
                {
                    continue;
                }
                Sp_waitDownloadItem vItem = new Sp_waitDownloadItem();
                vItem.Detailurl = DataConvert.ToString(vRow.Cells["DetailurlListing"].Value);
                vItem.Downloadstate = 0;
                vItem.Name = DataConvert.ToString(vRow.Cells["ItemNameListing"].Value);
                vItem.Onlinekey = DataConvert.ToString(vRow.Cells["onlineKeyListing"].Value);
                vItem.Shopid = DataConvert.ToInt(vRow.Cells["shopIdListing"].Value);
                vItem.Sysid = DataConvert.ToInt(vRow.Cells["sysIdListing"].Value);
                vItem.Taskid = this.TaskId;
                vItem.Modifytime = DateTime.Now;
                itemList.Add(vItem);
            }

            if (itemList.Count == 0)
            {
                XtraMessageBox.Show("请选择要制作数据包的商品", "操作提示");
                return;
            }

            SelectCreateDescItemPresenter.SaveAndStartDownLoad(itemList);
        }
    }
}
