/*
 * Hosts an HTML page for editing a category's basic properties and connects it to a presenter.
 * Setting ObjectForScripting to this control lets page script call FindChildProperty and
 * FindDefaultValue back into C#, which is why the class is COM-visible. LoadProperty stores an
 * entity and calls Request, which opens about:blank first and keeps the real .html URL pending.
 * DocumentCompleted then opens that URL, pushes the stored PropertyList into the page as JSON,
 * and, for shops the presenter reports as Tmall, rebuilds the brand select from the shop's brands.
 * GetPropertyViewEntity reads the page back into a new entity, and combo selection changes go to
 * the presenter.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Item.View
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class PropertyTaobaoView : DevExpress.XtraEditors.XtraUserControl, IView.IPropertyTaobaoView, IViewBase
    {
        /// <summary>
        /// 如果当前店铺是天猫店铺，会提供一个品牌匹配功能
        /// </summary>
        private bool _isTmall = false;
        /// <summary>
        /// Its SysSortId is used by the page callbacks, and its PropertyList is pushed into the
        /// page after load. LoadProperty replaces it, and a combo selection change replaces it with
        /// an entity whose PropertyList is null.
        /// </summary>
        private PropertyTaobaoViewEntity _propertyTaobaoViewEntity = null;
        /// <summary>
        /// The .html URL that Request defers until the about:blank hop completes; empty means
        /// nothing is pending.
        /// </summary>
        string _tmpNavUrl = string.Empty;
        /// <summary>
        /// The last non-null completion args, replayed when the handler is called with a null
        /// argument.
        /// </summary>
        private WebBrowserDocumentCompletedEventArgs _e = null;
        private int _pShopId = 0;
        /// <summary>
        /// Recomputed from the presenter on every document completion and passed to
        /// GetChildProperty, so it reflects the last completed load.
        /// </summary>
        public bool isTmall
        {
            get
            {
                return _isTmall;
            }
            set
            {
                _isTmall = value;
            }
        }
        public int ShopId
        {
            get
            {
                return _pShopId;
            }
            set
            {
                _pShopId = value;
            }
        }
        public string WBUrl
        {
            get
            {
                // Gives "" rather than null when the browser has no URL.
                string url = wbProperty.Url == null ? string.Empty : wbProperty.Url.ToString();
                if (string.IsNullOrEmpty(url))
                {
                    return "";
                }
                return url;
            }
        }
        public PropertyTaobaoView()
        {
            InitializeComponent();
            // 给WebBrowser添加JS支持
            wbProperty.ObjectForScripting = this;
            // Keeps script error dialogs from appearing over the control.
            wbProperty.ScriptErrorsSuppressed = true;
            wbProperty.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(wbProperty_DocumentCompleted);
            wbProperty.Navigating += new WebBrowserNavigatingEventHandler(wbProperty_Navigating);
            this.Disposed += this.PropertyTaobaoUCL_Disposed;
            btnSelectSort.Click +=new EventHandler(btnSelectSort_Click);
        }

        private void btnSelectSort_Click(object sender, EventArgs e)
        {
            PropertyTaobaoPresenter.OnSelectSort();
        }

        /// <summary>
        /// Disposes the browser only when it is not already disposed or disposing, then drops the
        /// reference.
        /// </summary>
        void PropertyTaobaoUCL_Disposed(object sender, EventArgs e)
        {
           if (wbProperty != null && !wbProperty.IsDisposed&&!wbProperty.Disposing)
            {
                wbProperty.Dispose();
            }
            wbProperty = null; 
        }

        void wbProperty_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // The about:blank hop made by Request and "javascript:;" links do not show the loading
            // label; real page loads do.
            if (e.Url != null && e.Url.ToString() != "about:blank" && e.Url.ToString() != "javascript:;")
            {
                lblLoading.Visible = true;
            }             
        }

        void wbProperty_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // A null argument only occurs on a direct call; it then replays the last stored args,
            // and with none stored it does nothing.
            if (e == null && _e == null)
            {
                return;
            }
            else
            {
                if (e != null)
                    _e = e;
                else
                    e = _e;
            }
            if (e.Url == null || e.Url.ToString().IndexOf("blank.html") >= 0)
            {
                lblLoading.Visible = false;
            }
            else if (e.Url.OriginalString == "about:blank" && !string.IsNullOrEmpty(_tmpNavUrl))
            {
                string url = _tmpNavUrl;
                _tmpNavUrl = string.Empty;
                this.wbProperty.Navigate(url);
            }
            else
            {
                // Saved values are injected only when the entity has at least one property and the
                // loaded page ends in .html. After a combo change PropertyList is null, so the
                // page keeps its own defaults.
                if (_propertyTaobaoViewEntity != null && _propertyTaobaoViewEntity.PropertyList != null && _propertyTaobaoViewEntity.PropertyList.Count > 0)
                {
                    if (e.Url != null && e.Url.ToString().EndsWith(".html"))
                    {
                        // 初始化基本属性
                        JsonSerializer serializer = new JsonSerializer();
                        StringBuilder propertySb = new StringBuilder();
                        TextWriter tw = new StringWriter(propertySb);
                        serializer.Serialize(tw, _propertyTaobaoViewEntity.PropertyList);
                        InvokeScript("intialBasicProperty", new object[] { propertySb.ToString() });
                    }
                }
                // Reached for every other completion, including about:blank with nothing pending.
                this.lblLoading.Visible = false;//通知属性加载时，消息提示隐藏
                isTmall = PropertyTaobaoPresenter.GetTaobaoShopType(ShopId);
                if (isTmall)
                {
                    HtmlElementCollection selects = null;
                    if (wbProperty.Document != null)
                    {
                        selects = wbProperty.Document.GetElementsByTagName("select");
                        if (selects != null)
                        {
                            // Finds the first select whose property name contains "品牌". The
                            // numeric id is the part of the element id after its first underscore;
                            // for example "p_123" gives 123. Only that one select is rebuilt, then
                            // the loop stops.
                            foreach (HtmlElement s in selects)
                            {
                                string pid = s.Id.Split('_')[1];
                                string pName = PropertyTaobaoPresenter.GetPropertyName(DataConvert.ToInt(pid));
                                if (pName.Contains("品牌"))
                                {
                                    // selectedIndex is read as an attribute; a negative value
                                    // leaves op null and takes the branch with no current choice.
                                    int selectIndex = DataConvert.ToInt(s.GetAttribute("selectedIndex"));
                                    HtmlElement op = null;
                                    if (selectIndex >= 0)
                                    {
                                        op = s.GetElementsByTagName("option")[selectIndex];
                                    }
                                    IList<Cp_Brand> brandList = PropertyTaobaoPresenter.GetbrandByShopId(ShopId);
                                    string str = string.Empty;
                                    string html = string.Empty;
                                    if (op != null)
                                    {
                                        // Each brand becomes an option with value "Pid:Vid", and
                                        // the one matching the current option's value is marked
                                        // selected, so the user's choice survives the rebuild.
                                        foreach (Cp_Brand b in brandList)
                                        {
                                            Cp_Brand cb = b;
                                            if (op.GetAttribute("value") != cb.Pid + ":" + cb.Vid)
                                            {
                                                str = str + "<OPTION class=hasChildProperty value=" + cb.Pid + ":" + cb.Vid + ">" + cb.Vname + "</OPTION>";
                                            }
                                            else
                                            {
                                                str = str + "<OPTION class=hasChildProperty value=" + cb.Pid + ":" + cb.Vid + " selected>" + cb.Vname + "</OPTION>";
                                            }
                                        }
                                        // Picks which fixed option is selected. An empty current
                                        // value selects the 请选择 placeholder, and "20000:-1"
                                        // selects the 其他 option. Any other value relies on the
                                        // matching brand option in str, and if none matches,
                                        // nothing is marked selected.
                                        if (string.IsNullOrEmpty(op.GetAttribute("value")))
                                        {
                                            // Keeps the select's original opening tag, up to its
                                            // first '>', and then appends the placeholder, the
                                            // brand options, the 其他 option and a closing tag.
                                            html = s.OuterHtml.Substring(0, s.OuterHtml.IndexOf('>') + 1) + "<OPTION style=\"COLOR: #999\" selected value=\"\">请选择</OPTION>" + str + "<OPTION class=hasChildProperty value=20000:-1>其他</OPTION></SELECT>";
                                        }
                                        else if (op.GetAttribute("value") == "20000:-1")
                                        {
                                            html = s.OuterHtml.Substring(0, s.OuterHtml.IndexOf('>') + 1) + "<OPTION style=\"COLOR: #999\" value=\"\">请选择</OPTION>" + str + "<OPTION class=hasChildProperty value=20000:-1 selected>其他</OPTION></SELECT>";
                                        }
                                        else
                                        {
                                            html = s.OuterHtml.Substring(0, s.OuterHtml.IndexOf('>') + 1) + "<OPTION style=\"COLOR: #999\" value=\"\">请选择</OPTION>" + str + "<OPTION class=hasChildProperty value=20000:-1>其他</OPTION></SELECT>";
                                        }

                                    }
                                    else
                                    {
                                        // No current option, so every brand is added unselected
                                        // and the placeholder carries no selected mark.
                                        foreach (Cp_Brand b in brandList)
                                        {
                                            Cp_Brand cb = b;
                                            str = str + "<OPTION class=hasChildProperty value=" + cb.Pid + ":" + cb.Vid + " >" + cb.Vname + "</OPTION>";
                                        }
                                        html = s.OuterHtml.Substring(0, s.OuterHtml.IndexOf('>') + 1) + "<OPTION style=\"COLOR: #999\" value=\"\">请选择</OPTION>" + str + "<OPTION class=hasChildProperty value=20000:-1>其他</OPTION></SELECT>";
                                    }
                                    // Assigning OuterHtml replaces the whole element, so the
                                    // page's original options for this select are discarded.
                                    s.OuterHtml = html;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 在页面上根据父属性和父属性值查找子属性
        /// </summary>
        /// <param name="parentPropertyId"></param>
        /// <param name="parentPropertyValue"></param>
        /// <returns>子属性的JSON字符串</returns>
        public string FindChildProperty(int parentPropertyId, string parentPropertyValue)
        {
            // Called from page script. With no entity loaded it returns an empty string instead of
            // asking the presenter.
            if (_propertyTaobaoViewEntity == null) return string.Empty;
            return PropertyTaobaoPresenter.GetChildProperty(_propertyTaobaoViewEntity.SysSortId, parentPropertyId, parentPropertyValue, isTmall);
        }
        /// <summary>
        /// 查找默认的属性值，例如：找颜色为[默认]的尺寸
        /// </summary>
        /// <param name="propertyId"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string FindDefaultValue(string propertyId, string value)
        {
            //propertyId:关键属性ID;
            //sysSortId:系统类目ID;
            //value:需要进行查询的基本值，颜色默认值
            if (_propertyTaobaoViewEntity == null) return string.Empty;
            // Also called from page script; it uses the current entity's SysSortId.
            return PropertyTaobaoPresenter.GetDefaultValue(_propertyTaobaoViewEntity.SysSortId, propertyId, value);
        }
        void cobSort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new entity carries only the sort id, so it replaces the loaded property values
            // before the presenter is told.
            int sysSortId = DataConvert.ToInt(cobSort.SelectedValue); 
            _propertyTaobaoViewEntity = new PropertyTaobaoViewEntity();
            _propertyTaobaoViewEntity.SysSortId = sysSortId;
            PropertyTaobaoPresenter.OnChangeSysSort(sysSortId);
        }
        /// <summary>
        /// 调用Javascript的方法，并返回其结果
        /// 如果出现异常，返回results，不会把异常传递出去
        /// </summary>
        /// <param name="scriptName">脚本名称</param>
        private string InvokeScript(string scriptName)
        {
            // Returns "" when the call throws, including when Document is null, and also when the
            // script returns null. Any other result is returned through ToString.
            string results = string.Empty;
            object result = null;
            try
            {
                result = wbProperty.Document.InvokeScript(scriptName);
            }
            catch
            {
            }
            if (null != result)
            {
                results = result.ToString();
            }
            return results;
        }
        /// <summary>
        /// 如果出现异常，返回results，不会把异常传递出去
        /// </summary>
        /// <param name="scriptName"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private string InvokeScript(string scriptName, object[] args)
        {
            // Same error and null handling as the overload without arguments; the args are passed
            // through to the page function.
            string results = string.Empty;
            object result = null;
            try
            {
                result = wbProperty.Document.InvokeScript(scriptName, args);
            }
            catch//页面元素不控制则异常不显示出来 
            {
            }
            if (null != result)
            {
                results = result.ToString();
            }
            return results;
        }

        #region Impletement IView
        private IPropertyTaobaoPresenter _propertyTaobaoPresenter = null;
        public IPropertyTaobaoPresenter PropertyTaobaoPresenter
        {
            get { return _propertyTaobaoPresenter; }
            set { _propertyTaobaoPresenter = value; }
        }
        public void Request(string url)
        {
            // Always navigates to about:blank first. Only a non-empty URL ending in .html is kept
            // in _tmpNavUrl and opened later by DocumentCompleted. For example "a/12.html" loads
            // blank and then 12.html, while "a/12.aspx" loads only the blank page.
            string defaultUrl = "about:blank";
            if (string.IsNullOrEmpty(url))
                url = defaultUrl;
            _tmpNavUrl = string.Empty;
            if (url != defaultUrl && url.EndsWith(".html"))
            {
                lblLoading.Visible = true;
                _tmpNavUrl = url;
            }
            this.wbProperty.Navigate(defaultUrl);
        }
        /// <summary>
        /// 当点击系统分类（sysSort）改变时触发
        /// </summary>
        /// <param name="bean">系统分类</param>
        public void ShowNewSysSysSort(Bean bean)
        {
            // Stops when bean is null or its value already equals the selected value, compared as
            // strings.
            if (bean == null || DataConvert.ToString(this.cobSort.SelectedValue).Equals(bean.Value))
                return;
            // Unhooked so rebinding and index resets do not call OnChangeSysSort. It is rehooked
            // on every later path, so repeated calls never leave it subscribed more than once.
            this.cobSort.SelectedIndexChanged -= this.cobSort_SelectedIndexChanged;
            IList<Bean> beanList = null;
            if (this.cobSort.DataSource is IList<Bean>)
            {
                beanList = this.cobSort.DataSource as IList<Bean>;
                foreach (Bean item in beanList)
                {
                    // If the category is already listed, it is reselected. Resetting the index to
                    // -1 first ensures that setting SelectedValue raises one change while the
                    // handler is attached.
                    if (item.Value.Equals(bean.Value))
                    {
                        // 更改系统分类选中状态
                        this.cobSort.SelectedIndex = -1;
                        this.cobSort.SelectedIndexChanged += this.cobSort_SelectedIndexChanged;
                        this.cobSort.SelectedValue = bean.Value;
                        return;
                    }
                }
                // An unlisted category goes to the top of the existing bound list.
                beanList.Insert(0, bean);
            }
            else
            {
                // With no bindable list, the combo is bound to a new list holding only this
                // category.
                beanList = new List<Bean>();
                beanList.Add(bean);
            }
            // Clearing the source first makes the combo rebind to the same list instance, so the
            // inserted item appears.
            this.cobSort.DataSource = null;
            this.cobSort.DataSource = beanList;
            this.cobSort.DisplayMember = "Name";
            this.cobSort.ValueMember = "Value";
            // 更改系统分类选中状态
            this.cobSort.SelectedIndex = -1;
            this.cobSort.SelectedIndexChanged += this.cobSort_SelectedIndexChanged;
            this.cobSort.SelectedValue = bean.Value;
        }
        /// <summary>
        /// 获取类目属性，提交前,可以修改调用该方法
        /// 当保存草稿箱类目属性的时候，调用该方法
        /// </summary>
        /// <returns></returns>
        public PropertyTaobaoViewEntity GetPropertyViewEntity()
        {
            // Returns a new entity, never the stored one. SysSortId is copied, and PropertyList is
            // deserialized from the page's getBasicProperty JSON. It stays null when there is no
            // document or the script returns nothing.
            PropertyTaobaoViewEntity view = new PropertyTaobaoViewEntity();
            if (_propertyTaobaoViewEntity != null)
            {
                view.SysSortId = _propertyTaobaoViewEntity.SysSortId;
            }
            string basicProperty = string.Empty;
            if (wbProperty.Document != null)
            {
                basicProperty = InvokeScript("getBasicProperty");
            }
            if (!string.IsNullOrEmpty(basicProperty))
            {
                JsonSerializer serializer = new JsonSerializer();
                using (StringReader reader = new StringReader(basicProperty))
                {
                    view.PropertyList = serializer.Deserialize<List<PropertyItem>>(new JsonTextReader(reader));
                }
            }
            return view;
        }
        /// <summary>
        /// 加载类目属性
        /// </summary>
        /// <param name="propertyTaobaoViewEntity">类目属性实体</param>
        public void LoadProperty(PropertyTaobaoViewEntity propertyTaobaoViewEntity)
        {
            if (propertyTaobaoViewEntity == null)
                return;
            // The entity is stored after this call. If the presenter changes the combo selection
            // here and fires the selection handler, the handler's fresh entity is then overwritten
            // by the loaded one.
            PropertyTaobaoPresenter.OnShowSysSort(propertyTaobaoViewEntity.SysSortId);
            _propertyTaobaoViewEntity = propertyTaobaoViewEntity;
            string url = string.Empty;

            // A SysSortId of 0 or less has no property page, so the browser just goes blank.
            if (propertyTaobaoViewEntity.SysSortId > 0)
            {
                url = ToolBox.Tool.ToolServer.ProductData.GetSortPropertyUrl(propertyTaobaoViewEntity.SysSortId, Renrafen.ToolBox.Tool.PropertyTypeEnum.Basic);
            }
            else
            {
                url = "about:blank";
            }
            Request(url);
        }
        public void Check()
        {
            // The script's result is discarded; any effect happens inside the page.
            InvokeScript("checkBasicProperty");
        }
        #endregion

        /// <summary>
        /// 下拉框的背景色改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cobSort_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Owner drawing is required because the designer sets DrawMode to OwnerDrawFixed; an
            // index of -1 arrives when nothing is drawable.
            if (cobSort.Items.Count<=0||e.Index<0)
            {
                return;
            }
            e.DrawBackground();
            e.Graphics.DrawString(cobSort.Items[e.Index].ToString(), e.Font, Brushes.Black, e.Bounds);
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                // While an item is highlighted, its full text is shown in a tooltip past the
                // item's bottom-right corner, since the 178-pixel-wide combo can cut long names.
                fullNameToolTip.Show(cobSort.Items[e.Index].ToString(), this, e.Bounds.X + e.Bounds.Width, e.Bounds.Y + e.Bounds.Height);
            }
            else
            {
                fullNameToolTip.Hide(this);
            }
            e.DrawFocusRectangle();
        }
        void cobSort_DropDownClosed(object sender, EventArgs e)
        {
            // Without this, the tooltip of the last highlighted item would stay visible after the
            // list closes.
            fullNameToolTip.Hide(this);
        }
    }
}
