/*
 * Turns recipient details typed, pasted or quick-entered into a grid into orders saved through the
 * presenter. Each grid row becomes one order. The region cell's Tag holds a district id, and the
 * two button cells' Tags hold product id lists set by the product dialogs. Quick entry splits each
 * free-text line into name, phone, zip, region text and remark, then resolves the region to a
 * district id: first a tree walk in QuickEnter, then the cascade in getDistrictID, which tries
 * GetMatchDistrictId before its own suffix-based slicing. IsMatchByPDD is shared state between
 * these steps. It is cleared at the start of QuickEnter, set by GetMatchDistrictId to show whether
 * the id came from library 1 or library 26, and then read by QuickEnter to choose how the
 * three-part region text is built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.WeldeNo.View
{
    public partial class OrderEnterView : Form
    {
        /// <summary>
        /// Cleared at the start of each QuickEnter call and set only when GetMatchDistrictId
        /// returns an id (true for library 26, false for library 1). When QuickEnter's own tree
        /// walk finds the id, getDistrictID is not called, so the flag stays false and the region
        /// text is built from library 1 records.
        /// </summary>
        public bool IsMatchByPDD = false;//是否使用拼多多的三级地址匹配
        public OrderEnterView()
        {
            // The designer has already added the eight columns by this point, so the rows added
            // below get one cell per column.
            InitializeComponent();
            Icon = ToolServer.ToolBoxIcon;
            // The form opens with ten blank rows. Their cells stay null, which is what QuickEnter
            // looks for when it picks a row to fill.
            for (int i = 0; i < 10; i++)
                dgvNewOrder.Rows.Add();
            // The region column is read-only in the designer. It is filled by clicking
            // (dgvNewOrder_CellClick) or by QuickEnter, and the yellow marks it as the one cell
            // that is not typed into.
            dgvNewOrder.Columns["buyerAdd"].DefaultCellStyle.BackColor = Color.Yellow;

            // Sizes the grid to show every row, so the surrounding auto-scroll panel scrolls
            // instead of the grid. With a header height of h, ten rows of 23 pixels give 230 + h +
            // 3. The same formula is repeated wherever a row is added.
            dgvNewOrder.Height = dgvNewOrder.Rows.Count * dgvNewOrder.RowTemplate.Height + dgvNewOrder.ColumnHeadersHeight + 3;
        }

        /// <summary>
        /// Must be set before the user confirms, clicks a region cell or opens a product dialog,
        /// because each of those paths calls into it without a null check.
        /// </summary>
        public IOrderEnterPresenter Presenter { get; set; }

        /// <summary>
        /// Adds one blank row. The height is recomputed with the constructor's formula, so the
        /// eleventh row adds 23 pixels instead of a scrollbar.
        /// </summary>
        private void btnAddRow_Click(object sender, EventArgs e)
        {
            dgvNewOrder.Rows.Add();
            // Keeping this formula in step with the constructor matters: if only one place
            // changes, the grid either clips rows or leaves a gap.
            dgvNewOrder.Height = dgvNewOrder.Rows.Count * dgvNewOrder.RowTemplate.Height + dgvNewOrder.ColumnHeadersHeight + 3;
        }

        /// <summary>
        /// Builds and saves one order per filled row, in grid order. Each row is inserted inside
        /// the loop, so rows handled before a cancelled prompt stay saved even though the form does
        /// not close.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            //生成订单和明细的集合，订单的商品都存在tag里
            int count = 0;
            // Rows are read in display order, so order codes follow the rows from top to bottom.
            foreach (DataGridViewRow row in dgvNewOrder.Rows)
            {
                string buyerName = DataConvert.ToString(row.Cells["buyerName"].Value);
                string buyerPhone = DataConvert.ToString(row.Cells["buyerPhone"].Value);
                string buyerAddress = DataConvert.ToString(row.Cells["buyerAddress"].Value);
                string remark = DataConvert.ToString(row.Cells["remark"].Value);
                string receiverZip = DataConvert.ToString(row.Cells["receiverZip"].Value);
                string buyerAdd = DataConvert.ToString(row.Cells["buyerAdd"].Value);
                // This Tag is the district id written by dgvNewOrder_CellClick or QuickEnter. A
                // row whose region was never set has no Tag here.
                int receiverDistrictid = DataConvert.ToInt(row.Cells["buyerAdd"].Tag);
                // All three required fields are checked together, so one prompt covers any
                // combination of missing values in a row.
                if (string.IsNullOrEmpty(buyerName) || string.IsNullOrEmpty(buyerPhone) || string.IsNullOrEmpty(buyerAddress))
                {
                    // A completely empty row is skipped without asking. A partly filled row asks
                    // the user: OK skips that row (it is not saved), Cancel leaves the handler
                    // through the return below.
                    if ((string.IsNullOrEmpty(buyerName) && string.IsNullOrEmpty(buyerPhone) && string.IsNullOrEmpty(buyerAddress)) || XtraMessageBox.Show("姓名，电话，地址中包含空值，确定要继续操作吗？", "操作提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        continue;
                    // Leaving here skips DialogResult and Close, so the form stays open with the
                    // grid as it was. Any rows before this one have already been inserted.
                    return;
                }
                Bill_order order = new Bill_order();
                order.Buyername = buyerName;
                order.Buyerphone = buyerPhone;
                // The one phone cell feeds the buyer phone, receiver phone and receiver mobile
                // fields. The address cell likewise feeds both the buyer address and the receiver
                // street address.
                order.Receiverphone = buyerPhone;
                order.Receivermobile = buyerPhone;
                order.Buyeraddress = buyerAddress;
                order.Receiverstreetaddress = buyerAddress;
                order.Orderremark = remark;
                order.Shopid = 0;
                order.Receivername = buyerName;
                order.Receiverzip = receiverZip;
                // The region text and its id are copied separately. A region typed into the text
                // without a Tag keeps the text and takes its id from the DataConvert result for an
                // empty Tag.
                order.Receiverdistrict = buyerAdd;
                order.Receiverdistrictid = receiverDistrictid;

                order.Isdelete = 0;
                order.Isdeliveryprinted = 0;
                order.Islogisticsprinted = 0;
                //快速录入的订单号后移，确保订单号可控点
                order.Ordercode = CommonHelper.GetNewOrderCode(count);
                // count rises only for rows that become orders, so skipped rows use no code
                // offset. For example, with rows 1 and 3 filled, row 1 gets GetNewOrderCode(0) and
                // row 3 gets GetNewOrderCode(1).
                count++;

                // These Tags hold the id lists returned by AddProductView and ChooseProductView.
                // The as cast leaves the variable null when no dialog was confirmed for that cell.
                IList<int> holderProIds = row.Cells["AddProduct"].Tag as IList<int>;
                IList<int> wareProIds = row.Cells["addAlreadyProduct"].Tag as IList<int>;

                // 和对应的单列的明细数据
                IList<int> proIds = new List<int>();
                // The two lists are merged with new-product ids first and duplicates dropped. For
                // example, [5, 7] and [7, 9] give [5, 7, 9]. Contains makes this quadratic, which
                // is fine at dialog-sized lists.
                if (holderProIds != null)
                    foreach (int id in holderProIds)
                        if (!proIds.Contains(id))
                            proIds.Add(id);
                if (wareProIds != null)
                    foreach (int id in wareProIds)
                        if (!proIds.Contains(id))
                            proIds.Add(id);
                int sumNums = 0;
                // The presenter returns the order's product lines keyed by order code. When the
                // dictionary is not empty, the loop below indexes it by this order's code, so that
                // key must be present.
                Dictionary<string, IList<Bill_orderProduct>> dictr = Presenter.getProductToBillDic(order.Ordercode, proIds);
                Dictionary<string, Bill_order> dicto = new Dictionary<string, Bill_order>();
                if (dictr.Count > 0)
                {
                    // Product names are joined with trailing commas. The length check runs before
                    // each append, so the name can end a little past 400: for example, at 395
                    // characters a 10-character name plus its comma gives 406, and then appending
                    // stops.
                    foreach (Bill_orderProduct orderPro in dictr[order.Ordercode])
                    {
                        if (order.Productname.Length < 400)
                            order.Productname = order.Productname + orderPro.Productname + ",";
                        // Quantities are summed over every product line, including lines whose
                        // names were no longer appended.
                        sumNums += orderPro.Nums;
                    }
                }
                order.Nums = sumNums;
                // Each row is saved through its own call with a one-entry dictionary, so a failure
                // in one insert does not undo earlier rows.
                dicto.Add(order.Ordercode, order);
                Presenter.InsertBillOrderAndProduct(dicto, dictr);
            }
            // Reached only when every row was either saved or skipped, so the caller sees OK only
            // after a full pass.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Builds a string of pwdlen characters drawn from the 62-character set, using a
        /// cryptographic random source. Each character takes four random bytes read as an unsigned
        /// integer and reduced modulo 62; for example, a value of 100 gives 100 % 62 = 38, which is
        /// 'C' (a–z fill 0–25, digits 26–35, 'A' is 36). A pwdlen of 0 or less returns the empty
        /// string.
        /// </summary>
        private string MakePassword(int pwdlen)
        {
            string pwd = "";
            int iRandNum;

            string sChars = "abcdefghijklmnopqrstuvwxyz0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            byte[] buffer = new byte[4];
            // The generator is created once per call and disposed by the using block after the
            // last character.
            using (System.Security.Cryptography.RandomNumberGenerator rnd = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                for (int i = 0; i < pwdlen; i++)
                {
                    rnd.GetBytes(buffer);
                    // The modulo maps any 32-bit value into 0..61, so the index can never go
                    // outside sChars.
                    iRandNum = (int)(BitConverter.ToUInt32(buffer, 0) % (uint)sChars.Length);
                    pwd += sChars[iRandNum].ToString();
                }
            }
            return pwd;
        }

        /// <summary>
        /// Only the first column (recipient name) gets the text-changed hook, so pasting a whole
        /// comma-separated record into the name cell spreads it over the row.
        /// </summary>
        private void dgvNewOrder_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (dgvNewOrder.CurrentCell.ColumnIndex.Equals(0))
            {
                TextBox GQ = e.Control as TextBox;
                GQ.TextChanged += new EventHandler(txtAmount_TextChanged);
            }
        }

        /// <summary>
        /// Splits the name cell's live text on the full-width comma '，' only, so ASCII commas do
        /// not split. Five parts map to name, phone, (ignored), detail address, zip. Four parts map
        /// to name, phone, detail address, zip. Any other count leaves the text as typed.
        /// </summary>
        private void txtAmount_TextChanged(Object sender, EventArgs e)
        {
            DataGridViewRow row = dgvNewOrder.CurrentRow;
            string value = (sender as TextBox).Text;
            if (!string.IsNullOrEmpty(value))
            {
                string[] val = value.Split('，');

                // In the five-part form the third part is dropped, because column 2 is the
                // read-only region cell that only the region picker fills.
                if (val.Length == 5)
                {
                    row.Cells[0].Value = val[0];
                    row.Cells[1].Value = val[1];
                    row.Cells[3].Value = val[3];
                    row.Cells[4].Value = val[4];
                    // EndEdit commits the cell so the values set on the row are not held behind an
                    // open editor.
                    dgvNewOrder.EndEdit();
                }
                // Four-part example: "A，B，C，D" puts A in the name, B in the phone, C in the detail
                // address and D in the zip, then commits the edit.
                if (val.Length == 4)
                {
                    row.Cells[0].Value = val[0];
                    row.Cells[1].Value = val[1];
                    row.Cells[3].Value = val[2];
                    row.Cells[4].Value = val[3];
                    dgvNewOrder.EndEdit();
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal form without setting DialogResult reports Cancel to the ShowDialog
            // caller, so nothing is saved by this path.
            Close();
        }

        /// <summary>
        /// Enter is caught for the whole form. It only commits the current cell edit, and returning
        /// true marks the key as handled so the grid does not move to the next row.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                dgvNewOrder.EndEdit();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Only the two button columns react. Each opens its dialog and, on OK, replaces the cell's
        /// Tag with the returned id list. That Tag is what btnConfirm_Click reads later. Cancelling
        /// leaves the earlier list in place.
        /// </summary>
        private void dgvNewOrder_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvNewOrder.Columns[e.ColumnIndex].Name == "AddProduct")
            {
                // The presenter is given both to the constructor and to the property, so the
                // dialog has it whichever way it reads it.
                AddProductView addProView = new AddProductView(Presenter);
                addProView.Presenter = Presenter;
                if (addProView.ShowDialog() == DialogResult.OK)
                {
                    IList<int> ids = addProView.ReturnValue;
                    // Each confirm replaces the list rather than adding to it, so the new-product
                    // ids for a row are always the last dialog's result.
                    dgvNewOrder.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag = ids;
                }
            }
            else if (dgvNewOrder.Columns[e.ColumnIndex].Name == "addAlreadyProduct")
            {
                // The cell's current Tag (null on first use) goes into the dialog, so an earlier
                // selection for this row travels with it.
                ChooseProductView chooseProView = new ChooseProductView(dgvNewOrder.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag);
                chooseProView.Presenter = Presenter;
                if (chooseProView.ShowView() == DialogResult.OK)
                {
                    IList<int> ids = chooseProView.ReturnValue;
                    dgvNewOrder.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag = ids;
                }
            }
        }

        /// <summary>
        /// Clicking a region cell (column 2) in a data row opens the presenter's location picker.
        /// e.RowIndex is -1 for header clicks, which the first test excludes.
        /// </summary>
        private void dgvNewOrder_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && dgvNewOrder.CurrentCell.ColumnIndex.Equals(2))
            {
                int locationId = 0;
                // The picker returns the display text and, through the out parameter, the id. An
                // empty text means nothing was chosen, and the cell keeps its old value and Tag.
                string fullLocationValue = Presenter.SettingLocationCity(out locationId);
                if (!string.IsNullOrEmpty(fullLocationValue))
                {
                    dgvNewOrder.Rows[e.RowIndex].Cells[2].Value = fullLocationValue;
                    // The id goes in the Tag and the text in the Value. btnConfirm_Click reads
                    // both, so they must be set together.
                    dgvNewOrder.Rows[e.RowIndex].Cells[2].Tag = locationId;
                }
            }
        }

        /// <summary>
        /// Each line returned by the quick-entry dialog is parsed by QuickEnter in order. Each line
        /// fills the next untouched row, and a row is appended when none is left.
        /// </summary>
        private void btnEnter_Click(object sender, EventArgs e)
        {
            QuickEnterView quickEnterView = new QuickEnterView();
            if (quickEnterView.ShowDialog() == DialogResult.OK)
            {
                foreach (string address in quickEnterView.ReturnValue)
                {
                    QuickEnter(address);
                }
            }
        }

        private void btnMergeEnter_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Parses one free-text line into recipient fields, resolves its district and writes them
        /// into the first untouched row. Separators after region suffixes are removed first so the
        /// region stays one token. Phones, zip, region and name are then taken from the tokens in
        /// that order, and whatever is left becomes the remark.
        /// </summary>
        private void QuickEnter(string address)
        {
            // -1 means the tree walk below found no id. In that case the id comes from
            // getDistrictID after parsing.
            int districtIdPP = -1;//记录匹配到的三级地区id
            // Cleared per line so a library 26 match from an earlier line cannot steer how this
            // line's region text is built.
            IsMatchByPDD = false;
            if (string.IsNullOrEmpty(address))
                return;
            // Left null when the text contains neither a comma nor a space after normalization.
            string[] add = null;
            //按顺序排列：姓名，电话，地区，详细地址，邮编，备注
            string receiverName = string.Empty;
            string receiverMobile = string.Empty;
            string receiverZip = string.Empty;
            string receiverAdd = string.Empty, receiverAddress = string.Empty, Orderremark = string.Empty;
            // Counts the separators removed after one region suffix. The loop below allows at most
            // 30 extra removals in one run.
            int address_s = 0;
            try
            {
                //地区名后面的分隔符去掉，避免地区被拆分
                address = address.Replace("\t", " ").Replace("，", ",").Trim();
                // When a separator follows a region suffix, it is removed, along with any
                // separators right after it. Example: "广东省 深圳市 南山区 科技路1号 A" becomes
                // "广东省深圳市南山区科技路1号 A". The space after 号 stays because '1' is a number.
                for (int i = 0; i < address.Length; i++)
                {
                    address_s = 0;
                    try
                    {
                        if (address[i] == ',' || address[i] == ' ')
                        {
                            // 区 counts as a suffix unless it is preceded by 小 or 社, so a compound
                            // or community name stays split from the next token. 号 counts only
                            // when it is not preceded by a digit or numeral. 盟 and 岛 count only
                            // when the text contains 内蒙古 or 海南.
                            if (address[i - 1] == '省' || address[i - 1] == '市' || address[i - 1] == '州'
                                || (address[i - 1] == '区' && address[i - 2] != '小' && address[i - 2] != '社')
                                || address[i - 1] == '县' || address[i - 1] == '镇' || address[i - 1] == '街' || address[i - 1] == '道'
                                || (address[i - 1] == '号' && !JudgeIsNumber(address[i - 2]))
                                || (address.Contains("内蒙古") && address[i - 1] == '盟')
                                || (address.Contains("海南") && address[i - 1] == '岛'))
                            {
                                while (address_s < 30)
                                {
                                    // i is not advanced after a removal, so the next character
                                    // slides into position i and is tested again. The loop stops
                                    // at the first non-separator.
                                    address = address.Remove(i, 1);
                                    if (address[i] != ' ' && address[i] != ',')
                                        break;
                                    address_s++;
                                }
                            }
                        }
                    }
                    catch { }
                }

                IList<string> add_liststr = new List<string>();
                // When any comma is present, spaces are turned into commas too, so mixed input
                // splits on both. Otherwise the text splits on spaces. Empty pieces are dropped in
                // both cases.
                if (address.IndexOf(",") >= 0)
                {
                    address = address.Replace(" ", ",");
                    add = address.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                }
                else if (address.Contains(" "))
                    add = address.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                string city = string.Empty;
                // A token that is exactly one of the four municipality names is held in city
                // instead of being added. Later tokens that contain 市, 区 or 镇 are prefixed with
                // that name plus 市. Example: ["北京", "朝阳区", "X路"] gives ["北京市朝阳区", "X路"].
                foreach (string addr in add)
                {
                    if (addr.Trim() == "上海" || addr.Trim() == "天津" || addr.Trim() == "重庆" || addr.Trim() == "北京")
                        city = addr.Trim();
                    //直辖市只有一个市，特殊处理一下
                    else
                    {
                        if (city != "")
                        {
                            if (addr.Trim().Contains("市") || addr.Trim().Contains("区") || addr.Trim().Contains("镇"))
                            {
                                add_liststr.Add(city + "市" + addr.Trim());
                                continue;
                            }
                        }
                        add_liststr.Add(addr.Trim());
                    }
                }
                // With fewer than two tokens nothing can be separated from the name, so the line
                // is dropped without touching the grid.
                if (add_liststr == null || add_liststr.Count <= 1)
                    return;
                // reg2 matches an 11-digit mobile starting with 1 and a second digit from 3 to 9.
                // reg3 matches an optional 3–4 digit area code with a dash, followed by 6–8
                // digits. reg4 matches "86-" followed by a mobile number. reg5 matches six digits.
                System.Text.RegularExpressions.Regex reg2 = new System.Text.RegularExpressions.Regex(@"^[1][3456789][0-9]{9}$");
                System.Text.RegularExpressions.Regex reg3 = new System.Text.RegularExpressions.Regex(@"^(\d{3,4}-)?\d{6,8}$");
                System.Text.RegularExpressions.Regex reg4 = new System.Text.RegularExpressions.Regex(@"^[8][6]-[1][345789][0-9]{9}$");
                System.Text.RegularExpressions.Regex reg5 = new System.Text.RegularExpressions.Regex(@"^\d{6}$");
                //手机号
                for (int i = 0; i < add_liststr.Count; i++)
                {
                    // Only the first mobile is taken. Removing it and breaking at once avoids
                    // index shifts in the list.
                    if (reg2.IsMatch(add_liststr[i]))
                    {
                        receiverMobile = add_liststr[i];
                        add_liststr.Remove(add_liststr[i]);
                        break;
                    }
                }
                //带86前缀的手机号
                for (int i = 0; i < add_liststr.Count; i++)
                {
                    // A prefixed mobile is always removed from the tokens, but it becomes the
                    // phone only when no plain mobile was found, so a second number does not end
                    // up in the remark.
                    if (add_liststr[i].Contains("-") && reg4.IsMatch(add_liststr[i]))
                    {
                        if (string.IsNullOrEmpty(receiverMobile))
                            receiverMobile = add_liststr[i];
                        add_liststr.Remove(add_liststr[i]);
                        break;
                    }
                }
                //固定电话
                for (int i = 0; i < add_liststr.Count; i++)
                {

                    // The dash check means a bare six-digit zip or a bare 6–8 digit number is not
                    // taken as a landline. "010-12345678" passes both tests.
                    if (add_liststr[i].Contains("-") && reg3.IsMatch(add_liststr[i]))
                    {
                        if (string.IsNullOrEmpty(receiverMobile))
                            receiverMobile = add_liststr[i];
                        add_liststr.Remove(add_liststr[i]);
                        break;
                    }
                }
                //邮编
                for (int i = 0; i < add_liststr.Count; i++)
                {
                    // Phones are removed first, so the first remaining six-digit token is taken as
                    // the zip.
                    if (reg5.IsMatch(add_liststr[i]))
                    {
                        receiverZip = add_liststr[i];
                        add_liststr.Remove(add_liststr[i]);
                        break;
                    }
                }

                //地区
                IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentName(1, "");
                bool isMatch = false;
                for (int i = 0; i < add_liststr.Count; i++)
                {
                    // Only tokens containing 省, 市 or 区 are tried as the region, and the first
                    // token that matches ends the search.
                    if (add_liststr[i].Contains("省") || add_liststr[i].Contains("市") || add_liststr[i].Contains("区"))
                    {
                        foreach (var district in districtList)
                        {
                            if (add_liststr[i].Length > 2)
                            {
                                // A token longer than two characters matches a province if it
                                // contains the full name, or the name minus its last character
                                // (when longer than 2), or the name's first two characters (when
                                // it has 5 or more). Example: "广东深圳市" matches "广东省" through "广东".
                                if (add_liststr[i].Contains(district.District.ToString()) || (district.District.Length > 2 && add_liststr[i].Contains(district.District.ToString().Substring(0, district.District.Length - 1))) || (district.District.Length >= 5 && add_liststr[i].Contains(district.District.ToString().Substring(0, 2))))
                                {
                                    // On a province match the whole token becomes the region text,
                                    // but no id is recorded, so getDistrictID resolves it later.
                                    receiverAdd = add_liststr[i];
                                    receiverAddress = add_liststr[i];
                                    add_liststr.Remove(add_liststr[i]);
                                    isMatch = true;
                                    break;
                                }
                            }
                        }
                        if (isMatch)//匹配不到再根据地区找市ID
                            break;
                        // Second pass for tokens without a province name. It walks province, then
                        // child, then grandchild, and needs the token to contain both the child
                        // and the grandchild name. Example: "深圳市南山区" finds 广东省, 深圳市 and 南山区, and
                        // becomes "广东省深圳市南山区" with 南山区's id.
                        foreach (var district in districtList)
                        {
                            // This queries the database once per province and once per matching
                            // child, so a token that matches nothing costs one child query for
                            // every province.
                            IList<Sys_sysDistrict> districtList3 = ToolServer.BaseData.GetDistrictByParentName(1, district.District);
                            foreach (var districtarea in districtList3)
                            {
                                if (add_liststr[i].Contains(districtarea.District.ToString()))
                                {
                                    IList<Sys_sysDistrict> districtList4 = ToolServer.BaseData.GetDistrictByParentName(1, districtarea.District);
                                    foreach (var districtarea2 in districtList4)
                                    {
                                        if (add_liststr[i].Contains(districtarea2.District.ToString()))
                                        {
                                            receiverAdd = district.District + add_liststr[i];
                                            receiverAddress = receiverAdd;
                                            add_liststr.Remove(add_liststr[i]);

                                            // The grandchild's id is kept, so getDistrictID is
                                            // skipped for this line and IsMatchByPDD stays false.
                                            districtIdPP = districtarea2.Id;
                                            isMatch = true;
                                            break;
                                        }
                                    }
                                    if (isMatch)
                                        break;
                                }
                            }
                            if (isMatch)
                                break;
                        }
                    }
                    if (isMatch)
                        break;
                }

                //姓名
                if (add_liststr.Count > 0)
                {
                    receiverName = add_liststr[0];
                    add_liststr.Remove(add_liststr[0]);
                    //备注
                    if (add_liststr.Count > 0)
                    {
                        for (int i = 0; i < add_liststr.Count; i++)
                        {
                            // Tokens that are part of the region text are left out of the remark.
                            // When no region matched, receiverAdd is empty and every remaining
                            // token goes into the remark.
                            if (!receiverAdd.Contains(add_liststr[i]))
                                Orderremark = Orderremark + add_liststr[i] + " ";
                        }
                        Orderremark = Orderremark.Trim();
                    }
                }
            }
            catch (Exception er)
            {
                // A parsing error is logged, and the method continues with whatever fields were
                // set before it.
                Log.WriteLog("录入信息出错:" + er.Message);
            }
            //订单只包含省市县，不加详细地址
            int districtID = (districtIdPP != -1) ? districtIdPP : getDistrictID(receiverAdd);
            // buyerAdd is the spaced three-part form shown in the region cell. receiverAng is the
            // same text without spaces. Both are used to strip the region prefix from the detail
            // address.
            string buyerAdd = "";
            string receiverAng = "";
            if (districtID != 0)
            {
                // The id is looked up without a library number, for ids from either library.
                Sys_sysDistrict district1 = ToolServer.BaseData.GetDistrictById(districtID);
                if (district1 != null)
                {
                    //非拼多多订单的三级地址匹配
                    if (!IsMatchByPDD)
                    {
                        var distri = ToolServer.BaseData.GetDistrictById(district1.Parentid);
                        if (distri != null)
                        {
                            // The parent's Parent text, the parent's name and this entry's name
                            // make the three parts. Example: 南山区 whose parent is 深圳市 with Parent
                            // "广东省" gives "广东省 深圳市 南山区".
                            buyerAdd = distri.Parent + " " + distri.District + " " + district1.District;
                            receiverAng = distri.Parent + distri.District + district1.District;
                        }
                        // A level-4 entry that has no children in library 1 gets a fourth part
                        // from library 26. The same name is looked up there (retried without 市),
                        // and its first child whose name appears in the region text is appended.
                        if (district1 != null && district1.Levels == 4)
                        {
                            var allDis = ToolServer.BaseData.GetDistrictByParentId(1, district1.Id);
                            if (allDis == null || allDis.Count == 0)
                            {
                                //没有下级地区时，根据拼多多地址库按名称找下一级地区
                                string newDictricCode = "";
                                var lst = ToolServer.BaseData.GetDistrictListByName(26, district1.District);
                                if (lst == null || lst.Count == 0)
                                    lst = ToolServer.BaseData.GetDistrictListByName(26, district1.District.Replace("市", ""));
                                if (lst != null && lst.Count > 0)
                                {
                                    newDictricCode = lst[0].Districtcode;
                                }
                                if (!string.IsNullOrEmpty(newDictricCode))
                                {
                                    // In library 26, child lists are keyed by the parent's
                                    // district code, so the code is converted to an int and used
                                    // as the parent id.
                                    var listArea = ToolServer.BaseData.GetDistrictByParentId(26, DataConvert.ToInt(newDictricCode));
                                    if (listArea != null)
                                    {
                                        foreach (Sys_sysDistrict dis in listArea)
                                        {
                                            if (receiverAdd.IndexOf(dis.District) >= 0)
                                            {
                                                buyerAdd += " " + dis.District;
                                                receiverAng += dis.District;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // For a library 26 id, Parentid holds a district code, so the parent and
                        // grandparent are fetched by code. The text is built from their District
                        // names instead of the Parent text.
                        var distri = ToolServer.BaseData.GetDistrictByCode(26, district1.Parentid.ToString());
                        if (distri != null)
                        {
                            var paredis = ToolServer.BaseData.GetDistrictByCode(26, distri.Parentid.ToString());
                            buyerAdd = paredis.District + " " + distri.District + " " + district1.District;
                            receiverAng = paredis.District + distri.District + district1.District;
                        }
                    }
                }
            }

            //设置匹配到的就进行赋值
            bool isFind = false;
            // Only a row whose first six cells are all null is reused. A row filled earlier, even
            // with empty strings, no longer counts as free.
            foreach (DataGridViewRow row in dgvNewOrder.Rows)
            {
                if (row.Cells[0].Value == null && row.Cells[1].Value == null && row.Cells[2].Value == null
                    && row.Cells[3].Value == null && row.Cells[4].Value == null && row.Cells[5].Value == null)
                {
                    row.Cells[0].Value = receiverName;
                    row.Cells[1].Value = receiverMobile;
                    row.Cells[2].Value = buyerAdd;
                    row.Cells[2].Tag = districtID;
                    //收件人地址去掉重复的省市区的名称
                    if (receiverAdd.Contains(buyerAdd) || receiverAdd.Contains(receiverAng))
                    {

                        if (receiverAdd.Contains(buyerAdd))
                        {
                            // Substring starts at the prefix length, so this result assumes the
                            // region text starts the address.
                            row.Cells[3].Value = receiverAdd.Substring(buyerAdd.Length, receiverAdd.Length - buyerAdd.Length);
                        }
                        else if (receiverAdd.Contains(receiverAng))
                        {
                            row.Cells[3].Value = receiverAdd.Substring(receiverAng.Length, receiverAdd.Length - receiverAng.Length);
                        }
                    }
                    else
                    {
                        row.Cells[3].Value = receiverAdd;
                    }
                    row.Cells[4].Value = receiverZip;
                    row.Cells[5].Value = Orderremark;
                    isFind = true;
                    break;
                }
            }
            // When no free row exists, a row is appended and the grid grows with the usual height
            // formula. In this path the detail address is receiverAdd without the prefix
            // stripping.
            if (!isFind)
            {
                int index = dgvNewOrder.Rows.Add();
                dgvNewOrder.Height = dgvNewOrder.Rows.Count * dgvNewOrder.RowTemplate.Height + dgvNewOrder.ColumnHeadersHeight + 3;

                DataGridViewRow row = dgvNewOrder.Rows[index];
                row.Cells[0].Value = receiverName;
                row.Cells[1].Value = receiverMobile;
                row.Cells[2].Value = buyerAdd;
                row.Cells[2].Tag = districtID;
                row.Cells[3].Value = receiverAdd;
                row.Cells[4].Value = receiverZip;
                row.Cells[5].Value = Orderremark;
            }
        }

        /// <summary>
        /// Resolves free region text to a district id, trying strategies in a fixed order and
        /// returning the first hit, or 0. Most strategies cut the text between two suffix
        /// characters, keep the closing character, clean the whitespace and look the name up in
        /// library 1. A single hit is used as is. With several hits, the first whose Parent text
        /// appears in the address is used.
        /// </summary>
        private int getDistrictID(string ReceiverAdd)
        {
            // Empty input returns 0 before any lookups, so callers can pass an unparsed region
            // safely.
            if (string.IsNullOrEmpty(ReceiverAdd))
                return 0;
            //为了匹配快递鸟地址库匹配，不变更现有的省市区代码，去掉"市辖区"
            //例如，长沙市直辖县并规划在长沙市辖区范围内，即长沙市湘江新区，发货时选择的长沙市湘江新区市辖区
            if (ReceiverAdd.IndexOf("市辖区") >= 0 && ReceiverAdd.IndexOf("广安") < 0)
                ReceiverAdd = ReceiverAdd.Replace("市辖区", "");
            //去掉"经济开发区"
            if (ReceiverAdd.IndexOf("经济开发区") >= 0 && ReceiverAdd.IndexOf("扬州") < 0)
                ReceiverAdd = ReceiverAdd.Replace("经济开发区", "");

            // Read from configuration on every call, so renames can change without rebuilding.
            Dictionary<string, Dictionary<string, string>> newNameDistrictDic = GetNewNameDistrictDic();
            //提前替换特殊地区
            foreach (string key in newNameDistrictDic.Keys)
            {
                // IndexOf > 0 means an old-name key at the very start of the text is not applied.
                if (ReceiverAdd.IndexOf(key) > 0)
                {
                    Dictionary<string, string> twoDic = newNameDistrictDic[key];
                    foreach (string key2 in twoDic.Keys)
                    {
                        if (ReceiverAdd.IndexOf(key2) > 0)
                        {
                            // A match rewrites the old district name to the new name plus 区. Only
                            // the first matching entry for that key is applied, because of the
                            // break.
                            ReceiverAdd = ReceiverAdd.Replace(key2, twoDic[key2] + "区");
                            break;
                        }
                        else if (ReceiverAdd.IndexOf(key2.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                        {
                            ReceiverAdd = ReceiverAdd.Replace(key2, twoDic[key2] + "区");
                            break;
                        }
                    }
                }
            }
            //根据省市区精确匹配，一定唯一，速度快
            string districtName = "";
            IList<Sys_sysDistrict> sub = null;
            // A text with at least three space-separated parts is treated as province, city,
            // district. The third part is looked up, and a candidate is accepted only if its
            // Parent text occurs in the address. Example: "广东省 深圳市 南山区" looks up "南山区" and accepts
            // the one whose Parent is 深圳市.
            if (ReceiverAdd.Trim().Split(' ').Length >= 3)
            {
                IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictListByName(1, ReceiverAdd.Trim().Split(' ')[2]);
                if (districtList.Count >= 1)
                {
                    foreach (var district in districtList)
                    {
                        if (ReceiverAdd.IndexOf(district.Parent) >= 0)
                        {
                            return district.Id;
                        }
                    }
                }
            }


            try
            {
                // The name-tree match runs before all the suffix slicing. A non-zero id from it is
                // returned as is, and IsMatchByPDD tells the caller which library it came from.
                int matchDistrictId = GetMatchDistrictId(ReceiverAdd);
                if (matchDistrictId != 0)
                {
                    return matchDistrictId;
                }
                //---------------------重置IsMatchByPDD--------------
                IsMatchByPDD = false;

                if (ReceiverAdd.Contains("内蒙古"))
                {
                    // The slice runs from after 盟 up to and including 市. Example: "内蒙古兴安盟乌兰浩特市"
                    // has 盟 at 5 and 市 at 10, so Substring(6, 5) gives "乌兰浩特市".
                    if (ReceiverAdd.IndexOf("盟") >= 0 && ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.IndexOf("市") > ReceiverAdd.IndexOf("盟"))
                    {
                        districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("盟") + 1, ReceiverAdd.IndexOf("市") - ReceiverAdd.IndexOf("盟"));
                        // Spaces are removed and the other whitespace characters are cleaned, so
                        // stray spacing inside the slice does not break the name lookup.
                        districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                        sub = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                        if (sub != null && sub.Count > 0)
                        {
                            if (sub.Count == 1)
                            {
                                return sub[0].Id;
                            }
                            else
                            {
                                foreach (var district in sub)
                                {
                                    if (ReceiverAdd.IndexOf(district.Parent) >= 0)
                                    {
                                        return district.Id;
                                    }
                                }
                            }
                        }
                    }
                    // Same slicing with 旗 as the closing character, for addresses under a league.
                    if (ReceiverAdd.IndexOf("盟") >= 0 && ReceiverAdd.IndexOf("旗") >= 0 && ReceiverAdd.IndexOf("旗") > ReceiverAdd.IndexOf("盟"))
                    {
                        districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("盟") + 1, ReceiverAdd.IndexOf("旗") - ReceiverAdd.IndexOf("盟"));
                        districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                        sub = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                        if (sub != null && sub.Count > 0)
                        {
                            if (sub.Count == 1)
                            {
                                return sub[0].Id;
                            }
                            else
                            {
                                foreach (var district in sub)
                                {
                                    if (ReceiverAdd.IndexOf(district.Parent) >= 0)
                                    {
                                        return district.Id;
                                    }
                                }
                            }
                        }
                    }
                    // Same slicing with 县 as the closing character.
                    if (ReceiverAdd.IndexOf("盟") >= 0 && ReceiverAdd.IndexOf("县") >= 0 && ReceiverAdd.IndexOf("县") > ReceiverAdd.IndexOf("盟"))
                    {
                        districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("盟") + 1, ReceiverAdd.IndexOf("县") - ReceiverAdd.IndexOf("盟"));
                        districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                        sub = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                        if (sub != null && sub.Count > 0)
                        {
                            if (sub.Count == 1)
                            {
                                return sub[0].Id;
                            }
                            else
                            {
                                foreach (var district in sub)
                                {
                                    if (ReceiverAdd.IndexOf(district.Parent) >= 0)
                                    {
                                        return district.Id;
                                    }
                                }
                            }
                        }
                    }
                    // A 旗 under a city: the slice runs from after the first 市 up to and including
                    // 旗.
                    if (ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.IndexOf("旗") >= 0 && ReceiverAdd.IndexOf("旗") > ReceiverAdd.IndexOf("市"))
                    {
                        districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市") + 1, ReceiverAdd.IndexOf("旗") - ReceiverAdd.IndexOf("市"));
                        districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                        sub = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                        if (sub != null && sub.Count > 0)
                        {
                            if (sub.Count == 1)
                            {
                                return sub[0].Id;
                            }
                            else
                            {
                                foreach (var district in sub)
                                {
                                    if (ReceiverAdd.IndexOf(district.Parent) >= 0)
                                    {
                                        return district.Id;
                                    }
                                }
                            }
                        }
                    }
                }
                if (ReceiverAdd.Contains("海南"))
                {
                    // Island addresses: the text from after 省 up to and including 岛.
                    if (ReceiverAdd.IndexOf("省") >= 0 && ReceiverAdd.IndexOf("岛") >= 0 && ReceiverAdd.IndexOf("岛") > ReceiverAdd.IndexOf("省"))
                    {
                        districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("省") + 1, ReceiverAdd.IndexOf("岛") - ReceiverAdd.IndexOf("省"));
                        districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                        sub = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                        if (sub != null && sub.Count > 0)
                        {
                            if (sub.Count == 1)
                            {
                                return sub[0].Id;
                            }
                            else
                            {
                                foreach (var district in sub)
                                {
                                    if (ReceiverAdd.IndexOf(district.Parent) >= 0)
                                    {
                                        return district.Id;
                                    }
                                }
                            }
                        }
                    }
                    if (ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.IndexOf("山") >= 0 && ReceiverAdd.IndexOf("山") > ReceiverAdd.IndexOf("市"))
                    {

                        // This branch is chosen by a 山 after 市, but it slices from after 省 up to
                        // and including 市, so it looks up the city. Example: "海南省三亚市…山" has 省 at 2
                        // and 市 at 5, giving "三亚市". Without 省, IndexOf returns -1 and the slice
                        // starts at 0.
                        districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("省") + 1, ReceiverAdd.IndexOf("市") - ReceiverAdd.IndexOf("省"));
                        districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                        sub = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                        if (sub != null && sub.Count > 0)
                        {
                            if (sub.Count == 1)
                            {
                                return sub[0].Id;
                            }
                            else
                            {
                                foreach (var district in sub)
                                {
                                    if (ReceiverAdd.IndexOf(district.Parent) >= 0)
                                    {
                                        return district.Id;
                                    }
                                }
                            }
                        }
                    }
                    if (ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.IndexOf("农场") >= 0 && ReceiverAdd.IndexOf("农场") > ReceiverAdd.IndexOf("市"))
                    {
                        // Same city slice, chosen when 农场 follows the city.
                        districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("省") + 1, ReceiverAdd.IndexOf("市") - ReceiverAdd.IndexOf("省"));
                        districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                        sub = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                        if (sub != null && sub.Count > 0)
                        {
                            if (sub.Count == 1)
                            {
                                return sub[0].Id;
                            }
                            else
                            {
                                foreach (var district in sub)
                                {
                                    if (ReceiverAdd.IndexOf(district.Parent) >= 0)
                                    {
                                        return district.Id;
                                    }
                                }
                            }
                        }
                    }
                }
                if (ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.IndexOf("区") >= 0 && ReceiverAdd.IndexOf("区") > ReceiverAdd.IndexOf("市"))
                {
                    // General city-then-district case. Example: "广东省深圳市南山区科技路" has 市 at 5 and 区 at
                    // 8, so Substring(6, 3) gives "南山区".
                    int shiIndex = ReceiverAdd.IndexOf("市");
                    int quIndex = ReceiverAdd.IndexOf("区");
                    // For the four municipalities the last 市 is used, so a repeated prefix such as
                    // "北京市北京市朝阳区" (built by QuickEnter) still slices "朝阳区".
                    if (ReceiverAdd.Contains("北京") || ReceiverAdd.Contains("上海") || ReceiverAdd.Contains("天津") || ReceiverAdd.Contains("重庆"))
                        shiIndex = ReceiverAdd.LastIndexOf("市");
                    // When the last 市 comes after the first 区, for example in a later 市场, the
                    // difference is negative and this strategy is skipped.
                    if (quIndex - shiIndex >= 0)
                    {
                        //市与区之间的地区
                        districtName = ReceiverAdd.Substring(shiIndex + 1, quIndex - shiIndex);
                        districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");

                        districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                        // In 深圳 any slice containing 龙华 is looked up as 龙华新区, the name under which
                        // the code expects that district to be stored.
                        if (districtName.Contains("龙华") && ReceiverAdd.Contains("深圳"))
                            districtName = "龙华新区";
                        sub = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                        if (sub != null && sub.Count > 0)
                        {
                            foreach (var district in sub)
                            {
                                // Candidates with an empty Parent are excluded because IndexOf("")
                                // returns 0 and would otherwise match every address. This branch
                                // has no single-hit shortcut.
                                if (ReceiverAdd.IndexOf(district.Parent) >= 0 && !string.IsNullOrEmpty(district.Parent))
                                {
                                    return district.Id;
                                }
                            }
                        }
                    }
                }
                if (ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.IndexOf("县") >= 0 && ReceiverAdd.IndexOf("县") > ReceiverAdd.IndexOf("市"))
                {
                    // City-then-county slice: from after the first 市 up to and including the first
                    // 县.
                    districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市") + 1, ReceiverAdd.IndexOf("县") - ReceiverAdd.IndexOf("市"));
                    districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                    sub = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                    if (sub != null && sub.Count > 0)
                    {
                        if (sub.Count == 1)
                        {
                            return sub[0].Id;
                        }
                        else
                        {
                            foreach (var district in sub)
                            {
                                if (ReceiverAdd.IndexOf(district.Parent) >= 0)
                                {
                                    return district.Id;
                                }
                            }
                        }
                    }
                }

                if (ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.IndexOf("镇") >= 0 && ReceiverAdd.IndexOf("镇") > ReceiverAdd.IndexOf("市"))
                {
                    // When a town follows the city, the city itself is looked up: the text between
                    // the last 省 and the last 市. Example: "浙江省温州市X镇" gives "温州市".
                    districtName = ReceiverAdd.Substring(ReceiverAdd.LastIndexOf("省") + 1, ReceiverAdd.LastIndexOf("市") - ReceiverAdd.LastIndexOf("省"));
                    districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                    sub = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                    if (sub != null && sub.Count > 0)
                    {
                        if (sub.Count == 1)
                        {
                            return sub[0].Id;
                        }
                        else
                        {
                            foreach (var district in sub)
                            {
                                if (ReceiverAdd.IndexOf(district.Parent) >= 0)
                                {
                                    return district.Id;
                                }
                            }
                        }
                    }
                }
                if (ReceiverAdd.IndexOf("州") >= 0 && ReceiverAdd.IndexOf("县") >= 0 && ReceiverAdd.IndexOf("县") > ReceiverAdd.IndexOf("州"))
                {
                    // Cutting at the first 县 and then taking the text after the last 州 before it
                    // picks the county closest to its prefecture, even if 州 also occurs earlier in
                    // the text.
                    string tempAddress = ReceiverAdd.Substring(0, ReceiverAdd.IndexOf("县") + 1);
                    districtName = tempAddress.Substring(tempAddress.LastIndexOf("州") + 1, tempAddress.IndexOf("县") - tempAddress.LastIndexOf("州"));
                    districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                    sub = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                    if (sub != null && sub.Count > 0)
                    {
                        if (sub.Count == 1)
                        {
                            return sub[0].Id;
                        }
                        else
                        {
                            foreach (var district in sub)
                            {
                                if (ReceiverAdd.IndexOf(district.Parent) >= 0)
                                {
                                    return district.Id;
                                }
                            }
                        }
                    }
                }
                // Prefecture-then-district slice. When there are several hits, it also requires a
                // non-empty Parent text.
                if (ReceiverAdd.IndexOf("州") >= 0 && ReceiverAdd.IndexOf("区") >= 0 && ReceiverAdd.IndexOf("区") > ReceiverAdd.IndexOf("州"))
                {
                    districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("州") + 1, ReceiverAdd.IndexOf("区") - ReceiverAdd.IndexOf("州"));
                    districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                    sub = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                    if (sub != null && sub.Count > 0)
                    {
                        if (sub.Count == 1)
                        {
                            return sub[0].Id;
                        }
                        else
                        {
                            foreach (var district in sub)
                            {
                                if (ReceiverAdd.IndexOf(district.Parent) >= 0 && !string.IsNullOrEmpty(district.Parent))
                                {
                                    return district.Id;
                                }
                            }
                        }
                    }
                }
                if (ReceiverAdd.IndexOf("区") >= 0 && ReceiverAdd.IndexOf("县") >= 0 && ReceiverAdd.IndexOf("县") > ReceiverAdd.IndexOf("区"))
                {
                    // The same cut with 区 as the opener, which covers autonomous-region prefixes
                    // ending in 区. Example: "新疆维吾尔自治区X县" gives "X县".
                    string tempAddress = ReceiverAdd.Substring(0, ReceiverAdd.IndexOf("县") + 1);
                    districtName = tempAddress.Substring(tempAddress.LastIndexOf("区") + 1, tempAddress.IndexOf("县") - tempAddress.LastIndexOf("区"));
                    districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                    sub = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                    if (sub != null && sub.Count > 0)
                    {
                        if (sub.Count == 1)
                        {
                            return sub[0].Id;
                        }
                        else
                        {
                            foreach (var district in sub)
                            {
                                if (ReceiverAdd.IndexOf(district.Parent) >= 0)
                                {
                                    return district.Id;
                                }
                            }
                        }
                    }
                }
                // The gap of more than one character skips texts where 州 directly precedes 市, such
                // as "广州市", because that 州 belongs to the city name.
                if (ReceiverAdd.IndexOf("州") >= 0 && ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.IndexOf("市") > ReceiverAdd.IndexOf("州") && ReceiverAdd.IndexOf("市") - ReceiverAdd.IndexOf("州") > 1)
                {
                    string tempAddress = ReceiverAdd.Substring(0, ReceiverAdd.IndexOf("市") + 1);
                    districtName = tempAddress.Substring(tempAddress.LastIndexOf("州") + 1, tempAddress.LastIndexOf("市") - tempAddress.LastIndexOf("州"));
                    // A slice longer than five characters is taken as too long, and the text from
                    // after the last 省 to 市 is used instead.
                    if (districtName.Length > 5)
                        districtName = tempAddress.Substring(tempAddress.LastIndexOf("省") + 1, tempAddress.LastIndexOf("市") - tempAddress.LastIndexOf("省"));
                    districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                    sub = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                    if (sub != null && sub.Count > 0)
                    {
                        if (sub.Count == 1)
                        {
                            return sub[0].Id;
                        }
                        else
                        {
                            foreach (var district in sub)
                            {
                                if (ReceiverAdd.IndexOf(district.Parent) >= 0)
                                {
                                    return district.Id;
                                }
                            }
                        }
                    }
                }
                if (ReceiverAdd.IndexOf("县") >= 0 && ReceiverAdd.IndexOf("镇") >= 0 && ReceiverAdd.IndexOf("镇") > ReceiverAdd.IndexOf("县"))
                {
                    string tempAddress = ReceiverAdd.Substring(0, ReceiverAdd.IndexOf("县") + 1);
                    // When a town follows a county, the county is looked up: the text from after
                    // the last 省 up to and including the first 县.
                    districtName = tempAddress.Substring(tempAddress.LastIndexOf("省") + 1, tempAddress.IndexOf("县") - tempAddress.LastIndexOf("省"));
                    districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                    sub = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                    if (sub != null && sub.Count > 0)
                    {
                        if (sub.Count == 1)
                        {
                            return sub[0].Id;
                        }
                        else
                        {
                            foreach (var district in sub)
                            {
                                if (ReceiverAdd.IndexOf(district.Parent) >= 0)
                                {
                                    return district.Id;
                                }
                            }
                        }
                    }
                }
                if (ReceiverAdd.IndexOf("市") >= 0)
                {
                    // Development or industrial zones are not looked up. The city between the last
                    // 省 and the last 市 is used instead.
                    if (ReceiverAdd.IndexOf("产业园区") >= 0 || ReceiverAdd.IndexOf("开发区") >= 0)
                    {
                        districtName = ReceiverAdd.Substring(ReceiverAdd.LastIndexOf("省") + 1, ReceiverAdd.LastIndexOf("市") - ReceiverAdd.LastIndexOf("省"));
                        districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                        sub = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                        if (sub != null && sub.Count > 0)
                        {
                            if (sub.Count == 1)
                            {
                                return sub[0].Id;
                            }
                            else
                            {
                                foreach (var district in sub)
                                {
                                    if (ReceiverAdd.IndexOf(district.Parent) >= 0)
                                    {
                                        return district.Id;
                                    }
                                }
                            }
                        }
                    }
                }
                // A city with no county, town, district or prefecture marker: the city name
                // between the last 省 and the last 市 is looked up.
                if (ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.IndexOf("县") < 0 && ReceiverAdd.IndexOf("镇") < 0 && ReceiverAdd.IndexOf("区") < 0 && ReceiverAdd.IndexOf("州") < 0)
                {
                    districtName = ReceiverAdd.Substring(ReceiverAdd.LastIndexOf("省") + 1, ReceiverAdd.LastIndexOf("市") - ReceiverAdd.LastIndexOf("省"));
                    districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                    sub = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                    if (sub != null && sub.Count > 0)
                    {
                        if (sub.Count == 1)
                        {
                            return sub[0].Id;
                        }
                        else
                        {
                            foreach (var district in sub)
                            {
                                if (ReceiverAdd.IndexOf(district.Parent) >= 0)
                                {
                                    return district.Id;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception er)
            {
                // Any exception from the strategies above, including those from
                // GetMatchDistrictId, ends up here. Control then falls through to the fallbacks
                // with districtName as it was last set.
                Log.WriteLog("地址匹配出错'" + ReceiverAdd + "':" + er.Message);
            }
            // The fallbacks run only when no strategy above produced a name. A name that was
            // extracted but found nothing skips them and is retried by the general lookup further
            // down.
            if (string.IsNullOrEmpty(districtName))
            {
                if (ReceiverAdd.IndexOf("新疆") >= 0)
                {
                    if (ReceiverAdd.IndexOf("州") >= 0)
                    {
                        // For 新疆 addresses with a prefecture, the text after the first 州 is cut at
                        // its first 市, 县 or 区 by GetReceiverDistrict.
                        districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("州") + 1);
                        districtName = GetReceiverDistrict(districtName);
                    }
                    //修改新疆地区的匹配不到地区进行切割获取地区
                    else if (ReceiverAdd.IndexOf("市") >= 0 && (ReceiverAdd.IndexOf("市") < ReceiverAdd.IndexOf("区") || ReceiverAdd.IndexOf("市") < ReceiverAdd.IndexOf("县")))
                    {
                        districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市") + 1);
                        districtName = GetReceiverDistrict(districtName);
                    }
                    else if (ReceiverAdd.IndexOf("区") >= 0 && (ReceiverAdd.IndexOf("市") > ReceiverAdd.IndexOf("区") || ReceiverAdd.IndexOf("县") > ReceiverAdd.IndexOf("市")))
                    {
                        districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("区") + 1);
                        districtName = GetReceiverDistrict(districtName);
                    }
                    else
                    {
                        string[] strAdd = ReceiverAdd.Split(' ');
                        if (strAdd != null && strAdd.Length >= 2)
                        {
                            districtName = strAdd[2];
                        }
                    }
                }
                else if (ReceiverAdd.IndexOf("市") >= 0)
                {
                    // Outside 新疆, the text from the first 市 or 州 to the end is kept, including
                    // that character, and handed to the trailing-suffix check and the lookup
                    // below.
                    districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市"));
                }
                else if (ReceiverAdd.IndexOf("州") >= 0)
                {
                    districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("州"));
                }
            }
            if (!string.IsNullOrEmpty(ReceiverAdd))
            {
                //如果以区结尾,取三个字
                if (ReceiverAdd.Substring(ReceiverAdd.Length - 1) == "区" || ReceiverAdd.Substring(ReceiverAdd.Length - 1) == "县")
                {
                    if (ReceiverAdd.Length > 3)
                        districtName = ReceiverAdd.Substring(ReceiverAdd.Length - 3);
                }
            }
            if (string.IsNullOrEmpty(districtName))
                return 0;
            //匹配逻辑：
            //1.收件人地址=省市区，第一个是省，第二个是市，第三个是区,层级固定是1省2市3区，效率最高
            //2.收件人地址="XX市XX县XX镇XX路XX号"，或者"XX州XX市XXXX"依次向前查找
            districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
            //districtName订单中的地区是否能根据该名称匹配到地区
            IList<Sys_sysDistrict> districtL = ToolServer.BaseData.GetDistrictListByName(1, districtName);
            if (districtL == null || districtL.Count == 0)
            {
                try
                {
                    // With at least two 市 characters, the second piece plus 市 is looked up.
                    // Example: "A省B市C市D" splits into ["A省B", "C", "D"], giving "C市".
                    string[] add_temp = ReceiverAdd.Split('市');
                    //根据"XX市XXXX"截取市.
                    if (add_temp.Length > 2)
                    {
                        districtName = (add_temp[1] + "市").Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                        districtL = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                        if (districtL != null && districtL.Count > 0)
                        {
                            if (districtL.Count == 1)
                            {
                                return districtL[0].Id;
                            }
                            else
                            {
                                foreach (var district in districtL)
                                {
                                    if (ReceiverAdd.IndexOf(district.Parent) >= 0)
                                    {
                                        return district.Id;
                                    }
                                }
                            }
                        }
                    }

                    // With at least two 区 characters, the second piece is cut after its 市 or 州 and
                    // 区 is added back. Example: "X自治区Y市Z区W" gives "Z区".
                    string[] add_temp1 = ReceiverAdd.Split('区');
                    //与上一步类似,之前没考虑"市C区",截取的没有匹配到,导致匹配成功的区或者市替换不了
                    if (add_temp1.Length > 2)
                    {
                        string daatempaddress = add_temp1[1];
                        if (daatempaddress.IndexOf("市") >= 0)
                        {
                            districtName = daatempaddress.Substring(daatempaddress.IndexOf("市") + 1) + "区";
                        }
                        else if (daatempaddress.IndexOf("州") >= 0)
                        {
                            districtName = daatempaddress.Substring(daatempaddress.IndexOf("州") + 1) + "区";
                        }
                        districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                        districtL = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                        if (districtL != null && districtL.Count > 0)
                        {
                            if (districtL.Count == 1)
                            {
                                return districtL[0].Id;
                            }
                            else
                            {
                                foreach (var district in districtL)
                                {
                                    if (ReceiverAdd.IndexOf(district.Parent) >= 0 && !string.IsNullOrEmpty(district.Parent))
                                    {
                                        return district.Id;
                                    }
                                }
                            }
                        }
                    }
                    // When the text has 省 or 自治区 after its first character, it slices 省 to 市, or 区
                    // to 市, and the hits are judged just below.
                    if (ReceiverAdd.IndexOf("省") > 0 || ReceiverAdd.IndexOf("自治区") > 0)
                    {
                        if (ReceiverAdd.IndexOf("市") > 0 && ReceiverAdd.IndexOf("省") > 0 && ReceiverAdd.IndexOf("市") > ReceiverAdd.IndexOf("省"))
                        {
                            districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("省") + 1, ReceiverAdd.IndexOf("市") - ReceiverAdd.IndexOf("省"));
                        }
                        else if (ReceiverAdd.IndexOf("市") > 0 && ReceiverAdd.IndexOf("区") > 0 && ReceiverAdd.IndexOf("市") > ReceiverAdd.IndexOf("区"))
                        {
                            districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("区") + 1, ReceiverAdd.IndexOf("市") - ReceiverAdd.IndexOf("区"));
                        }
                        districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                        districtL = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                    }
                    else
                    {
                        //通过加省，匹配地区
                        var distTemp = ToolServer.BaseData.GetDistrictByName(1, ReceiverAdd.Substring(0, 2));
                        if (distTemp != null)
                        {
                            if (ReceiverAdd.IndexOf("黑龙江") == 0)
                                ReceiverAdd = ReceiverAdd.Replace("黑龙江", distTemp.District);
                            else if (ReceiverAdd.IndexOf("内蒙古") == 0)
                                ReceiverAdd = ReceiverAdd.Replace("内蒙古", distTemp.District);
                            else
                                ReceiverAdd = distTemp.District + ReceiverAdd.Substring(2, ReceiverAdd.Length - 2);
                            if (ReceiverAdd.IndexOf("市") > 0 && ReceiverAdd.IndexOf("省") > 0 && ReceiverAdd.IndexOf("市") > ReceiverAdd.IndexOf("省"))
                            {
                                districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("省") + 1, ReceiverAdd.IndexOf("市") - ReceiverAdd.IndexOf("省"));
                            }
                            else if (ReceiverAdd.IndexOf("市") > 0 && ReceiverAdd.IndexOf("区") > 0 && ReceiverAdd.IndexOf("市") > ReceiverAdd.IndexOf("区"))
                            {
                                districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("区") + 1, ReceiverAdd.IndexOf("市") - ReceiverAdd.IndexOf("区"));
                            }
                            districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                            districtL = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                        }
                    }
                    // Any hit from the two branches above is accepted as its first entry.
                    if (districtL != null && districtL.Count > 0)
                    {
                        var temp = ToolServer.BaseData.GetDistrictByParentId(1, districtL[0].Id);
                        if (districtL != null && districtL.Count > 0)
                        {
                            return districtL[0].Id;
                        }
                        else
                        {
                            foreach (var england in temp)
                            {
                                if (ReceiverAdd.IndexOf(england.District.Substring(0, england.District.Length - 1)) >= 0)
                                {
                                    return england.Id;
                                }
                            }
                        }
                    }
                    // 市 up to the last 区: the widest city-to-district span. Example: "A市B区C区"
                    // gives "B区C区".
                    if (ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.LastIndexOf("区") >= 0 && ReceiverAdd.LastIndexOf("区") > ReceiverAdd.IndexOf("市"))
                    {
                        districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市") + 1, ReceiverAdd.LastIndexOf("区") - ReceiverAdd.IndexOf("市"));
                        districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                        districtL = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                        if (districtL != null && districtL.Count > 0)
                        {
                            if (districtL.Count == 1)
                            {
                                return districtL[0].Id;
                            }
                            else
                            {
                                foreach (var district in districtL)
                                {
                                    if (ReceiverAdd.IndexOf(district.Parent) >= 0)
                                    {
                                        return district.Id;
                                    }
                                }
                            }
                        }
                    }
                    // The same widest span, ending at the last 县.
                    if (ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.LastIndexOf("县") >= 0 && ReceiverAdd.LastIndexOf("县") > ReceiverAdd.IndexOf("市"))
                    {
                        districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("市") + 1, ReceiverAdd.LastIndexOf("县") - ReceiverAdd.IndexOf("市"));
                        districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                        districtL = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                        if (districtL != null && districtL.Count > 0)
                        {
                            if (districtL.Count == 1)
                            {
                                return districtL[0].Id;
                            }
                            else
                            {
                                foreach (var district in districtL)
                                {
                                    if (ReceiverAdd.IndexOf(district.Parent) >= 0)
                                    {
                                        return district.Id;
                                    }
                                }
                            }
                        }
                    }
                    // Prefecture-then-city slice, from after the first 州 up to and including the
                    // first 市.
                    if (ReceiverAdd.IndexOf("州") >= 0 && ReceiverAdd.IndexOf("市") >= 0 && ReceiverAdd.IndexOf("市") > ReceiverAdd.IndexOf("州"))
                    {
                        districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("州") + 1, ReceiverAdd.IndexOf("市") - ReceiverAdd.IndexOf("州"));
                        districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                        districtL = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                        if (districtL != null && districtL.Count > 0)
                        {
                            if (districtL.Count == 1)
                            {
                                return districtL[0].Id;
                            }
                            else
                            {
                                foreach (var district in districtL)
                                {
                                    if (ReceiverAdd.IndexOf(district.Parent) >= 0)
                                    {
                                        return district.Id;
                                    }
                                }
                            }
                        }
                    }
                    // Prefecture up to the last 区, the widest span after 州.
                    if (ReceiverAdd.IndexOf("州") >= 0 && ReceiverAdd.LastIndexOf("区") >= 0 && ReceiverAdd.LastIndexOf("区") > ReceiverAdd.IndexOf("州"))
                    {
                        districtName = ReceiverAdd.Substring(ReceiverAdd.IndexOf("州") + 1, ReceiverAdd.LastIndexOf("区") - ReceiverAdd.IndexOf("州"));
                        districtName = districtName.Trim().Replace(" ", "").Replace("	", " ").Replace("　", "");
                        districtL = ToolServer.BaseData.GetDistrictListByName(1, districtName);
                        if (districtL != null && districtL.Count > 0)
                        {
                            if (districtL.Count == 1)
                            {
                                return districtL[0].Id;
                            }
                            else
                            {
                                foreach (var district in districtL)
                                {
                                    if (ReceiverAdd.IndexOf(district.Parent) >= 0)
                                    {
                                        return district.Id;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception er)
                {
                    Log.WriteLog("地址匹配出错'" + ReceiverAdd + "':" + er.Message);
                }
            }
            else if (districtL != null && districtL.Count > 0)
            {
                if (districtL.Count == 1)
                {
                    return districtL[0].Id;
                }
                else
                {
                    foreach (var district in districtL)
                    {
                        if (ReceiverAdd.IndexOf(district.Parent) >= 0 && !string.IsNullOrEmpty(district.Parent))
                        {
                            return district.Id;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Matches the address against the district tree by names. Library 1 is tried first, and
        /// library 26 only when library 1 gives no id. In each library it finds the provinces named
        /// in the text, takes the first child named in what remains, and picks that child's child
        /// that best matches. The chosen name or code is then resolved to one record, and
        /// IsMatchByPDD records which library answered.
        /// </summary>
        private int GetMatchDistrictId(string ReceiverAdd)
        {
            //先匹配快递鸟的地址库，匹配不到再匹配拼多多的地址库

            string targetAddress = "";
            IList<Sys_sysDistrict> currentLevelDistrict = null;
            //包含省/市/区/镇
            IList<string> containKeyword = new List<string>();
            IList<string> containFullName = new List<string>();
            // A running concatenation of names already accepted. A name contained in it is
            // skipped, so a repeat or a shorter name inside an earlier one is not added twice.
            string newCodeParentCode = "";
            bool hasMatch = false;

            #region 匹配快递鸟地址库 1开头是快递鸟的库
            //先判断有没有省份
            IList<Sys_sysDistrict> pList1 = ToolServer.BaseData.GetDistrictByParentName(1, "");
            if (pList1 != null && pList1.Count > 0)
            {
                for (int i = 0; i < pList1.Count; i++)
                {
                    if (!newCodeParentCode.Contains(pList1[i].District.ToString()))
                    {
                        // A province matches on its full name or, when longer than two characters,
                        // on its name minus the last character. Example: "广东省" matches text
                        // containing "广东".
                        if (ReceiverAdd.Contains(pList1[i].District.ToString())
                            || (pList1[i].District.Length > 2 && ReceiverAdd.Contains(pList1[i].District.ToString().Substring(0, pList1[i].District.Length - 1))))
                        {
                            newCodeParentCode += pList1[i].District;
                            containKeyword.Add(pList1[i].District.ToString());
                        }
                    }
                }
                if (containKeyword == null && containKeyword.Count <= 0)
                    return 0;

                newCodeParentCode = "";
                for (int n = 0; n < containKeyword.Count; n++)
                {
                    // The province name is removed before testing children, so a child whose short
                    // name overlaps the province is not matched by it. Example: in "吉林省长春市",
                    // removing "吉林省" stops the city 吉林市 from matching through "吉林".
                    string address = ReceiverAdd.Replace(containKeyword[n].ToString(), "");
                    pList1 = new List<Sys_sysDistrict>();
                    pList1 = ToolServer.BaseData.GetDistrictByParentName(1, containKeyword[n]);
                    for (int p = 0; p < pList1.Count; p++)
                    {
                        if (!newCodeParentCode.Contains(pList1[p].District.ToString()))
                        {
                            if (address.Contains(pList1[p].District.ToString())
                                || (pList1[p].District.Length > 2 && address.Contains(pList1[p].District.ToString().Substring(0, pList1[p].District.Length - 1))))
                            {
                                newCodeParentCode += pList1[p].District;
                                containFullName.Add(pList1[p].District);
                                // A child at level 5 is returned at once, without looking at its
                                // children.
                                if (pList1[p].Levels == 5)
                                {
                                    return pList1[p].Id;
                                }
                                hasMatch = true;
                                break;
                            }
                        }
                    }
                    // Only the first province that yields a matching child is used, so list order
                    // decides which province wins when several are named.
                    if (hasMatch)
                        break;
                }
                if (containFullName == null && containFullName.Count <= 0)
                    return 0;
                pList1 = new List<Sys_sysDistrict>();
                if (containFullName.Count != 0)
                {
                    pList1 = ToolServer.BaseData.GetDistrictByParentName(1, containFullName[0]);
                }
                if (pList1 != null && pList1.Count > 0)
                {
                    // An exact name match among the grandchildren is tried before any shortened
                    // match.
                    for (int i = 0; i < pList1.Count; i++)
                    {
                        if (ReceiverAdd.Contains(pList1[i].District.ToString()))
                        {
                            targetAddress = pList1[i].District.ToString();
                            break;
                        }
                    }
                    if (targetAddress == "")
                    {
                        for (int i = 0; i < pList1.Count; i++)
                        {
                            // Shortened matches: the name minus its last character (when longer
                            // than two), or the name without 新区 or 街道 (when longer than three).
                            // Example: "浦东新区" matches text containing "浦东".
                            if ((pList1[i].District.Length > 2 && ReceiverAdd.Contains(pList1[i].District.ToString().Substring(0, pList1[i].District.Length - 1)))
                                ||
                                ((pList1[i].District.Length > 3 && pList1[i].District.Contains("新区") && ReceiverAdd.Contains(pList1[i].District.Replace("新区", "")))
                                || (pList1[i].District.Length > 3 && pList1[i].District.Contains("街道") && ReceiverAdd.Contains(pList1[i].District.Replace("街道", "")))))
                            {
                                targetAddress = pList1[i].District.ToString();
                                break;
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(targetAddress))
                    {
                        // Looked up by name across library 1, so a name shared by several places
                        // can return several records. These are resolved by Parent below.
                        currentLevelDistrict = ToolServer.BaseData.GetDistrictListByName(1, targetAddress);
                    }

                    //匹配到多条结果时，根据父级地区确定
                    if (currentLevelDistrict != null && currentLevelDistrict.Count > 0 && currentLevelDistrict[0] != null)
                    {
                        if (currentLevelDistrict.Count == 1)
                        {
                            IsMatchByPDD = false;
                            return currentLevelDistrict[0].Id;
                        }
                        else
                        {
                            foreach (var district in currentLevelDistrict)
                            {
                                // The Parent text or its form without the last character must
                                // appear in the address. For example, "深圳" alone selects the
                                // record whose Parent is 深圳市.
                                if (ReceiverAdd.IndexOf(district.Parent) >= 0
                                    || ReceiverAdd.IndexOf(district.Parent.Substring(0, district.Parent.Length - 1)) >= 0)
                                {
                                    IsMatchByPDD = false;
                                    return district.Id;
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            #region 匹配拼多多地址库 2开头是拼多多的库

            // The lists and flags are reset for the library 26 pass. targetAddress and
            // currentLevelDistrict keep whatever the first pass left in them.
            containFullName = new List<string>();
            containKeyword = new List<string>();
            newCodeParentCode = "";
            hasMatch = false;
            //先判断有没有省份
            IList<Sys_sysDistrict> pList2 = ToolServer.BaseData.GetDistrictByParentId(26, 1);
            if (pList2 != null && pList2.Count > 0)
            {
                for (int i = 0; i < pList2.Count; i++)
                {
                    if (!newCodeParentCode.Contains(pList2[i].District.ToString()))
                    {
                        if (ReceiverAdd.Contains(pList2[i].District.ToString())
                            || (pList2[i].District.Length > 2 && ReceiverAdd.Contains(pList2[i].District.ToString().Substring(0, pList2[i].District.Length - 1))))
                        {
                            newCodeParentCode += pList2[i].District;
                            // The code is stored here instead of the name, because the next level
                            // is fetched by code.
                            containKeyword.Add(pList2[i].Districtcode.ToString());
                        }
                    }
                }
                if (containKeyword == null && containKeyword.Count <= 0)
                    return 0;
                newCodeParentCode = "";
                for (int n = 0; n < containKeyword.Count; n++)
                {
                    string address = ReceiverAdd.Replace(containKeyword[n].ToString(), "");
                    pList2 = new List<Sys_sysDistrict>();
                    pList2 = ToolServer.BaseData.GetDistrictByParentId(26, Convert.ToInt32(containKeyword[n]));
                    for (int p = 0; p < pList2.Count; p++)
                    {
                        if (!newCodeParentCode.Contains(pList2[p].District.ToString()))
                        {
                            if (address.Contains(pList2[p].District.ToString())
                                || (pList2[p].District.Length > 2 && address.Contains(pList2[p].District.ToString().Substring(0, pList2[p].District.Length - 1))))
                            {

                                newCodeParentCode += pList2[p].District;
                                containFullName.Add(pList2[p].Districtcode);
                                // A child with this exact name is returned as it is, without
                                // descending to its children.
                                if (pList2[p].District.ToString() == "省直辖县级行政区划")
                                    return pList2[p].Id;
                                hasMatch = true;
                                break;
                            }
                        }
                    }
                    if (hasMatch)
                        break;
                }
                if (containFullName == null && containFullName.Count <= 0)
                    return 0;
                pList2 = new List<Sys_sysDistrict>();
                if (containFullName.Count != 0)
                {
                    pList2 = ToolServer.BaseData.GetDistrictByParentId(26, Convert.ToInt32(containFullName[0]));
                }
                if (pList2 != null && pList2.Count > 0)
                {
                    for (int i = 0; i < pList2.Count; i++)
                    {
                        if (ReceiverAdd.Contains(pList2[i].District.ToString()))
                        {
                            // The code is kept so the record can be fetched by code below.
                            targetAddress = pList2[i].Districtcode;
                            break;
                        }
                    }
                    if (targetAddress == "")
                    {
                        for (int i = 0; i < pList2.Count; i++)
                        {
                            if ((pList2[i].District.Length > 2 && ReceiverAdd.Contains(pList2[i].District.ToString().Substring(0, pList2[i].District.Length - 1)))
                                ||
                                ((pList2[i].District.Length > 3 && pList2[i].District.Contains("新区") && ReceiverAdd.Contains(pList2[i].District.Replace("新区", "")))
                                || (pList2[i].District.Length > 3 && pList2[i].District.Contains("街道") && ReceiverAdd.Contains(pList2[i].District.Replace("街道", "")))))
                            {
                                targetAddress = pList2[i].Districtcode;
                                break;
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(targetAddress))
                    {
                        // Fetching by code gives one record (or null, which the next test
                        // rejects), so the result is wrapped in a one-element list.
                        currentLevelDistrict = new List<Sys_sysDistrict> { ToolServer.BaseData.GetDistrictByCode(26, targetAddress) };
                    }

                    //匹配到多条结果时，根据父级地区确定
                    if (currentLevelDistrict != null && currentLevelDistrict.Count > 0 && currentLevelDistrict[0] != null)
                    {
                        if (currentLevelDistrict.Count == 1)
                        {
                            // Setting the flag tells QuickEnter to build the region text through
                            // library 26 codes.
                            IsMatchByPDD = true;
                            return currentLevelDistrict[0].Id;
                        }
                        else
                        {
                            foreach (var district in currentLevelDistrict)
                            {
                                var level = new List<Sys_sysDistrict> { ToolServer.BaseData.GetDistrictByCode(26, district.Parentid.ToString()) };

                                if (ReceiverAdd.IndexOf(level[0].District) >= 0
                                     || ReceiverAdd.IndexOf(level[0].District.Substring(0, level[0].District.Length - 1)) >= 0)
                                {
                                    IsMatchByPDD = true;
                                    return district.Id;
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            return 0;
        }

        /// <summary>
        /// Cuts the text just after its first 市, else its first 县, else its first 区. The marker
        /// type decides, not the position: "X区Y市Z" gives "X区Y市", and "伊宁市解放路" gives "伊宁市". Text
        /// with none of them is returned unchanged.
        /// </summary>
        public string GetReceiverDistrict(string ReceiverDistrict)
        {
            string tempstrCode = string.Empty;
            if (ReceiverDistrict.IndexOf("市") >= 0)
                tempstrCode = "市";
            else if (ReceiverDistrict.IndexOf("县") >= 0)
                tempstrCode = "县";
            else if (ReceiverDistrict.IndexOf("区") >= 0)
                tempstrCode = "区";

            if (!string.IsNullOrEmpty(tempstrCode))
                ReceiverDistrict = ReceiverDistrict.Substring(0, ReceiverDistrict.IndexOf(tempstrCode) + 1);

            return ReceiverDistrict;
        }

        /// <summary>
        /// 获取的地区是旧名称，但是目前发货地址库中已经更新
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            // 旧名称|新名称
            // 扎兰屯市|扎兰屯市区:扎兰屯区;东海市|海州区:赣榆区;包头市|东河区:昆区;评剧区|评剧区:丰南区
            string districtStr = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> newNameDistrictDic = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(districtStr))
            {
                foreach (string twoName in districtStr.Split(';'))
                {
                    string[] names = twoName.Split('|');
                    if (names.Length == 2)
                    {
                        Dictionary<string, string> twoDic = new Dictionary<string, string>();
                        foreach (string oneName in names[1].Split(','))
                        {
                            string[] ones = oneName.Split(':');
                            if (ones.Length == 2)
                            {
                                twoDic[ones[0]] = ones[1];
                            }
                        }
                        newNameDistrictDic[names[0]] = twoDic;
                    }
                }
                return newNameDistrictDic;
            }
            else
                return newNameDistrictDic;
        }

        /// <summary>
        /// Bubble-sorts the list in place by descending length and returns the same instance. Equal
        /// lengths are never swapped, so they keep their order. Example: ["ab", "abcd", "a"]
        /// becomes ["abcd", "ab", "a"]. Lists of zero or one item pass through unchanged.
        /// </summary>
        public IList<string> OrderByDesc(IList<string> addlist)
        {
            for (int i = 0; i < addlist.Count - 1; i++)
            {
                for (int x = 0; x < addlist.Count - 1 - i; x++)
                {
                    if (addlist[x].Length < addlist[x + 1].Length)
                    {
                        string temp = addlist[x];
                        addlist[x] = addlist[x + 1];
                        addlist[x + 1] = temp;
                    }
                }
            }
            return addlist;
        }

        /// <summary>
        /// Returns true for the listed Chinese numerals (一 to 十 and 零) or any character
        /// char.IsNumber accepts, which includes full-width digits. QuickEnter uses it to keep the
        /// separator after a house number such as "1号".
        /// </summary>
        public bool JudgeIsNumber(char ch)
        {
            bool sign = false;
            switch (ch)
            {
                case '一':
                    sign = true;
                    break;
                case '七':
                    sign = true;
                    break;
                case '三':
                    sign = true;
                    break;
                case '九':
                    sign = true;
                    break;
                case '二':
                    sign = true;
                    break;
                case '五':
                    sign = true;
                    break;
                case '八':
                    sign = true;
                    break;
                case '六':
                    sign = true;
                    break;
                case '十':
                    sign = true;
                    break;
                case '四':
                    sign = true;
                    break;
                case '零':
                    sign = true;
                    break;
            }
            // This test runs after the switch, so it can only turn the result to true.
            if (char.IsNumber(ch))
            {
                sign = true;
            }
            return sign;
        }
    }
}
