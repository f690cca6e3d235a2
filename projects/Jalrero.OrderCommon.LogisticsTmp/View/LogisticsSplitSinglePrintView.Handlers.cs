// LogisticsSplitSinglePrintView (拆分打印电子面单, part 190): the handlers its designer half wires and the members its code halves call that
// no part holds (addDict, ShowCNRecommend, the virtual-number patterns), written after the order tools' ShipTmpAndLogisticNoView
// (part 127), ChooseSalerView (137) and LogisticsSinglePrintView (127), over this view's controls and its presenter.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.LogisticsTmp.View
{
    public partial class LogisticsSplitSinglePrintView
    {
        /// <summary>虚拟号（主号$…$，分机#…#）</summary>
        private readonly string regexStr = @"^\$\d+\$(#\d+#)?$";

        private readonly string regexStrNew = @"\$\d+\$|#\d+#";

        /// <summary>
        /// 每个网店的默认发货地址（打印时 GetOrder 按网店取）
        /// </summary>
        private void addDict()
        {
            for (int i = 0; i < shopIdList.Count; i++)
            {
                dict[shopIdList[i]] = Presenter.GetDefaultAddressByShopId(shopIdList[i]);
            }
        }

        /// <summary>
        /// 打印组件是否已启动；未启动时提示安装或启动（组件名为空按拼多多组件）
        /// </summary>
        public bool ShowCNRecommend(string toolName)
        {
            if (Jalrero.OrderCommon.Common.CommonHelper.CheckIsExit(toolName))
            {
                return true;
            }
            if (string.IsNullOrEmpty(toolName) || toolName == "pddtool")
            {
                XtraMessageBox.Show("如您已安装拼多多打印组件请先启动，如未安装请先安装，以保证能正常使用拼多多打印组件", "提示");
            }
            else
            {
                XtraMessageBox.Show("如果您已安装新版菜鸟组件请启动菜鸟，如果您没有安装新版菜鸟组件请先安装，否则无法使用", "提示");
            }
            return false;
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmbShipTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            int tmpId = DataConvert.ToInt(cmbShipTemplate.SelectedValue);
            foreach (Sys_shipTemplate temp in listShipTemplate)
            {
                if (temp.Id == tmpId)
                {
                    CurrentShipTemplate = temp;
                    cmbLRLocation.Text = temp.LeftOffSet < 0 ? "左偏移" : "右偏移";
                    txtLR.Text = Math.Abs(temp.LeftOffSet).ToString();
                    cmbTBLocation.Text = temp.TopOffSet < 0 ? "上偏移" : "下偏移";
                    txtTB.Text = Math.Abs(temp.TopOffSet).ToString();
                    List<Info> ids = GetDzmdIdList(temp.Shipcompanyname);
                    cmbDzmdID.DataSource = ids;
                    cmbDzmdID.DisplayMember = "Name";
                    cmbDzmdID.ValueMember = "Id";
                    cmbDzmdID.Visible = ids.Count > 0;
                    break;
                }
            }
        }

        private void cmbPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "SplitDZMD", "LastPrinter", cmbPrinter.Text);
        }

        private void cmbPrintTool_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbPrintTool.SelectedValue != null)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "pddTool", "pddToolValue", this.cmbPrintTool.SelectedValue.ToString());
            }
        }

        private void cmbDzmdID_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[,] accounts = { { "圆通", "ytAccount" }, { "中通", "ztAccount" }, { "申通", "stAccount" }, { "韵达", "ydAccount" }, { "安能", "anAccount" }, { "供应链", "gylAccount" }, { "百世", "bsAccount" } };
            for (int i = 0; i < accounts.GetLength(0); i++)
            {
                if (cmbShipTemplate.Text.IndexOf(accounts[i, 0]) >= 0)
                {
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "kdDefaultInfo", accounts[i, 1], DataConvert.ToString(cmbDzmdID.SelectedValue));
                    break;
                }
            }
        }

        /// <summary>
        /// 电子面单来源：选中的一项，保存在 CaiNiaoPrintType（京东网店：JDCaiNiaoPrintType）
        /// </summary>
        private void SetPrintType(RadioButton chosen, EnumDZMDPrintType printType)
        {
            foreach (RadioButton rdb in new[] { rdbPrintByShop, rdbPrintByCNAccount, rdbPrintByJdAlpha, rdbPrintByKdn, rdbPrintByPDD, rdbPrintByNotPDD, rdbPrintByDY })
            {
                rdb.Checked = rdb == chosen;
            }
            if (_sysId == (int)ShopSysEnm.JD)
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "JDCaiNiaoPrintType", "JDCaiNiaoPrintTypeValue", printType.ToString());
            }
            else
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", printType.ToString());
            }
        }

        private void rdbPrintByShop_Click(object sender, EventArgs e)
        {
            SetPrintType(rdbPrintByShop, EnumDZMDPrintType.ByShop);
        }

        private void rdbPrintByCNAccount_Click(object sender, EventArgs e)
        {
            SetPrintType(rdbPrintByCNAccount, EnumDZMDPrintType.ByAccount);
        }

        private void rdbPrintByJdAlpha_Click(object sender, EventArgs e)
        {
            SetPrintType(rdbPrintByJdAlpha, EnumDZMDPrintType.ByJdAlpha);
        }

        private void rdbPrintByKdn_Click(object sender, EventArgs e)
        {
            SetPrintType(rdbPrintByKdn, EnumDZMDPrintType.ByKdn);
        }

        private void rdbPrintByPDD_Click(object sender, EventArgs e)
        {
            SetPrintType(rdbPrintByPDD, EnumDZMDPrintType.ByPDD);
        }

        private void rdbPrintByNotPDD_Click(object sender, EventArgs e)
        {
            SetPrintType(rdbPrintByNotPDD, EnumDZMDPrintType.ByNotPDD);
        }

        private void rdbPrintByDY_Click(object sender, EventArgs e)
        {
            SetPrintType(rdbPrintByDY, EnumDZMDPrintType.ByMELLEDOR);
        }

        /// <summary>
        /// 子母件：立即打印 reads the box itself
        /// </summary>
        private void chkSfzm_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void btnSendGoodsAddressManage_Click(object sender, EventArgs e)
        {
            Presenter.SendGoodsAddressManage(DataConvert.ToInt(cmbShipTemplate.SelectedValue), ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", ""));
        }

        private void btnCanDzmdManage_Click(object sender, EventArgs e)
        {
            Presenter.CanDzmdManage(DataConvert.ToInt(cmbShipTemplate.SelectedValue));
        }

        private void btnSetShipTemplate_Click(object sender, EventArgs e)
        {
            Presenter.OnShipTemplateManage(cmbShipTemplate.Text, true);
            InitalPrintView();
        }

        /// <summary>
        /// 一键设置拆分包裹数
        /// </summary>
        private void btnBachedit_Click(object sender, EventArgs e)
        {
            int num = DataConvert.ToInt(txbBachEdit.Text.Trim());
            if (num <= 0 || num > 200)
            {
                XtraMessageBox.Show("拆分包裹数只能是1到200的整数！", "提示");
                return;
            }
            foreach (DataGridViewRow row in dgvPrintInfo.Rows)
            {
                row.Cells["SplitNums"].Value = num;
            }
        }

        /// <summary>
        /// 设置拆分包裹数为商品数
        /// </summary>
        private void btnSetSplitNum_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvPrintInfo.Rows)
            {
                row.Cells["SplitNums"].Value = row.Cells["nums"].Value;
            }
        }

        /// <summary>
        /// 拆分商品：按包裹分配该订单的商品，结果放在单元格的 Tag 中（GetOderSplitItemDic 读取）
        /// </summary>
        private void dgvPrintInfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || dgvPrintInfo.Columns[e.ColumnIndex].Name != "splitItem")
            {
                return;
            }
            DataGridViewRow row = dgvPrintInfo.Rows[e.RowIndex];
            int packageNum = DataConvert.ToInt(row.Cells["SplitNums"].Value);
            if (packageNum <= 0)
            {
                XtraMessageBox.Show("请先填写拆分包裹数！", "提示");
                return;
            }
            using (SplitItemView splitItemView = new SplitItemView(splitDic) { Presenter = Presenter })
            {
                splitItemView.InitItem(DataConvert.ToString(row.Cells["orderCode"].Value), packageNum, _sysId);
                if (splitItemView.ShowDialog() == DialogResult.OK)
                {
                    row.Cells["splitItem"].Tag = splitItemView.splitItemDic;
                }
            }
        }
    }
}
