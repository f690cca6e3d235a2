/*
 * Links a Taobao property editing view to its service and to the shared ToolServer product and
 * config data for the chosen system sort. Choosing a sort loads that sort's Taobao property page
 * into the view and raises ChangeSysSort. Showing a sort puts a display name and id into the view,
 * then raises SelectShopSortCompleted with two flags, the second found by matching the sort's path
 * against comma-separated config entries. Property lookups, brand and shop-type queries go
 * straight to the service, while loading, reading and checking property values go straight to the
 * view.
 */
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using Renrafen.CommonUtil;


namespace Renrafen.Tool.ComModule.Item.Presenter
{
    public class PropertyTaobaoPresenter : CommonBasePresenter, IPropertyTaobaoPresenter
    {
        private IPropertyTaobaoView _propertyTaobaoView = null;
        private IPropertyTaobaoService _propertyTaobaoService = null;

        public PropertyTaobaoPresenter(IPropertyTaobaoView propertyTaobaoView,
            IPropertyTaobaoService propertyTaobaoService)
        {
            this._propertyTaobaoView = propertyTaobaoView;
            // The view gets a back-reference to this presenter before any other call, so it can
            // call the presenter as soon as construction ends.
            this._propertyTaobaoView.PropertyTaobaoPresenter = this;
            this._propertyTaobaoService = propertyTaobaoService;
            RegisterService(this._propertyTaobaoService);
        }
        #region IPropertyTaobaoPresenter 成员

        public UserControl PropertyTaobaoView
        {
            get
            {
                // Returns null when the view object is not a UserControl, because "as" does not
                // throw.
                return this._propertyTaobaoView as UserControl;
            }
        }

        public void SetShopId(int shopId)
        {
            this._propertyTaobaoView.ShopId = shopId;
        }

        public void OnChangeSysSort(int sortId)
        {
            string sortPropertyUrl = string.Empty;
            // Any non-positive id, including zero, loads a blank page instead of looking up a URL.
            if (sortId <= 0)
            {
                sortPropertyUrl = "about:blank";
            }
            else
            {
                sortPropertyUrl = ToolServer.ProductData.GetSortPropertyUrl(sortId, PropertyTypeEnum.淘宝属性);
            }
            this._propertyTaobaoView.Request(sortPropertyUrl);
            // Subscribers are told of the change after the view has started loading, including
            // when the blank page was used.
            if (this.ChangeSysSort != null)
            {
                this.ChangeSysSort(sortId);
            }
        }

        public event ChangeSysSortEventHandler ChangeSysSort;

        public event SelectShopSortCompletedEventHandle SelectShopSortCompleted;

        public void OnSelectSort()
        {
            // The chosen id goes straight to OnShowSysSort; a non-positive result leaves the view
            // unchanged and still raises the completion event with both flags false.
            int newSortId = ToolServer.ProductData.SelectPrdSort(1);
            this.OnShowSysSort(newSortId);
        }

        public void OnShowSysSort(int sortId)
        {
            bool isSHopFoodSecurity = false;
            bool isShoeCloth = false;
            if (sortId > 0)
            {
                Sys_sysSort currSort = ToolServer.ProductData.GetSortById(sortId);
                // When the id finds no sort, subscribers get both flags false and the view keeps
                // its current sort.
                if (currSort == null)
                {
                    if (this.SelectShopSortCompleted != null)
                    {
                        this.SelectShopSortCompleted(isSHopFoodSecurity, isShoeCloth);
                    }
                    return;
                }
                // 检测，编辑属性时“食品安全”和“服装鞋靴”
                IEditFoodSecurityService service = ObjectGetter.GetService<IEditFoodSecurityService>();
                isSHopFoodSecurity = service.GetIsSHoeFoodSecurityBySortId(sortId);

                IItemTaobaoService itemTaobaoService = ObjectGetter.GetService<IItemTaobaoService>();
                Sys_sysSort sort = ToolServer.ProductData.GetSortById(sortId);
                // The seven config values are joined with no separator before the split on commas,
                // so each part has to end or begin at a comma boundary to form whole entries.
                string _3c = ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort1", "")
                    + ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort2", "")
                    + ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort3", "")
                    + ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort4", "")
                    + ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort5", "")
                    + ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort6", "")
                    + ToolServer.ConfigData.GetSysConfig("AppConfig", "Taobao", "3cSort7", "");
                string configvalue = _3c;
                string[] values = configvalue.Split(',');
                if (values != null && values.Length > 0)
                {
                    // Matching uses ">>" between path and name, while the name shown in the view
                    // below uses a single ">".
                    string sortname = (string.IsNullOrEmpty(sort.Path)
                        ? sort.Name
                        : sort.Path + ">>" + sort.Name);
                    foreach (string value in values)
                    {
                        // For example, the entry "A>>B|x!" becomes "A>>B|x", and its first part
                        // "A>>B" matches a sort with path "A" and name "B", which sets the flag
                        // and stops the loop.
                        string removecontext = value.TrimEnd('!');
                        string[] values2 = removecontext.Split('|');
                        if (values2 != null && values2.Length > 0 && values2[0].Equals(sortname))
                        {
                            isShoeCloth = true;
                            break;
                        }
                    }
                }
                Bean newSort = new Bean();
                if (string.IsNullOrEmpty(currSort.Path))
                {
                    newSort.Name = currSort.Name;
                }
                else
                {
                    newSort.Name = currSort.Path + ">" + currSort.Name;
                }
                // The id is sent to the view as a string.
                newSort.Value = currSort.Id + "";
                this._propertyTaobaoView.ShowNewSysSysSort(newSort);
            }
            // The event is raised on every path except the early return, with both flags false
            // when sortId is not positive.
            if (this.SelectShopSortCompleted != null)
            {
                this.SelectShopSortCompleted(isSHopFoodSecurity, isShoeCloth);
            }
        }

        public string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue, bool isTmall)
        {
            // This and the methods below add no logic of their own; results and failures come
            // directly from the service or the view.
            return this._propertyTaobaoService.GetChildProperty(sortId, parentPropertyId, parentPropertyValue, isTmall);
        }

        public string GetDefaultValue(int sortId, string propertyId, string value)
        {
            return this._propertyTaobaoService.GetDefaultValue(sortId, propertyId, value);
        }

        public PropertyTaobaoViewEntity GetPropertyViewEntity()
        {
            return this._propertyTaobaoView.GetPropertyViewEntity();
        }

        public void LoadProperty(PropertyTaobaoViewEntity viewEntity)
        {
            this._propertyTaobaoView.LoadProperty(viewEntity);
        }

        public void Check()
        {
            this._propertyTaobaoView.Check();
        }



        public bool GetTaobaoShopType(int shopId)
        {
            return this._propertyTaobaoService.GetTaobaoShopType(shopId);
        }

        public string GetPropertyName(int id)
        {
            return this._propertyTaobaoService.GetPropertyName(id);
        }

        public IList<Cp_Brand> GetbrandByShopId(int shopId)
        {
            return this._propertyTaobaoService.GetbrandByShopId(shopId);
        }
        #endregion
    }
}
