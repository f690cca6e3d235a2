/*
 * Shows one row per shop in a grid, each with a drop-down of every sender address, and saves the
 * chosen sender per shop as its default. BindView loads all senders through Presenter into one
 * shared DataTable, records each sender's label in dic, then adds the shop rows and preselects
 * each row's stored default through BindpeopleInfo. On confirm, btnOk_Click builds one
 * Sys_ShopDefault per row, takes its label from dic, and sends it to Presenter.UpdateShopDefault.
 * Presenter must be set before BindView or any button is used, and ManagePresenter before the add
 * button is used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IPresenter;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

using Renrafen.CommonUtil;

namespace jalrero.BBOrderPrint.View
{
    public partial class ChooseDiffPeopleView : XtraForm
    {
        /// <summary>
        /// Maps a sender id to the label shown in the drop-down; BindView fills it and btnOk_Click
        /// reads it to store Peopleinfo. When ids repeat, only the first label is kept.
        /// </summary>
        private Dictionary<int, string> dic = new Dictionary<int, string>();

        public ChooseDiffPeopleView()
        {
            Icon = ToolServer.ToolBoxIcon;
            
            InitializeComponent();
        }

        /// <summary>
        ///   获取人员信息DataTable
        /// </summary>
        /// <returns> </returns>
        private DataTable GetPeopleInfoDT()
        {
            // The id column is Int32 so it can serve as the combo ValueMember; peopleInfo is added
            // by name only and so holds strings.
            var dt = new DataTable { Columns = 
            { 
                { "id", Type.GetType("System.Int32") }, 
                "peopleInfo" 
            } };
            return dt;
        }

        /// <summary>
        ///   给dgvGrid中可见行的HeadIndex排序
        /// </summary>
        /// <param name="dgvGrid"> </param>
        private void SortGridRowHeaderIndex(DataGridView dgvGrid)
        {
            // Numbering counts only visible rows, so hidden rows leave no gaps: visible, hidden,
            // visible rows get 1 and 2.
            int index = 1;
            if (dgvGrid.Rows.Count > 0)
            {
                for (int i = 0; i < dgvGrid.Rows.Count; i++)
                {
                    if (dgvGrid.Rows[i].Visible)
                    {
                        dgvGrid.Rows[i].Cells["sort"].Value = index.ToString();
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Used without null checks in BindView, BindpeopleInfo's callers and the button handlers.
        /// </summary>
        public IChooseDiffPeoplePresenter Presenter;

        public void BindView(IList<Bill_deliveryAddress> billDeliveryAddressesList, IList<int> shopIdList)
        {
            // dic and the grid are cleared before this check, so an empty shop list leaves both
            // empty.
            dic.Clear();
            //删除之前店铺列表
            dgvShowInfo.Rows.Clear();
            if (shopIdList == null || shopIdList.Count < 1)
            {
                return;
            }

            //初始化下拉框
            DataTable CmboxDT = GetPeopleInfoDT();
            // An empty value array adds a row with default values; its two fields are assigned
            // right after.
            object[] objArray1 = new object[0];
            DataTable dt11 = Presenter.GetPeopleByShopId();
            var contactstr = "";
            foreach (DataRow dr in dt11.Rows)
            {
                contactstr = "";
                // Example: contact "Wang", province "Zhejiang", city "Hangzhou", district "Xihu",
                // mobile "123" gives "Wang,Zhejiang,Hangzhou,Xihu,123" before the source shop is
                // appended. Mobile is not trimmed.
                contactstr = dr["contact"].ToString().Trim()
                    + "," + dr["province"].ToString().Trim()
                    + "," + dr["city"].ToString().Trim()
                    + "," + dr["district"].ToString().Trim()
                    + "," + dr["mobile"].ToString();
                // A shopid that finds no shop, or a shop with no name, gets the local-sender
                // suffix instead of a shop name.
                Sys_shop shop = ToolServer.ShopData.GetShopById(Convert.ToInt32(dr["shopid"]));
                if (shop != null && !string.IsNullOrEmpty(shop.Name))
                {
                    contactstr = contactstr + ",来源网店：" + shop.Name;
                }
                else
                {
                    contactstr = contactstr + ",来源网店：本地发货人";
                }
                DataRow AddRow = CmboxDT.Rows.Add(objArray1);
                AddRow["id"] = dr["id"].ToString().ToInt();
                AddRow["peopleInfo"] = contactstr;
                // The drop-down keeps every row, including repeated ids, but dic keeps only the
                // first label for an id.
                if (!dic.ContainsKey(dr["id"].ToInt()))
                {
                    dic.Add(dr["id"].ToInt(), contactstr);
                }
            }

            //增加行绑定
            foreach (int shopId in shopIdList)
            {
                //查询店名
                Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                // A positive id with no shop record gets no row; an id of zero or below always
                // gets a local-sender row.
                if (shopId > 0 && shop == null)
                {
                    continue;
                }

                //增加行
                int index = dgvShowInfo.Rows.Add();
                DataGridViewRow row = dgvShowInfo.Rows[index];

                //Id
                row.Cells["id"].Value = shopId;
                // Left blank here and filled in by SortGridRowHeaderIndex once every row exists.
                row.Cells["sort"].Value = "";
                if (shopId > 0)
                {
                    row.Cells["sys"].Value = ToolServer.GetSysImg(shop.Sysid);
                    row.Cells["sysId"].Value = shop.Sysid;
                    row.Cells["shopId"].Value = shop.Id;
                    row.Cells["shop"].Value = shop.Name;
                }
                else
                {
                    row.Cells["sys"].Value = ToolServer.GetSysImg(0);
                    row.Cells["sysId"].Value = 1;
                    row.Cells["shopId"].Value = 0;
                    row.Cells["shop"].Value = "本地发货人";
                }

                //绑定
                var ShopDelyDT = Presenter.GetShopDefaultByShopId(shopId);

                // Every row's combo cell binds to the same CmboxDT, so all rows offer the same
                // senders.
                BindpeopleInfo(CmboxDT, row, ShopDelyDT);
            }

            SortGridRowHeaderIndex(dgvShowInfo);

        }

        /// <summary>
        /// Picks the initial sender for one row. If the stored default id is positive and is in the
        /// list, it is selected. If it is positive but missing from the list, Value is left unset.
        /// If it is zero or below, that raw value is set. With no stored default, the first sender
        /// is used. Example: stored 5 with list ids 3 and 5 selects 5; no stored row with ids 3 and
        /// 5 selects 3.
        /// </summary>
        public void BindpeopleInfo(DataTable CmboxDT, DataGridViewRow row, DataTable ShopDefaultDT)
        {
            //绑定发货人
            DataGridViewComboBoxCell Box = (DataGridViewComboBoxCell)row.Cells["peopleInfo"];
            Box.DataSource = CmboxDT;
            Box.DisplayMember = "peopleInfo";
            Box.ValueMember = "id";
            if (ShopDefaultDT.Rows.Count > 0)
            {
                if (ShopDefaultDT.Rows[0]["deliveryAddressId"].ToInt() > 0)
                {
                    foreach (DataRow dr in CmboxDT.Rows)
                    {
                        // Both sides are compared as strings, so an Int32 id matches a stored
                        // value of another type.
                        if (dr["id"].ToString() == ShopDefaultDT.Rows[0]["deliveryAddressId"].ToString())
                        {
                            Box.Value = ShopDefaultDT.Rows[0]["deliveryAddressId"].ToInt();
                            break;
                        }
                    }
                }
                else
                {
                    // A stored id of zero puts 0 in the cell, which btnOk_Click rejects as no
                    // sender chosen.
                    Box.Value = ShopDefaultDT.Rows[0]["deliveryAddressId"];
                    return;
                }
            }
            else if (CmboxDT.Rows.Count > 0)
            {
                Box.Value = CmboxDT.Rows[0]["id"];
            }
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            Close();
        }

        public IManageDeleveryPresenter ManagePresenter { get; set; }

        private void DisposeAddAddressView(AddAddressView view)
        {
            view.Presenter = null;
            view.Dispose();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            var addAddressView = new AddAddressView(0, "", 1, 0);
            addAddressView.Presenter = ManagePresenter;
            DialogResult result = addAddressView.ShowDialog();
            if (result == DialogResult.OK)
            {
                // Both presenters are refreshed only when the new-sender dialog returns OK.
                Presenter.Refresh();
                ManagePresenter.Refresh();
            }
            // Runs whatever the dialog result; the presenter reference is cleared before the view
            // is disposed.
            DisposeAddAddressView(addAddressView);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Every row is checked before any row is saved; a row with no sender keeps the
            // dialog open for correction.
            for (int i = 0; i < dgvShowInfo.Rows.Count; i++)
            {
                if (((DataGridViewComboBoxCell)dgvShowInfo.Rows[i].Cells["peopleInfo"]).Value.ToInt() == 0)
                {
                    XtraMessageBox.Show("没有选择发货人！", "操作提示");
                    return;
                }
            }
            for (int i = 0; i < dgvShowInfo.Rows.Count; i++)
            {
                //因为考虑到值是ObjectType 强制类型转换会出错
                Sys_ShopDefault shopDefalult = new Sys_ShopDefault();
                // Each row produces a new record stamped with the current time.
                shopDefalult.Modifytime = DateTime.Now;
                shopDefalult.Shopid = dgvShowInfo.Rows[i].Cells["shopId"].Value.ToInt();
                shopDefalult.Shopname = DataConvert.ToString(dgvShowInfo.Rows[i].Cells["shop"].Value);
                shopDefalult.deliveryAddressId =
                    ((DataGridViewComboBoxCell)dgvShowInfo.Rows[i].Cells["peopleInfo"]).Value.ToInt();
                if (shopDefalult.deliveryAddressId==0)
                {
                    XtraMessageBox.Show("没有选择发货人！", "操作提示");
                    // break stops saving the remaining rows, but Close below still runs.
                    break;
                }
                else {
                    // The saved label is the text built in BindView, not the cell's displayed
                    // text.
                    shopDefalult.Peopleinfo = dic[shopDefalult.deliveryAddressId];
                }
                Presenter.UpdateShopDefault(shopDefalult);
            }
            Close();
        }

        private void btnManage_Click(object sender, EventArgs e)
        {
            // Refresh runs after the management call returns.
            Presenter.ShowManageDelevery();
            Presenter.Refresh();
        }
    }
}
