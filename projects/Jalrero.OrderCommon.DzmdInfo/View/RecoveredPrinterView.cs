/*
 * Looks up a waybill number typed into the text box and shows the matching shared electronic
 * waybill record as one grid row. Clicking search trims the text and fetches the record through
 * GetResponse.GetShareByWaybillCode. A non-null result goes to BindData, which fills the grid and
 * picks the courier name by SysId. A null result leaves the grid unchanged.
 */
using System;
using System.Collections.Generic;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using LogisticsCompanyGetter = Jalrero.OrderCommon.DzmdInfo.Common.Enum.LogisticsCompanyGetter;
using PddLogisticsCompanyGetter = Jalrero.OrderCommon.DzmdInfo.Common.Enum.PddLogisticsCompanyGetter;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    /// <summary>
    /// 回收单号查询
    /// </summary>
    public partial class RecoveredPrinterView : XtraForm
    {
        private Dictionary <int , int > _dicSurplusCount = new Dictionary<int, int>();

        public RecoveredPrinterView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

       

        /// <summary>
        /// 绑定电子面单记录
        /// </summary>
        /// <param name="info"></param>
        public void BindData(DZMDShareInfo info)
        {
            // Clearing first keeps the grid to at most one row, replacing any earlier result.
            dgvDzmdInfo.Rows.Clear();

            var index = dgvDzmdInfo.Rows.Add();
            var row = this.dgvDzmdInfo.Rows[index];
            // This cell takes the text box's current trimmed text rather than a value from info.
            row.Cells["waybillCode"].Value = txtlogisticsno.Text.Trim();
            row.Cells["renrafenUserName"].Value = info.Sszgusername;
            row.Cells["phone"].Value = info.PhoneNum;
            // SysId 1, 26 or 50 selects which getter turns Kdcode into a company name; any other
            // SysId leaves the cell empty.
            var kdText = string.Empty;
            if (info.SysId == 1)
            {
                kdText = LogisticsCompanyGetter.GetLogisticsCompanyName(info.Kdcode);
            }
            else if (info.SysId == 26)
            {
                kdText = PddLogisticsCompanyGetter.GetLogisticsCompanyName(info.Kdcode);
            }
            else if (info.SysId == 50)
            {
                kdText = MELLEDORLogisticsCompanyGetter.GetLogisticsCompanyName(info.Kdcode);
            }
            row.Cells["shipcompany"].Value = kdText;
            row.Cells["printTime"].Value = info.PrintTime;
            // Tag keeps the full record on the row, including fields not shown in any column.
            row.Tag = info;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            DZMDShareInfo record = GetResponse.GetShareByWaybillCode(this.txtlogisticsno.Text.Trim());
            if (record != null)
            {
                BindData(record);
                return;
            }
        }
    }
}
