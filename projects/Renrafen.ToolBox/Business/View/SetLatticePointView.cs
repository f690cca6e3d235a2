/*
 * Lets the user enter branch details per courier company in a grid and submit them through the
 * presenter, or fill the grid from the presenter's branch lookup. GetCompanys supplies the name
 * and code pairs bound to every row's company combobox. GetLogisticsCompanyCode turns a displayed
 * name back into that code, and GetLogisticsCompany translates the code into the one passed to the
 * branch lookup. InitalView must run before the form is useful, because the designer adds columns
 * but no rows. Both submitting and the lookup read the combobox by its displayed name, so the list
 * and the name switch have to stay in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renrafen.ToolBox.Business.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.View
{
    public partial class SetLatticePointView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Assigned from outside after construction, and it must be set before the user clicks OK
        /// or a lookup link, because both handlers call it.
        /// </summary>
        internal ISetLatticePointPresenter Presenter { get; set; }

        public SetLatticePointView()
        {
            InitializeComponent();
            // The icon comes from a shared tool-wide property, not from the designer.
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
        }

        /// <summary>
        /// Builds a fresh list on each call, so every combobox cell gets its own data source; Name
        /// is what the cell shows and Value is the code kept in the cell. The order here is the
        /// dropdown order, and a company added here must also be added to GetLogisticsCompanyCode,
        /// or choosing it would be saved under that method's default code.
        /// </summary>
        public IList<CommonUtil.Bean> GetCompanys()
        {
            IList<CommonUtil.Bean> companyList = new List<CommonUtil.Bean>();
            CommonUtil.Bean card = new CommonUtil.Bean();
            card.Name = "顺丰速运";
            card.Value = "SF";
            companyList.Add(card);

            CommonUtil.Bean card1 = new CommonUtil.Bean();
            card1.Name = "百世快递";
            card1.Value = "HTKY";
            companyList.Add(card1);

            CommonUtil.Bean card2 = new CommonUtil.Bean();
            card2.Name = "中通快递";
            card2.Value = "ZTO";
            companyList.Add(card2);

            CommonUtil.Bean card3 = new CommonUtil.Bean();
            card3.Name = "申通快递";
            card3.Value = "STO";
            companyList.Add(card3);

            CommonUtil.Bean card4 = new CommonUtil.Bean();
            card4.Name = "圆通速递";
            card4.Value = "YTO";
            companyList.Add(card4);

            CommonUtil.Bean card5 = new CommonUtil.Bean();
            card5.Name = "韵达速递";
            card5.Value = "YD";
            companyList.Add(card5);

            CommonUtil.Bean card6 = new CommonUtil.Bean();
            card6.Name = "邮政快递包裹";
            card6.Value = "YZPY";
            companyList.Add(card6);

            CommonUtil.Bean card11 = new CommonUtil.Bean();
            card11.Name = "EMS";
            card11.Value = "EMS";
            companyList.Add(card11);

            CommonUtil.Bean card8 = new CommonUtil.Bean();
            card8.Name = "天天快递";
            card8.Value = "HHTT";
            companyList.Add(card8);

            CommonUtil.Bean card9 = new CommonUtil.Bean();
            card9.Name = "京东快递";
            card9.Value = "JD";
            companyList.Add(card9);

            CommonUtil.Bean card10 = new CommonUtil.Bean();
            card10.Name = "优速快递";
            card10.Value = "UC";
            companyList.Add(card10);

            CommonUtil.Bean card12 = new CommonUtil.Bean();
            card12.Name = "德邦快递";
            card12.Value = "DBL";
            companyList.Add(card12);

            CommonUtil.Bean card13 = new CommonUtil.Bean();
            card13.Name = "宅急送";
            card13.Value = "ZJS";
            companyList.Add(card13);

            CommonUtil.Bean card14 = new CommonUtil.Bean();
            card14.Name = "TNT快递";
            card14.Value = "TNT";
            companyList.Add(card14);

            CommonUtil.Bean card15 = new CommonUtil.Bean();
            card15.Name = "UPS";
            card15.Value = "UPS";
            companyList.Add(card15);

            CommonUtil.Bean card16 = new CommonUtil.Bean();
            card16.Name = "DHL";
            card16.Value = "DHL";
            companyList.Add(card16);

            CommonUtil.Bean card17 = new CommonUtil.Bean();
            card17.Name = "FEDEX联邦(国内件）";
            card17.Value = "FEDEX";
            companyList.Add(card17);

            CommonUtil.Bean card18 = new CommonUtil.Bean();
            card18.Name = "FEDEX联邦(国际件）";
            card18.Value = "FEDEX_GJ";
            companyList.Add(card18);

            CommonUtil.Bean card19 = new CommonUtil.Bean();
            card19.Name = "安能物流";
            card19.Value = "ANE";
            companyList.Add(card19);

            CommonUtil.Bean card20 = new CommonUtil.Bean();
            card20.Name = "百世快运";
            card20.Value = "BTWL";
            companyList.Add(card20);

            CommonUtil.Bean card21 = new CommonUtil.Bean();
            card21.Name = "国通快递";
            card21.Value = "GTO";
            companyList.Add(card21);

            CommonUtil.Bean card22 = new CommonUtil.Bean();
            card22.Name = "跨越速运";
            card22.Value = "KYSY";
            companyList.Add(card22);

            CommonUtil.Bean card23 = new CommonUtil.Bean();
            card23.Name = "跨越物流";
            card23.Value = "KYWL";
            companyList.Add(card23);

            CommonUtil.Bean card24 = new CommonUtil.Bean();
            card24.Name = "如风达";
            card24.Value = "RFD";
            companyList.Add(card24);

            CommonUtil.Bean card25 = new CommonUtil.Bean();
            card25.Name = "日日顺物流";
            card25.Value = "RRS";
            companyList.Add(card25);

            CommonUtil.Bean card26 = new CommonUtil.Bean();
            card26.Name = "苏宁物流";
            card26.Value = "SNWL";
            companyList.Add(card26);

            CommonUtil.Bean card27 = new CommonUtil.Bean();
            card27.Name = "中通快运";
            card27.Value = "ZTOKY";
            companyList.Add(card27);

            return companyList;
        }

        /// <summary>
        /// Maps a list code to the code the presenter's branch lookup expects: listed codes are
        /// swapped, for example "YD" returns "YUNDA", and any other code, such as "SF", comes back
        /// unchanged. A null code also falls to the default and is returned as null.
        /// </summary>
        public static string GetLogisticsCompany(string cpCode)
        {
            switch (cpCode)
            {
                case "YD":
                    return "YUNDA";
                case "YZPY":
                    return "POSTB";
                case "HHTT":
                    return "TTKDEX";
                case "DBL":
                    return "DBKD";
                case "ANE":
                    return "2608021499_235";
                case "BTWL":
                    return "BESTQJT";
                case "KYSY":
                    return "CN7000001003751";
                case "RFD":
                    return "100004928";
                case "ZTOKY":
                    return "3108002701_1011";
                default:
                    return cpCode;
            }
        }

        /// <summary>
        /// Reverse of the GetCompanys list, matching a displayed name exactly. Names must agree
        /// character for character, including the brackets in the two FEDEX entries. Any name not
        /// listed, including null, falls to the default and yields "SF", the code of the first list
        /// entry.
        /// </summary>
        public static string GetLogisticsCompanyCode(string cpName)
        {
            switch (cpName)
            {
                case "顺丰速运":
                    return "SF";
                case "百世快递":
                    return "HTKY";
                case "中通快递":
                    return "ZTO";
                case "申通快递":
                    return "STO";
                case "圆通速递":
                    return "YTO";
                case "韵达速递":
                    return "YD";
                case "邮政快递包裹":
                    return "YZPY";
                case "天天快递":
                    return "HHTT";
                case "京东快递":
                    return "JD";
                case "优速快递":
                    return "UC";
                case "德邦快递":
                    return "DBL";
                case "宅急送":
                    return "ZJS";
                case "TNT快递":
                    return "TNT";
                case "FEDEX联邦(国内件）":
                    return "FEDEX";
                case "FEDEX联邦(国际件）":
                    return "FEDEX_GJ";
                case "安能物流":
                    return "ANE";
                case "百世快运":
                    return "BTWL";
                case "国通快递":
                    return "GTO";
                case "跨越速运":
                    return "KYSY";
                case "跨越物流":
                    return "KYWL";
                case "如风达":
                    return "RFD";
                case "日日顺物流":
                    return "RRS";
                case "苏宁物流":
                    return "SNWL";
                case "中通快运":
                    return "ZTOKY";
                default:
                    return "SF";
            }
        }

        /// <summary>
        /// Resets the grid to five blank rows. AllowUserToAddRows is off, so these are the only
        /// rows the user can fill unless a lookup replaces them.
        /// </summary>
        public void InitalView()
        {
            this.dgvLatticePointInfo.Rows.Clear(); 
            int index = 0;

            for (int i = 0; i < 5; i++) {
                index = this.dgvLatticePointInfo.Rows.Add();
                DataGridViewRow row = this.dgvLatticePointInfo.Rows[index];
                row.Cells["pointName"].Value = "";
                row.Cells["senderName"].Value = "";
                row.Cells["senderMobile"].Value = "";
                row.Cells["getpoint"].Value = "自动获取网点名称";
                // Each row's combobox is bound on its own because the column itself has no data
                // source, and the cell starts with no company chosen.
                DataGridViewComboBoxCell combobox = (DataGridViewComboBoxCell)row.Cells["cpCode"];
                combobox.DisplayMember = "Name";
                combobox.ValueMember = "Value";
                combobox.DataSource = this.GetCompanys();
            }
        }
        /// <summary>
        /// Turns every row with a non-empty branch name into an entity and hands the list to the
        /// presenter; rows that have only a company, sender or phone filled are dropped. A
        /// non-empty string from the presenter is shown as a message and the form stays open for
        /// correction, while an empty one closes the form.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            IList<LatticePointViewEntity> LatticePoints = new List<LatticePointViewEntity>();

            for (int i = 0; i < this.dgvLatticePointInfo.Rows.Count;i++)
            {
                DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)this.dgvLatticePointInfo.Rows[i].Cells["cpCode"];
                // The code is recovered from the displayed name, not from the cell's Value, so a
                // name GetLogisticsCompanyCode does not know is saved as its default code.
                string cpName = CommonUtil.DataConvert.ToString(cb.FormattedValue);
                string cpCode = GetLogisticsCompanyCode(cpName);
                string pointName = CommonUtil.DataConvert.ToString(this.dgvLatticePointInfo.Rows[i].Cells["pointName"].Value);
                string senderName = CommonUtil.DataConvert.ToString(this.dgvLatticePointInfo.Rows[i].Cells["senderName"].Value);
                string senderMobile = CommonUtil.DataConvert.ToString(this.dgvLatticePointInfo.Rows[i].Cells["senderMobile"].Value);
                if (!string.IsNullOrEmpty(pointName))
                {
                    LatticePointViewEntity lpvd = new LatticePointViewEntity();
                    lpvd.CpCode = cpCode;
                    lpvd.PointName = pointName;
                    lpvd.SenderName = senderName;
                    lpvd.SenderMobile = senderMobile;
                    LatticePoints.Add(lpvd);
                }
            }

            string result = this.Presenter.SettlementApiInvoke(LatticePoints);
            if (!string.IsNullOrEmpty(result))
            {
                MessageBox.Show(result);
                return;
            }
            this.Close();
        }

        /// <summary>
        /// Closes the form without calling the presenter.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close(); 
        }

        /// <summary>
        /// Only a left click on a data cell of the link column does anything. The header row and
        /// the row header give index -1 and are ignored, as are clicks in other columns.
        /// </summary>
        private void dgvLatticePointInfo_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (this.dgvLatticePointInfo.Columns[e.ColumnIndex].Name == "getpoint")
            {
                DataGridViewRow selectedRow = this.dgvLatticePointInfo.Rows[e.RowIndex];
                // The company is read with EditedFormattedValue below, so it includes a choice
                // still being edited in the combobox that has not been committed yet.
                DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)selectedRow.Cells["cpCode"];
                //电子面单商家编码,获取商家物流代码
                string cpName = CommonUtil.DataConvert.ToString(cb.EditedFormattedValue);
                string cpCode = GetLogisticsCompanyCode(cpName);
                // Two-step translation, from name to list code to lookup code. For example, a row
                // showing the list name for "YD" asks the presenter for "YUNDA".
                string logisticsCode = GetLogisticsCompany(cpCode);
                IList<LatticePointViewEntity> points = this.Presenter.GetBranchData(logisticsCode);
                string branchName = string.Empty;
                string senderName = string.Empty;
                string senderPhone = string.Empty;
                string logisticsCompayCode = string.Empty;
                // Existing rows, manual entries included, are discarded only when the lookup
                // returns at least one branch.
                if (points.Count>0)
                {
                    this.dgvLatticePointInfo.Rows.Clear(); 
                }
                int index = 0;
                // Adds one row per returned branch plus four blank rows for manual entry. With two
                // branches that makes six rows: rows 0 and 1 are filled and rows 2 to 5 are blank.
                for (int i = 0; i < points.Count+4; i++)
                {
                    index = this.dgvLatticePointInfo.Rows.Add();
                    DataGridViewRow rows = this.dgvLatticePointInfo.Rows[index];
                    // Rows past the last branch set all four values back to empty, so nothing from
                    // the previous pass of the loop carries over.
                    if (i >= points.Count ) 
                    {
                        branchName = "";
                        senderName = "";
                        senderPhone = "";
                        logisticsCompayCode = "";
                    }
                    else 
                    {
                        branchName = points[i].PointName;
                        senderName = points[i].SenderName;
                        senderPhone = points[i].SenderMobile;
                        logisticsCompayCode = points[i].CpCode;
                    }
                    rows.Cells["pointName"].Value = branchName;
                    rows.Cells["senderName"].Value = senderName;
                    rows.Cells["senderMobile"].Value = senderPhone;
                    rows.Cells["getpoint"].Value = "自动获取网点名称";
                    // Each new row gets its own freshly built company list, as in InitalView.
                    DataGridViewComboBoxCell cbLogComp = (DataGridViewComboBoxCell)rows.Cells["cpCode"];
                    cbLogComp.DisplayMember = "Name";
                    cbLogComp.ValueMember = "Value";
                    cbLogComp.DataSource = this.GetCompanys();
                    // A company is preselected only for filled rows with a non-empty code, and the
                    // code is matched against the list's Value codes. Blank rows and branches
                    // without a code start with no company chosen.
                    if (i < points.Count)
                    {
                        if (!string.IsNullOrEmpty(logisticsCompayCode))
                        {
                            cbLogComp.Value = logisticsCompayCode;
                        }
                    }
                }
            }
        }
    }
}
