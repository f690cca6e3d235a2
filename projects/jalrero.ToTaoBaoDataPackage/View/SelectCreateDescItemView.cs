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
    /// 选择商品界面：勾选网店中要制作数据包的商品，下一步下载其详情（写在主图视频工具的同名界面之后）
    /// </summary>
    public class SelectCreateDescItemView : XtraUserControl
    {
        private readonly Label _lblTitle = new Label();
        private readonly DataGridView _dgvListingItem = new DataGridView();
        private readonly SimpleButton _btnPrev = new SimpleButton();
        private readonly SimpleButton _btnNext = new SimpleButton();

        public ISelectCreateDescItemPresenter SelectCreateDescItemPresenter { get; set; }

        /// <summary>
        /// 写入每条待下载商品的任务编号
        /// </summary>
        public int TaskId { get; set; }

        public SelectCreateDescItemView()
        {
            _lblTitle.AutoSize = true;
            _lblTitle.Location = new System.Drawing.Point(20, 15);
            _dgvListingItem.Location = new System.Drawing.Point(20, 45);
            _dgvListingItem.Size = new System.Drawing.Size(900, 420);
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
            BindGridView(listShopItem);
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
