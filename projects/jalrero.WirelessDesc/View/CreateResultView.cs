// jalrero.WirelessDesc.View.CreateResultView: the result screen after the mobile descriptions are made, which no part holds; the plainest form of the calls CreateResultPresenter makes (ShowView, InitalData, RefreshGenerateItem) and of the presenter calls its buttons need (view, home, upload, export, re-make).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.DbEntity.Enum;
using jalrero.WirelessDesc.IPresenter;

namespace jalrero.WirelessDesc.View
{
    /// <summary>
    /// 生成结果界面：各状态的商品数、商品列表；查看手机详情、返回首页、上传到网店、导出CSV、重新生成
    /// </summary>
    public class CreateResultView : XtraUserControl
    {
        private readonly Label _lblResult = new Label();
        private readonly ComboBox _cmbState = new ComboBox();
        private readonly DataGridView _grid = new DataGridView();
        private readonly SimpleButton _btnView = new SimpleButton();
        private readonly SimpleButton _btnHome = new SimpleButton();
        private readonly SimpleButton _btnUpload = new SimpleButton();
        private readonly SimpleButton _btnExport = new SimpleButton();
        private readonly SimpleButton _btnReCreate = new SimpleButton();

        public ICreateResultPresenter CreateResultPresenter { get; set; }

        public CreateResultView()
        {
            _lblResult.Location = new System.Drawing.Point(20, 15);
            _lblResult.Size = new System.Drawing.Size(700, 20);
            _cmbState.DropDownStyle = ComboBoxStyle.DropDownList;
            _cmbState.Items.AddRange(new object[] { "全部", "生成成功", "生成失败", "等待生成" });
            _cmbState.SelectedIndex = 0;
            _cmbState.Location = new System.Drawing.Point(20, 40);
            _cmbState.Size = new System.Drawing.Size(150, 22);
            _cmbState.SelectedIndexChanged += (s, e) => Search();
            _grid.Location = new System.Drawing.Point(20, 70);
            _grid.Size = new System.Drawing.Size(900, 380);
            _grid.ReadOnly = true;
            _grid.AllowUserToAddRows = false;
            _grid.RowHeadersVisible = false;
            _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _grid.Columns.Add("OnlineKey", "商品编号");
            _grid.Columns.Add("ItemName", "商品名称");
            _grid.Columns.Add("itemCode", "编码");
            _grid.Columns.Add("GenerateStateName", "状态");
            _grid.Columns[1].Width = 400;
            _grid.CellDoubleClick += (s, e) => ViewResult();
            _btnView.Text = "查看手机详情";
            _btnView.Location = new System.Drawing.Point(20, 465);
            _btnView.Size = new System.Drawing.Size(110, 30);
            _btnView.Click += (s, e) => ViewResult();
            _btnHome.Text = "返回首页";
            _btnHome.Location = new System.Drawing.Point(140, 465);
            _btnHome.Size = new System.Drawing.Size(90, 30);
            _btnHome.Click += (s, e) => CreateResultPresenter.GoHomePage();
            _btnUpload.Text = "上传到网店";
            _btnUpload.Location = new System.Drawing.Point(240, 465);
            _btnUpload.Size = new System.Drawing.Size(100, 30);
            _btnUpload.Click += (s, e) => Upload();
            _btnExport.Text = "导出CSV";
            _btnExport.Location = new System.Drawing.Point(350, 465);
            _btnExport.Size = new System.Drawing.Size(90, 30);
            _btnExport.Click += (s, e) => CreateResultPresenter.ShowExportCSV();
            _btnReCreate.Text = "重新生成";
            _btnReCreate.Location = new System.Drawing.Point(450, 465);
            _btnReCreate.Size = new System.Drawing.Size(90, 30);
            _btnReCreate.Click += (s, e) => ReCreate();
            this.Controls.AddRange(new Control[] { _lblResult, _cmbState, _grid, _btnView, _btnHome, _btnUpload, _btnExport, _btnReCreate });
            this.Size = new System.Drawing.Size(950, 535);
        }

        public void ShowView()
        {
            ToolViewBase toolView = CommonData.ToolView;
            if (toolView != null)
            {
                toolView.DisplayView(this);
            }
        }

        public void InitalData(GenerateResultViewEntity state, IList<ItemWirelessDescViewEntity> list)
        {
            if (state != null)
            {
                _lblResult.Text = "生成成功" + state.SuccessCount + "条，失败" + state.FailCount + "条，已有手机详情" + state.HasWireelessCount + "条，等待生成" + state.WaitCount + "条";
            }
            BindGrid(list);
        }

        /// <summary>
        /// 重新生成后刷新各商品的状态
        /// </summary>
        public void RefreshGenerateItem(IList<Sp_generateItem> listGenerateItem)
        {
            Search();
        }

        private void Search()
        {
            if (CreateResultPresenter == null)
            {
                return;
            }
            GenerateItemStateEnum[] states = { GenerateItemStateEnum.AllItem, GenerateItemStateEnum.Success, GenerateItemStateEnum.Fail, GenerateItemStateEnum.Wait };
            BindGrid(CreateResultPresenter.Search(states[_cmbState.SelectedIndex], string.Empty));
        }

        private void BindGrid(IList<ItemWirelessDescViewEntity> list)
        {
            _grid.Rows.Clear();
            if (list == null)
            {
                return;
            }
            foreach (ItemWirelessDescViewEntity entity in list)
            {
                _grid.Rows.Add(entity.OnlineKey, entity.ItemName, entity.itemCode, entity.GenerateStateName);
            }
        }

        /// <summary>
        /// 把生成成功的手机详情上传到网店的商品
        /// </summary>
        private void Upload()
        {
            List<string> keys = new List<string>();
            foreach (ItemWirelessDescViewEntity entity in CreateResultPresenter.Search(GenerateItemStateEnum.Success, string.Empty))
            {
                keys.Add(entity.OnlineKey);
            }
            CreateResultPresenter.IncrementUpdate(keys);
        }

        /// <summary>
        /// 重新生成所选商品的手机详情
        /// </summary>
        private void ReCreate()
        {
            List<string> keys = new List<string>();
            foreach (DataGridViewRow row in _grid.SelectedRows)
            {
                keys.Add(Convert.ToString(row.Cells[0].Value));
            }
            if (keys.Count > 0)
            {
                CreateResultPresenter.GenerateMobileDesc(keys);
            }
        }

        private void ViewResult()
        {
            if (_grid.CurrentRow == null)
            {
                MessageBox.Show("请选择要查看的商品", "提示");
                return;
            }
            List<string> keys = new List<string>();
            foreach (DataGridViewRow row in _grid.Rows)
            {
                keys.Add(Convert.ToString(row.Cells[0].Value));
            }
            CreateResultPresenter.ViewResult(Convert.ToString(_grid.CurrentRow.Cells[0].Value), keys);
        }
    }
}
