namespace Jalrero.OrderCommon.SubPlatformModule.View.CustomizeControl
{
    partial class AreaSettingControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.plRegional = new System.Windows.Forms.Panel();
            this.chkNorthWest = new System.Windows.Forms.CheckBox();
            this.chkSouthWest = new System.Windows.Forms.CheckBox();
            this.chkEastChina = new System.Windows.Forms.CheckBox();
            this.chkNorthChina = new System.Windows.Forms.CheckBox();
            this.chkSouthChina = new System.Windows.Forms.CheckBox();
            this.chkCentralChina = new System.Windows.Forms.CheckBox();
            this.chkNorthEast = new System.Windows.Forms.CheckBox();
            this.chkHkMacTai = new System.Windows.Forms.CheckBox();
            this.plProvince = new System.Windows.Forms.Panel();
            this.plHkMacTai = new System.Windows.Forms.Panel();
            this.chkAomen = new System.Windows.Forms.CheckBox();
            this.chkXianggang = new System.Windows.Forms.CheckBox();
            this.chkTaiwan = new System.Windows.Forms.CheckBox();
            this.plNorthEast = new System.Windows.Forms.Panel();
            this.chkHeilongjiang = new System.Windows.Forms.CheckBox();
            this.chkJilin = new System.Windows.Forms.CheckBox();
            this.chkLiaoning = new System.Windows.Forms.CheckBox();
            this.plCentralChina = new System.Windows.Forms.Panel();
            this.chkHunan = new System.Windows.Forms.CheckBox();
            this.chkHubei = new System.Windows.Forms.CheckBox();
            this.chkHenan = new System.Windows.Forms.CheckBox();
            this.plSouthChina = new System.Windows.Forms.Panel();
            this.chkHainan = new System.Windows.Forms.CheckBox();
            this.chkGuangxi = new System.Windows.Forms.CheckBox();
            this.chkGuangdong = new System.Windows.Forms.CheckBox();
            this.chkFujian = new System.Windows.Forms.CheckBox();
            this.plNorthChina = new System.Windows.Forms.Panel();
            this.chkShandong = new System.Windows.Forms.CheckBox();
            this.chkNeimenggu = new System.Windows.Forms.CheckBox();
            this.chkShanxi2 = new System.Windows.Forms.CheckBox();
            this.chkHeibei = new System.Windows.Forms.CheckBox();
            this.chkTianjin = new System.Windows.Forms.CheckBox();
            this.chkBeijing = new System.Windows.Forms.CheckBox();
            this.plEastChina = new System.Windows.Forms.Panel();
            this.chkJiangxi = new System.Windows.Forms.CheckBox();
            this.chkAnhui = new System.Windows.Forms.CheckBox();
            this.chkZhejiang = new System.Windows.Forms.CheckBox();
            this.chkJiangsu = new System.Windows.Forms.CheckBox();
            this.chkShanghai = new System.Windows.Forms.CheckBox();
            this.plSouthWest = new System.Windows.Forms.Panel();
            this.chkXizang = new System.Windows.Forms.CheckBox();
            this.chkYunnan = new System.Windows.Forms.CheckBox();
            this.chkGuizhou = new System.Windows.Forms.CheckBox();
            this.chkSichuan = new System.Windows.Forms.CheckBox();
            this.chkChongqing = new System.Windows.Forms.CheckBox();
            this.plNorthWestList = new System.Windows.Forms.Panel();
            this.chkXinjiang = new System.Windows.Forms.CheckBox();
            this.chkNingxia = new System.Windows.Forms.CheckBox();
            this.chkQinghai = new System.Windows.Forms.CheckBox();
            this.chkGansu = new System.Windows.Forms.CheckBox();
            this.chkShanxi = new System.Windows.Forms.CheckBox();
            this.plRegional.SuspendLayout();
            this.plProvince.SuspendLayout();
            this.plHkMacTai.SuspendLayout();
            this.plNorthEast.SuspendLayout();
            this.plCentralChina.SuspendLayout();
            this.plSouthChina.SuspendLayout();
            this.plNorthChina.SuspendLayout();
            this.plEastChina.SuspendLayout();
            this.plSouthWest.SuspendLayout();
            this.plNorthWestList.SuspendLayout();
            this.SuspendLayout();
            // 
            // plRegional
            // 
            this.plRegional.Controls.Add(this.chkNorthWest);
            this.plRegional.Controls.Add(this.chkSouthWest);
            this.plRegional.Controls.Add(this.chkEastChina);
            this.plRegional.Controls.Add(this.chkNorthChina);
            this.plRegional.Controls.Add(this.chkSouthChina);
            this.plRegional.Controls.Add(this.chkCentralChina);
            this.plRegional.Controls.Add(this.chkNorthEast);
            this.plRegional.Controls.Add(this.chkHkMacTai);
            this.plRegional.Dock = System.Windows.Forms.DockStyle.Left;
            this.plRegional.Location = new System.Drawing.Point(0, 0);
            this.plRegional.Name = "plRegional";
            this.plRegional.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.plRegional.Size = new System.Drawing.Size(84, 304);
            this.plRegional.TabIndex = 26;
            // 
            // chkNorthWest
            // 
            this.chkNorthWest.AutoSize = true;
            this.chkNorthWest.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.chkNorthWest.Location = new System.Drawing.Point(11, 10);
            this.chkNorthWest.Name = "chkNorthWest";
            this.chkNorthWest.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkNorthWest.Size = new System.Drawing.Size(55, 18);
            this.chkNorthWest.TabIndex = 0;
            this.chkNorthWest.Tag = "plNorthWestList";
            this.chkNorthWest.Text = "西北";
            this.chkNorthWest.UseVisualStyleBackColor = true;
            // 
            // chkSouthWest
            // 
            this.chkSouthWest.AutoSize = true;
            this.chkSouthWest.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.chkSouthWest.Location = new System.Drawing.Point(11, 48);
            this.chkSouthWest.Name = "chkSouthWest";
            this.chkSouthWest.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkSouthWest.Size = new System.Drawing.Size(55, 18);
            this.chkSouthWest.TabIndex = 1;
            this.chkSouthWest.Tag = "plSouthWest";
            this.chkSouthWest.Text = "西南";
            this.chkSouthWest.UseVisualStyleBackColor = true;
            // 
            // chkEastChina
            // 
            this.chkEastChina.AutoSize = true;
            this.chkEastChina.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.chkEastChina.Location = new System.Drawing.Point(11, 86);
            this.chkEastChina.Name = "chkEastChina";
            this.chkEastChina.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkEastChina.Size = new System.Drawing.Size(55, 18);
            this.chkEastChina.TabIndex = 2;
            this.chkEastChina.Tag = "plEastChina";
            this.chkEastChina.Text = "华东";
            this.chkEastChina.UseVisualStyleBackColor = true;
            // 
            // chkNorthChina
            // 
            this.chkNorthChina.AutoSize = true;
            this.chkNorthChina.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.chkNorthChina.Location = new System.Drawing.Point(11, 124);
            this.chkNorthChina.Name = "chkNorthChina";
            this.chkNorthChina.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkNorthChina.Size = new System.Drawing.Size(55, 18);
            this.chkNorthChina.TabIndex = 3;
            this.chkNorthChina.Tag = "plNorthChina";
            this.chkNorthChina.Text = "华北";
            this.chkNorthChina.UseVisualStyleBackColor = true;
            // 
            // chkSouthChina
            // 
            this.chkSouthChina.AutoSize = true;
            this.chkSouthChina.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.chkSouthChina.Location = new System.Drawing.Point(11, 162);
            this.chkSouthChina.Name = "chkSouthChina";
            this.chkSouthChina.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkSouthChina.Size = new System.Drawing.Size(55, 18);
            this.chkSouthChina.TabIndex = 4;
            this.chkSouthChina.Tag = "plSouthChina";
            this.chkSouthChina.Text = "华南";
            this.chkSouthChina.UseVisualStyleBackColor = true;
            // 
            // chkCentralChina
            // 
            this.chkCentralChina.AutoSize = true;
            this.chkCentralChina.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.chkCentralChina.Location = new System.Drawing.Point(11, 200);
            this.chkCentralChina.Name = "chkCentralChina";
            this.chkCentralChina.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkCentralChina.Size = new System.Drawing.Size(55, 18);
            this.chkCentralChina.TabIndex = 5;
            this.chkCentralChina.Tag = "plCentralChina";
            this.chkCentralChina.Text = "华中";
            this.chkCentralChina.UseVisualStyleBackColor = true;
            // 
            // chkNorthEast
            // 
            this.chkNorthEast.AutoSize = true;
            this.chkNorthEast.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.chkNorthEast.Location = new System.Drawing.Point(10, 238);
            this.chkNorthEast.Name = "chkNorthEast";
            this.chkNorthEast.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkNorthEast.Size = new System.Drawing.Size(55, 18);
            this.chkNorthEast.TabIndex = 6;
            this.chkNorthEast.Tag = "plNorthEast";
            this.chkNorthEast.Text = "东北";
            this.chkNorthEast.UseVisualStyleBackColor = true;
            // 
            // chkHkMacTai
            // 
            this.chkHkMacTai.AutoSize = true;
            this.chkHkMacTai.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.chkHkMacTai.Location = new System.Drawing.Point(11, 276);
            this.chkHkMacTai.Name = "chkHkMacTai";
            this.chkHkMacTai.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.chkHkMacTai.Size = new System.Drawing.Size(68, 18);
            this.chkHkMacTai.TabIndex = 7;
            this.chkHkMacTai.Tag = "plHkMacTai";
            this.chkHkMacTai.Text = "港澳台";
            this.chkHkMacTai.UseVisualStyleBackColor = true;
            // 
            // plProvince
            // 
            this.plProvince.Controls.Add(this.plHkMacTai);
            this.plProvince.Controls.Add(this.plNorthEast);
            this.plProvince.Controls.Add(this.plCentralChina);
            this.plProvince.Controls.Add(this.plSouthChina);
            this.plProvince.Controls.Add(this.plNorthChina);
            this.plProvince.Controls.Add(this.plEastChina);
            this.plProvince.Controls.Add(this.plSouthWest);
            this.plProvince.Controls.Add(this.plNorthWestList);
            this.plProvince.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plProvince.Location = new System.Drawing.Point(84, 0);
            this.plProvince.Name = "plProvince";
            this.plProvince.Size = new System.Drawing.Size(500, 304);
            this.plProvince.TabIndex = 25;
            // 
            // plHkMacTai
            // 
            this.plHkMacTai.Controls.Add(this.chkAomen);
            this.plHkMacTai.Controls.Add(this.chkXianggang);
            this.plHkMacTai.Controls.Add(this.chkTaiwan);
            this.plHkMacTai.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plHkMacTai.Location = new System.Drawing.Point(0, 266);
            this.plHkMacTai.Margin = new System.Windows.Forms.Padding(0);
            this.plHkMacTai.Name = "plHkMacTai";
            this.plHkMacTai.Size = new System.Drawing.Size(500, 38);
            this.plHkMacTai.TabIndex = 30;
            this.plHkMacTai.Tag = "chkHkMacTai";
            // 
            // chkAomen
            // 
            this.chkAomen.AutoSize = true;
            this.chkAomen.Location = new System.Drawing.Point(175, 12);
            this.chkAomen.Name = "chkAomen";
            this.chkAomen.Size = new System.Drawing.Size(48, 16);
            this.chkAomen.TabIndex = 2;
            this.chkAomen.Tag = "";
            this.chkAomen.Text = "澳门";
            this.chkAomen.UseVisualStyleBackColor = true;
            // 
            // chkXianggang
            // 
            this.chkXianggang.AutoSize = true;
            this.chkXianggang.Location = new System.Drawing.Point(94, 12);
            this.chkXianggang.Name = "chkXianggang";
            this.chkXianggang.Size = new System.Drawing.Size(48, 16);
            this.chkXianggang.TabIndex = 1;
            this.chkXianggang.Tag = "";
            this.chkXianggang.Text = "香港";
            this.chkXianggang.UseVisualStyleBackColor = true;
            // 
            // chkTaiwan
            // 
            this.chkTaiwan.AutoSize = true;
            this.chkTaiwan.Location = new System.Drawing.Point(13, 12);
            this.chkTaiwan.Name = "chkTaiwan";
            this.chkTaiwan.Size = new System.Drawing.Size(48, 16);
            this.chkTaiwan.TabIndex = 0;
            this.chkTaiwan.Tag = "";
            this.chkTaiwan.Text = "台湾";
            this.chkTaiwan.UseVisualStyleBackColor = true;
            // 
            // plNorthEast
            // 
            this.plNorthEast.Controls.Add(this.chkHeilongjiang);
            this.plNorthEast.Controls.Add(this.chkJilin);
            this.plNorthEast.Controls.Add(this.chkLiaoning);
            this.plNorthEast.Dock = System.Windows.Forms.DockStyle.Top;
            this.plNorthEast.Location = new System.Drawing.Point(0, 228);
            this.plNorthEast.Margin = new System.Windows.Forms.Padding(0);
            this.plNorthEast.Name = "plNorthEast";
            this.plNorthEast.Size = new System.Drawing.Size(500, 38);
            this.plNorthEast.TabIndex = 29;
            this.plNorthEast.Tag = "chkNorthEast";
            // 
            // chkHeilongjiang
            // 
            this.chkHeilongjiang.AutoSize = true;
            this.chkHeilongjiang.Location = new System.Drawing.Point(175, 12);
            this.chkHeilongjiang.Name = "chkHeilongjiang";
            this.chkHeilongjiang.Size = new System.Drawing.Size(60, 16);
            this.chkHeilongjiang.TabIndex = 2;
            this.chkHeilongjiang.Tag = "";
            this.chkHeilongjiang.Text = "黑龙江";
            this.chkHeilongjiang.UseVisualStyleBackColor = true;
            // 
            // chkJilin
            // 
            this.chkJilin.AutoSize = true;
            this.chkJilin.Location = new System.Drawing.Point(94, 12);
            this.chkJilin.Name = "chkJilin";
            this.chkJilin.Size = new System.Drawing.Size(48, 16);
            this.chkJilin.TabIndex = 1;
            this.chkJilin.Tag = "";
            this.chkJilin.Text = "吉林";
            this.chkJilin.UseVisualStyleBackColor = true;
            // 
            // chkLiaoning
            // 
            this.chkLiaoning.AutoSize = true;
            this.chkLiaoning.Location = new System.Drawing.Point(13, 12);
            this.chkLiaoning.Name = "chkLiaoning";
            this.chkLiaoning.Size = new System.Drawing.Size(48, 16);
            this.chkLiaoning.TabIndex = 0;
            this.chkLiaoning.Tag = "";
            this.chkLiaoning.Text = "辽宁";
            this.chkLiaoning.UseVisualStyleBackColor = true;
            // 
            // plCentralChina
            // 
            this.plCentralChina.Controls.Add(this.chkHunan);
            this.plCentralChina.Controls.Add(this.chkHubei);
            this.plCentralChina.Controls.Add(this.chkHenan);
            this.plCentralChina.Dock = System.Windows.Forms.DockStyle.Top;
            this.plCentralChina.Location = new System.Drawing.Point(0, 190);
            this.plCentralChina.Margin = new System.Windows.Forms.Padding(0);
            this.plCentralChina.Name = "plCentralChina";
            this.plCentralChina.Size = new System.Drawing.Size(500, 38);
            this.plCentralChina.TabIndex = 28;
            this.plCentralChina.Tag = "chkCentralChina";
            // 
            // chkHunan
            // 
            this.chkHunan.AutoSize = true;
            this.chkHunan.Location = new System.Drawing.Point(175, 12);
            this.chkHunan.Name = "chkHunan";
            this.chkHunan.Size = new System.Drawing.Size(48, 16);
            this.chkHunan.TabIndex = 2;
            this.chkHunan.Tag = "";
            this.chkHunan.Text = "湖南";
            this.chkHunan.UseVisualStyleBackColor = true;
            // 
            // chkHubei
            // 
            this.chkHubei.AutoSize = true;
            this.chkHubei.Location = new System.Drawing.Point(94, 12);
            this.chkHubei.Name = "chkHubei";
            this.chkHubei.Size = new System.Drawing.Size(48, 16);
            this.chkHubei.TabIndex = 1;
            this.chkHubei.Tag = "";
            this.chkHubei.Text = "湖北";
            this.chkHubei.UseVisualStyleBackColor = true;
            // 
            // chkHenan
            // 
            this.chkHenan.AutoSize = true;
            this.chkHenan.Location = new System.Drawing.Point(13, 12);
            this.chkHenan.Name = "chkHenan";
            this.chkHenan.Size = new System.Drawing.Size(48, 16);
            this.chkHenan.TabIndex = 0;
            this.chkHenan.Tag = "";
            this.chkHenan.Text = "河南";
            this.chkHenan.UseVisualStyleBackColor = true;
            // 
            // plSouthChina
            // 
            this.plSouthChina.Controls.Add(this.chkHainan);
            this.plSouthChina.Controls.Add(this.chkGuangxi);
            this.plSouthChina.Controls.Add(this.chkGuangdong);
            this.plSouthChina.Controls.Add(this.chkFujian);
            this.plSouthChina.Dock = System.Windows.Forms.DockStyle.Top;
            this.plSouthChina.Location = new System.Drawing.Point(0, 152);
            this.plSouthChina.Margin = new System.Windows.Forms.Padding(0);
            this.plSouthChina.Name = "plSouthChina";
            this.plSouthChina.Size = new System.Drawing.Size(500, 38);
            this.plSouthChina.TabIndex = 27;
            this.plSouthChina.Tag = "chkSouthChina";
            // 
            // chkHainan
            // 
            this.chkHainan.AutoSize = true;
            this.chkHainan.Location = new System.Drawing.Point(256, 12);
            this.chkHainan.Name = "chkHainan";
            this.chkHainan.Size = new System.Drawing.Size(48, 16);
            this.chkHainan.TabIndex = 3;
            this.chkHainan.Tag = "";
            this.chkHainan.Text = "海南";
            this.chkHainan.UseVisualStyleBackColor = true;
            // 
            // chkGuangxi
            // 
            this.chkGuangxi.AutoSize = true;
            this.chkGuangxi.Location = new System.Drawing.Point(175, 12);
            this.chkGuangxi.Name = "chkGuangxi";
            this.chkGuangxi.Size = new System.Drawing.Size(48, 16);
            this.chkGuangxi.TabIndex = 2;
            this.chkGuangxi.Tag = "";
            this.chkGuangxi.Text = "广西";
            this.chkGuangxi.UseVisualStyleBackColor = true;
            // 
            // chkGuangdong
            // 
            this.chkGuangdong.AutoSize = true;
            this.chkGuangdong.Location = new System.Drawing.Point(94, 12);
            this.chkGuangdong.Name = "chkGuangdong";
            this.chkGuangdong.Size = new System.Drawing.Size(48, 16);
            this.chkGuangdong.TabIndex = 1;
            this.chkGuangdong.Tag = "";
            this.chkGuangdong.Text = "广东";
            this.chkGuangdong.UseVisualStyleBackColor = true;
            // 
            // chkFujian
            // 
            this.chkFujian.AutoSize = true;
            this.chkFujian.Location = new System.Drawing.Point(13, 12);
            this.chkFujian.Name = "chkFujian";
            this.chkFujian.Size = new System.Drawing.Size(48, 16);
            this.chkFujian.TabIndex = 0;
            this.chkFujian.Tag = "";
            this.chkFujian.Text = "福建";
            this.chkFujian.UseVisualStyleBackColor = true;
            // 
            // plNorthChina
            // 
            this.plNorthChina.Controls.Add(this.chkShandong);
            this.plNorthChina.Controls.Add(this.chkNeimenggu);
            this.plNorthChina.Controls.Add(this.chkShanxi2);
            this.plNorthChina.Controls.Add(this.chkHeibei);
            this.plNorthChina.Controls.Add(this.chkTianjin);
            this.plNorthChina.Controls.Add(this.chkBeijing);
            this.plNorthChina.Dock = System.Windows.Forms.DockStyle.Top;
            this.plNorthChina.Location = new System.Drawing.Point(0, 114);
            this.plNorthChina.Margin = new System.Windows.Forms.Padding(0);
            this.plNorthChina.Name = "plNorthChina";
            this.plNorthChina.Size = new System.Drawing.Size(500, 38);
            this.plNorthChina.TabIndex = 26;
            this.plNorthChina.Tag = "chkNorthChina";
            // 
            // chkShandong
            // 
            this.chkShandong.AutoSize = true;
            this.chkShandong.Location = new System.Drawing.Point(429, 12);
            this.chkShandong.Name = "chkShandong";
            this.chkShandong.Size = new System.Drawing.Size(48, 16);
            this.chkShandong.TabIndex = 5;
            this.chkShandong.Tag = "";
            this.chkShandong.Text = "山东";
            this.chkShandong.UseVisualStyleBackColor = true;
            // 
            // chkNeimenggu
            // 
            this.chkNeimenggu.AutoSize = true;
            this.chkNeimenggu.Location = new System.Drawing.Point(337, 12);
            this.chkNeimenggu.Name = "chkNeimenggu";
            this.chkNeimenggu.Size = new System.Drawing.Size(60, 16);
            this.chkNeimenggu.TabIndex = 4;
            this.chkNeimenggu.Tag = "";
            this.chkNeimenggu.Text = "内蒙古";
            this.chkNeimenggu.UseVisualStyleBackColor = true;
            // 
            // chkShanxi2
            // 
            this.chkShanxi2.AutoSize = true;
            this.chkShanxi2.Location = new System.Drawing.Point(256, 12);
            this.chkShanxi2.Name = "chkShanxi2";
            this.chkShanxi2.Size = new System.Drawing.Size(48, 16);
            this.chkShanxi2.TabIndex = 3;
            this.chkShanxi2.Tag = "";
            this.chkShanxi2.Text = "山西";
            this.chkShanxi2.UseVisualStyleBackColor = true;
            // 
            // chkHeibei
            // 
            this.chkHeibei.AutoSize = true;
            this.chkHeibei.Location = new System.Drawing.Point(175, 12);
            this.chkHeibei.Name = "chkHeibei";
            this.chkHeibei.Size = new System.Drawing.Size(48, 16);
            this.chkHeibei.TabIndex = 2;
            this.chkHeibei.Tag = "";
            this.chkHeibei.Text = "河北";
            this.chkHeibei.UseVisualStyleBackColor = true;
            // 
            // chkTianjin
            // 
            this.chkTianjin.AutoSize = true;
            this.chkTianjin.Location = new System.Drawing.Point(94, 12);
            this.chkTianjin.Name = "chkTianjin";
            this.chkTianjin.Size = new System.Drawing.Size(48, 16);
            this.chkTianjin.TabIndex = 1;
            this.chkTianjin.Tag = "";
            this.chkTianjin.Text = "天津";
            this.chkTianjin.UseVisualStyleBackColor = true;
            // 
            // chkBeijing
            // 
            this.chkBeijing.AutoSize = true;
            this.chkBeijing.Location = new System.Drawing.Point(13, 12);
            this.chkBeijing.Name = "chkBeijing";
            this.chkBeijing.Size = new System.Drawing.Size(48, 16);
            this.chkBeijing.TabIndex = 0;
            this.chkBeijing.Tag = "";
            this.chkBeijing.Text = "北京";
            this.chkBeijing.UseVisualStyleBackColor = true;
            // 
            // plEastChina
            // 
            this.plEastChina.Controls.Add(this.chkJiangxi);
            this.plEastChina.Controls.Add(this.chkAnhui);
            this.plEastChina.Controls.Add(this.chkZhejiang);
            this.plEastChina.Controls.Add(this.chkJiangsu);
            this.plEastChina.Controls.Add(this.chkShanghai);
            this.plEastChina.Dock = System.Windows.Forms.DockStyle.Top;
            this.plEastChina.Location = new System.Drawing.Point(0, 76);
            this.plEastChina.Margin = new System.Windows.Forms.Padding(0);
            this.plEastChina.Name = "plEastChina";
            this.plEastChina.Size = new System.Drawing.Size(500, 38);
            this.plEastChina.TabIndex = 25;
            this.plEastChina.Tag = "chkEastChina";
            // 
            // chkJiangxi
            // 
            this.chkJiangxi.AutoSize = true;
            this.chkJiangxi.Location = new System.Drawing.Point(337, 12);
            this.chkJiangxi.Name = "chkJiangxi";
            this.chkJiangxi.Size = new System.Drawing.Size(48, 16);
            this.chkJiangxi.TabIndex = 4;
            this.chkJiangxi.Tag = "";
            this.chkJiangxi.Text = "江西";
            this.chkJiangxi.UseVisualStyleBackColor = true;
            // 
            // chkAnhui
            // 
            this.chkAnhui.AutoSize = true;
            this.chkAnhui.Location = new System.Drawing.Point(256, 12);
            this.chkAnhui.Name = "chkAnhui";
            this.chkAnhui.Size = new System.Drawing.Size(48, 16);
            this.chkAnhui.TabIndex = 3;
            this.chkAnhui.Tag = "";
            this.chkAnhui.Text = "安徽";
            this.chkAnhui.UseVisualStyleBackColor = true;
            // 
            // chkZhejiang
            // 
            this.chkZhejiang.AutoSize = true;
            this.chkZhejiang.Location = new System.Drawing.Point(175, 12);
            this.chkZhejiang.Name = "chkZhejiang";
            this.chkZhejiang.Size = new System.Drawing.Size(48, 16);
            this.chkZhejiang.TabIndex = 2;
            this.chkZhejiang.Tag = "";
            this.chkZhejiang.Text = "浙江";
            this.chkZhejiang.UseVisualStyleBackColor = true;
            // 
            // chkJiangsu
            // 
            this.chkJiangsu.AutoSize = true;
            this.chkJiangsu.Location = new System.Drawing.Point(94, 12);
            this.chkJiangsu.Name = "chkJiangsu";
            this.chkJiangsu.Size = new System.Drawing.Size(48, 16);
            this.chkJiangsu.TabIndex = 1;
            this.chkJiangsu.Tag = "";
            this.chkJiangsu.Text = "江苏";
            this.chkJiangsu.UseVisualStyleBackColor = true;
            // 
            // chkShanghai
            // 
            this.chkShanghai.AutoSize = true;
            this.chkShanghai.Location = new System.Drawing.Point(13, 12);
            this.chkShanghai.Name = "chkShanghai";
            this.chkShanghai.Size = new System.Drawing.Size(48, 16);
            this.chkShanghai.TabIndex = 0;
            this.chkShanghai.Tag = "";
            this.chkShanghai.Text = "上海";
            this.chkShanghai.UseVisualStyleBackColor = true;
            // 
            // plSouthWest
            // 
            this.plSouthWest.Controls.Add(this.chkXizang);
            this.plSouthWest.Controls.Add(this.chkYunnan);
            this.plSouthWest.Controls.Add(this.chkGuizhou);
            this.plSouthWest.Controls.Add(this.chkSichuan);
            this.plSouthWest.Controls.Add(this.chkChongqing);
            this.plSouthWest.Dock = System.Windows.Forms.DockStyle.Top;
            this.plSouthWest.Location = new System.Drawing.Point(0, 38);
            this.plSouthWest.Margin = new System.Windows.Forms.Padding(0);
            this.plSouthWest.Name = "plSouthWest";
            this.plSouthWest.Size = new System.Drawing.Size(500, 38);
            this.plSouthWest.TabIndex = 24;
            this.plSouthWest.Tag = "chkSouthWest";
            // 
            // chkXizang
            // 
            this.chkXizang.AutoSize = true;
            this.chkXizang.Location = new System.Drawing.Point(337, 12);
            this.chkXizang.Name = "chkXizang";
            this.chkXizang.Size = new System.Drawing.Size(48, 16);
            this.chkXizang.TabIndex = 4;
            this.chkXizang.Tag = "";
            this.chkXizang.Text = "西藏";
            this.chkXizang.UseVisualStyleBackColor = true;
            // 
            // chkYunnan
            // 
            this.chkYunnan.AutoSize = true;
            this.chkYunnan.Location = new System.Drawing.Point(256, 12);
            this.chkYunnan.Name = "chkYunnan";
            this.chkYunnan.Size = new System.Drawing.Size(48, 16);
            this.chkYunnan.TabIndex = 3;
            this.chkYunnan.Tag = "";
            this.chkYunnan.Text = "云南";
            this.chkYunnan.UseVisualStyleBackColor = true;
            // 
            // chkGuizhou
            // 
            this.chkGuizhou.AutoSize = true;
            this.chkGuizhou.Location = new System.Drawing.Point(175, 12);
            this.chkGuizhou.Name = "chkGuizhou";
            this.chkGuizhou.Size = new System.Drawing.Size(48, 16);
            this.chkGuizhou.TabIndex = 2;
            this.chkGuizhou.Tag = "";
            this.chkGuizhou.Text = "贵州";
            this.chkGuizhou.UseVisualStyleBackColor = true;
            // 
            // chkSichuan
            // 
            this.chkSichuan.AutoSize = true;
            this.chkSichuan.Location = new System.Drawing.Point(94, 12);
            this.chkSichuan.Name = "chkSichuan";
            this.chkSichuan.Size = new System.Drawing.Size(48, 16);
            this.chkSichuan.TabIndex = 1;
            this.chkSichuan.Tag = "";
            this.chkSichuan.Text = "四川";
            this.chkSichuan.UseVisualStyleBackColor = true;
            // 
            // chkChongqing
            // 
            this.chkChongqing.AutoSize = true;
            this.chkChongqing.Location = new System.Drawing.Point(13, 12);
            this.chkChongqing.Name = "chkChongqing";
            this.chkChongqing.Size = new System.Drawing.Size(48, 16);
            this.chkChongqing.TabIndex = 0;
            this.chkChongqing.Tag = "";
            this.chkChongqing.Text = "重庆";
            this.chkChongqing.UseVisualStyleBackColor = true;
            // 
            // plNorthWestList
            // 
            this.plNorthWestList.Controls.Add(this.chkXinjiang);
            this.plNorthWestList.Controls.Add(this.chkNingxia);
            this.plNorthWestList.Controls.Add(this.chkQinghai);
            this.plNorthWestList.Controls.Add(this.chkGansu);
            this.plNorthWestList.Controls.Add(this.chkShanxi);
            this.plNorthWestList.Dock = System.Windows.Forms.DockStyle.Top;
            this.plNorthWestList.Location = new System.Drawing.Point(0, 0);
            this.plNorthWestList.Margin = new System.Windows.Forms.Padding(0);
            this.plNorthWestList.Name = "plNorthWestList";
            this.plNorthWestList.Size = new System.Drawing.Size(500, 38);
            this.plNorthWestList.TabIndex = 23;
            this.plNorthWestList.Tag = "chkNorthWest";
            // 
            // chkXinjiang
            // 
            this.chkXinjiang.AutoSize = true;
            this.chkXinjiang.Location = new System.Drawing.Point(337, 12);
            this.chkXinjiang.Name = "chkXinjiang";
            this.chkXinjiang.Size = new System.Drawing.Size(48, 16);
            this.chkXinjiang.TabIndex = 4;
            this.chkXinjiang.Tag = "";
            this.chkXinjiang.Text = "新疆";
            this.chkXinjiang.UseVisualStyleBackColor = true;
            // 
            // chkNingxia
            // 
            this.chkNingxia.AutoSize = true;
            this.chkNingxia.Location = new System.Drawing.Point(256, 12);
            this.chkNingxia.Name = "chkNingxia";
            this.chkNingxia.Size = new System.Drawing.Size(48, 16);
            this.chkNingxia.TabIndex = 3;
            this.chkNingxia.Tag = "";
            this.chkNingxia.Text = "宁夏";
            this.chkNingxia.UseVisualStyleBackColor = true;
            // 
            // chkQinghai
            // 
            this.chkQinghai.AutoSize = true;
            this.chkQinghai.Location = new System.Drawing.Point(175, 12);
            this.chkQinghai.Name = "chkQinghai";
            this.chkQinghai.Size = new System.Drawing.Size(48, 16);
            this.chkQinghai.TabIndex = 2;
            this.chkQinghai.Tag = "";
            this.chkQinghai.Text = "青海";
            this.chkQinghai.UseVisualStyleBackColor = true;
            // 
            // chkGansu
            // 
            this.chkGansu.AutoSize = true;
            this.chkGansu.Location = new System.Drawing.Point(94, 12);
            this.chkGansu.Name = "chkGansu";
            this.chkGansu.Size = new System.Drawing.Size(48, 16);
            this.chkGansu.TabIndex = 1;
            this.chkGansu.Tag = "";
            this.chkGansu.Text = "甘肃";
            this.chkGansu.UseVisualStyleBackColor = true;
            // 
            // chkShanxi
            // 
            this.chkShanxi.AutoSize = true;
            this.chkShanxi.Location = new System.Drawing.Point(13, 12);
            this.chkShanxi.Name = "chkShanxi";
            this.chkShanxi.Size = new System.Drawing.Size(48, 16);
            this.chkShanxi.TabIndex = 0;
            this.chkShanxi.Tag = "";
            this.chkShanxi.Text = "陕西";
            this.chkShanxi.UseVisualStyleBackColor = true;
            // 
            // AreaSettingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.plProvince);
            this.Controls.Add(this.plRegional);
            this.Name = "AreaSettingControl";
            this.Size = new System.Drawing.Size(584, 304);
            this.plRegional.ResumeLayout(false);
            this.plRegional.PerformLayout();
            this.plProvince.ResumeLayout(false);
            this.plHkMacTai.ResumeLayout(false);
            this.plHkMacTai.PerformLayout();
            this.plNorthEast.ResumeLayout(false);
            this.plNorthEast.PerformLayout();
            this.plCentralChina.ResumeLayout(false);
            this.plCentralChina.PerformLayout();
            this.plSouthChina.ResumeLayout(false);
            this.plSouthChina.PerformLayout();
            this.plNorthChina.ResumeLayout(false);
            this.plNorthChina.PerformLayout();
            this.plEastChina.ResumeLayout(false);
            this.plEastChina.PerformLayout();
            this.plSouthWest.ResumeLayout(false);
            this.plSouthWest.PerformLayout();
            this.plNorthWestList.ResumeLayout(false);
            this.plNorthWestList.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel plRegional;
        private System.Windows.Forms.CheckBox chkNorthWest;
        private System.Windows.Forms.CheckBox chkSouthWest;
        private System.Windows.Forms.CheckBox chkEastChina;
        private System.Windows.Forms.CheckBox chkNorthChina;
        private System.Windows.Forms.CheckBox chkSouthChina;
        private System.Windows.Forms.CheckBox chkCentralChina;
        private System.Windows.Forms.CheckBox chkNorthEast;
        private System.Windows.Forms.CheckBox chkHkMacTai;
        private System.Windows.Forms.Panel plProvince;
        private System.Windows.Forms.Panel plNorthWestList;
        private System.Windows.Forms.CheckBox chkShanxi;
        private System.Windows.Forms.CheckBox chkXinjiang;
        private System.Windows.Forms.CheckBox chkNingxia;
        private System.Windows.Forms.CheckBox chkQinghai;
        private System.Windows.Forms.CheckBox chkGansu;
        private System.Windows.Forms.Panel plSouthWest;
        private System.Windows.Forms.CheckBox chkXizang;
        private System.Windows.Forms.CheckBox chkYunnan;
        private System.Windows.Forms.CheckBox chkGuizhou;
        private System.Windows.Forms.CheckBox chkSichuan;
        private System.Windows.Forms.CheckBox chkChongqing;
        private System.Windows.Forms.Panel plNorthChina;
        private System.Windows.Forms.CheckBox chkNeimenggu;
        private System.Windows.Forms.CheckBox chkShanxi2;
        private System.Windows.Forms.CheckBox chkHeibei;
        private System.Windows.Forms.CheckBox chkTianjin;
        private System.Windows.Forms.CheckBox chkBeijing;
        private System.Windows.Forms.Panel plEastChina;
        private System.Windows.Forms.CheckBox chkJiangxi;
        private System.Windows.Forms.CheckBox chkAnhui;
        private System.Windows.Forms.CheckBox chkZhejiang;
        private System.Windows.Forms.CheckBox chkJiangsu;
        private System.Windows.Forms.CheckBox chkShanghai;
        private System.Windows.Forms.CheckBox chkShandong;
        private System.Windows.Forms.Panel plCentralChina;
        private System.Windows.Forms.CheckBox chkHunan;
        private System.Windows.Forms.CheckBox chkHubei;
        private System.Windows.Forms.CheckBox chkHenan;
        private System.Windows.Forms.Panel plSouthChina;
        private System.Windows.Forms.CheckBox chkHainan;
        private System.Windows.Forms.CheckBox chkGuangxi;
        private System.Windows.Forms.CheckBox chkGuangdong;
        private System.Windows.Forms.CheckBox chkFujian;
        private System.Windows.Forms.Panel plHkMacTai;
        private System.Windows.Forms.CheckBox chkAomen;
        private System.Windows.Forms.CheckBox chkXianggang;
        private System.Windows.Forms.CheckBox chkTaiwan;
        private System.Windows.Forms.Panel plNorthEast;
        private System.Windows.Forms.CheckBox chkHeilongjiang;
        private System.Windows.Forms.CheckBox chkJilin;
        private System.Windows.Forms.CheckBox chkLiaoning;
    }
}
