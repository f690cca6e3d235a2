using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 起始页：提示、已配置的网店及其订购状态、其他工具
    /// Start page: the tips (clicking one runs its ToolCode), the shops with their order state
    /// (add, edit, delete) and the other tools (double click opens one).
    /// </summary>
    internal class StartPageView : XtraUserControl, IStartPageView
    {
        private ListBox lstTips;
        private ListView lvShops;
        private ListView lvTools;
        private Button btnAddShop;
        private Button btnEditShop;
        private Button btnDelShop;
        private Button btnSettleAccounts;
        private IList<ToolTipViewEntity> _tips = new List<ToolTipViewEntity>();

        public StartPageView()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Label lblTips = NewLabel("提示", 10, 10);
            this.lstTips = new ListBox();
            this.lstTips.Location = new Point(10, 30);
            this.lstTips.Size = new Size(560, 60);
            this.lstTips.DoubleClick += new EventHandler(lstTips_DoubleClick);

            Label lblShops = NewLabel("我的网店", 10, 100);
            this.lvShops = NewListView(10, 120, 560, 180, new string[] { "网店名称", "平台", "网店账号", "订购状态" }, new int[] { 150, 100, 150, 150 });
            this.lvShops.Name = "lvShops";
            this.lvShops.DoubleClick += new EventHandler(btnEditShop_Click);

            this.btnAddShop = NewButton("添加网店", 10, 310, btnAddShop_Click);
            this.btnAddShop.Name = "btnAddShop";
            this.btnEditShop = NewButton("编辑网店", 110, 310, btnEditShop_Click);
            this.btnDelShop = NewButton("删除网店", 210, 310, btnDelShop_Click);
            this.btnSettleAccounts = NewButton("运费结算", 310, 310, btnSettleAccounts_Click);

            Label lblTools = NewLabel("其他工具（双击打开）", 10, 350);
            this.lvTools = NewListView(10, 370, 560, 200, new string[] { "工具名称", "工具编码" }, new int[] { 300, 200 });
            this.lvTools.Name = "lvTools";
            this.lvTools.DoubleClick += new EventHandler(lvTools_DoubleClick);

            this.Controls.AddRange(new Control[] { lblTips, lstTips, lblShops, lvShops, btnAddShop, btnEditShop, btnDelShop, btnSettleAccounts, lblTools, lvTools });
            this.Size = new Size(600, 600);
        }

        private static Label NewLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.Text = text;
            label.Location = new Point(x, y);
            label.AutoSize = true;
            return label;
        }

        private static Button NewButton(string text, int x, int y, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Location = new Point(x, y);
            button.Size = new Size(90, 26);
            button.Click += click;
            return button;
        }

        private static ListView NewListView(int x, int y, int width, int height, string[] columns, int[] widths)
        {
            ListView listView = new ListView();
            listView.Location = new Point(x, y);
            listView.Size = new Size(width, height);
            listView.View = System.Windows.Forms.View.Details;
            listView.FullRowSelect = true;
            listView.MultiSelect = false;
            listView.HideSelection = false;
            for (int i = 0; i < columns.Length; i++)
            {
                listView.Columns.Add(columns[i], widths[i]);
            }
            return listView;
        }

        #region IStartPageView 成员

        public IStartPagePresenter Presenter { get; set; }

        public UserControl ToUserControl()
        {
            return this;
        }

        public void DisplayOtherTools(IList<ToolViewEntity> listToolViewEntity)
        {
            this.lvTools.Items.Clear();
            if (listToolViewEntity == null)
            {
                return;
            }
            foreach (ToolViewEntity tool in listToolViewEntity)
            {
                ListViewItem item = new ListViewItem(new string[] { tool.Name, tool.Code });
                item.Tag = tool;
                this.lvTools.Items.Add(item);
            }
        }

        public void DisplayOrderInfo(IList<ShopViewEntity> shopList, int needRefreshStateInfoShopId)
        {
            this.lvShops.Items.Clear();
            if (shopList == null)
            {
                return;
            }
            foreach (ShopViewEntity shop in shopList)
            {
                ListViewItem item = new ListViewItem(new string[] { shop.ShopName, shop.SysName, shop.Acount, shop.StateInfo });
                item.Tag = shop;
                this.lvShops.Items.Add(item);
            }
        }

        public void DisplayCheckInfo(Dictionary<int, string> shopCheckInfo)
        {
            if (shopCheckInfo == null)
            {
                return;
            }
            foreach (ListViewItem item in this.lvShops.Items)
            {
                ShopViewEntity shop = item.Tag as ShopViewEntity;
                string info;
                if (shop != null && shopCheckInfo.TryGetValue(shop.ShopId, out info))
                {
                    shop.StateInfo = info;
                    item.SubItems[3].Text = info;
                }
            }
        }

        public void DisplayNews(string url)
        {
            this.lstTips.Items.Add(url);
        }

        public void DisplayToolTips(IList<ToolTipViewEntity> listToolTip)
        {
            this.lstTips.Items.Clear();
            _tips = listToolTip ?? new List<ToolTipViewEntity>();
            foreach (ToolTipViewEntity tip in _tips)
            {
                this.lstTips.Items.Add(tip.Tips);
            }
        }

        public DialogResult DisplayConfigureTaobaoMessage()
        {
            return XtraMessageBox.Show("还没有配置淘宝网店，是否现在配置？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public DialogResult DisplayConfigureToolsMessage(string toolName)
        {
            return XtraMessageBox.Show("使用“" + toolName + "”须先配置对应平台的网店，是否现在配置？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public void DisplayErrMessage(string message)
        {
            XtraMessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public void SettleAccountsImage(bool isNewMessage)
        {
            this.btnSettleAccounts.Text = isNewMessage ? "运费结算(新)" : "运费结算";
        }

        #endregion

        private ShopViewEntity SelectedShop
        {
            get
            {
                return this.lvShops.SelectedItems.Count > 0 ? this.lvShops.SelectedItems[0].Tag as ShopViewEntity : null;
            }
        }

        private void lstTips_DoubleClick(object sender, EventArgs e)
        {
            int index = this.lstTips.SelectedIndex;
            if (index >= 0 && index < _tips.Count && this.Presenter != null)
            {
                this.Presenter.OnToolClick(_tips[index].ToolCode, _tips[index].Parms);
            }
        }

        private void btnAddShop_Click(object sender, EventArgs e)
        {
            this.Presenter.AddNewShop();
        }

        private void btnEditShop_Click(object sender, EventArgs e)
        {
            ShopViewEntity shop = this.SelectedShop;
            if (shop != null)
            {
                this.Presenter.OnViewShop(shop.ShopId);
            }
        }

        private void btnDelShop_Click(object sender, EventArgs e)
        {
            ShopViewEntity shop = this.SelectedShop;
            if (shop != null && XtraMessageBox.Show("确定删除网店“" + shop.ShopName + "”？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.Presenter.OnDelShop(shop.ShopId);
            }
        }

        private void btnSettleAccounts_Click(object sender, EventArgs e)
        {
            this.Presenter.SettleAccounts();
        }

        private void lvTools_DoubleClick(object sender, EventArgs e)
        {
            if (this.lvTools.SelectedItems.Count == 0)
            {
                return;
            }
            ToolViewEntity tool = this.lvTools.SelectedItems[0].Tag as ToolViewEntity;
            if (tool != null)
            {
                this.Presenter.OnToolsClick(tool.Code, tool.Name);
            }
        }
    }
}
