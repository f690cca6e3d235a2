// jalrero.WirelessDesc.View.ShowMobileDescView: the preview of an item's mobile description, written after the ShowItemList module's copy for the calls CreateResultPresenter makes (InitalData, ShowDialog).
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace jalrero.WirelessDesc.View
{
    /// <summary>
    /// 查看手机详情：上一个/下一个商品
    /// </summary>
    public class ShowMobileDescView : Form
    {
        private readonly Label _lblName = new Label();
        private readonly TextBox _txtDesc = new TextBox();
        private readonly Button _btnPrev = new Button();
        private readonly Button _btnNext = new Button();
        private DataTable _descTable;
        private List<string> _listOnlineKey = new List<string>();
        private int _index;

        public ShowMobileDescView()
        {
            this.Text = "查看手机详情";
            this.Size = new System.Drawing.Size(620, 520);
            this.StartPosition = FormStartPosition.CenterScreen;
            _lblName.Location = new System.Drawing.Point(10, 10);
            _lblName.Size = new System.Drawing.Size(580, 20);
            _txtDesc.Multiline = true;
            _txtDesc.ReadOnly = true;
            _txtDesc.ScrollBars = ScrollBars.Vertical;
            _txtDesc.Location = new System.Drawing.Point(10, 35);
            _txtDesc.Size = new System.Drawing.Size(580, 390);
            _btnPrev.Text = "上一个";
            _btnPrev.Location = new System.Drawing.Point(10, 435);
            _btnPrev.Click += (s, e) => Show(_index - 1);
            _btnNext.Text = "下一个";
            _btnNext.Location = new System.Drawing.Point(100, 435);
            _btnNext.Click += (s, e) => Show(_index + 1);
            this.Controls.AddRange(new Control[] { _lblName, _txtDesc, _btnPrev, _btnNext });
        }

        /// <summary>
        /// descTable：name, onlinekey, wireless_desc；先显示onlineKey的商品
        /// </summary>
        public void InitalData(DataTable descTable, string onlineKey, List<string> listOnlineKey)
        {
            _descTable = descTable;
            _listOnlineKey = listOnlineKey ?? new List<string>();
            int index = _listOnlineKey.IndexOf(onlineKey);
            if (index < 0)
            {
                _listOnlineKey.Insert(0, onlineKey);
                index = 0;
            }
            Show(index);
        }

        private void Show(int index)
        {
            if (index < 0 || index >= _listOnlineKey.Count)
            {
                return;
            }
            _index = index;
            _btnPrev.Enabled = index > 0;
            _btnNext.Enabled = index < _listOnlineKey.Count - 1;
            DataRow[] rows = _descTable == null ? new DataRow[0] : _descTable.Select("onlinekey='" + _listOnlineKey[index].Replace("'", "''") + "'");
            if (rows.Length == 0)
            {
                _lblName.Text = _listOnlineKey[index];
                _txtDesc.Text = "该商品未生成手机详情";
                return;
            }
            _lblName.Text = Convert.ToString(rows[0]["name"]);
            _txtDesc.Text = Convert.ToString(rows[0]["wireless_desc"]).Replace("><", ">\r\n<");
        }
    }
}
