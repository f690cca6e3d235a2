/*
 * Presents the Ixvonex property tab. The constructor links the view back to this presenter and
 * registers the property service, and most members pass calls straight to the view or the service.
 * Category choice runs from OnSelectSort into OnShowSysSort, which turns the chosen category into
 * a path label for the view. OnChangeSysSort raises ChangeSysSort for any subscriber. Before the
 * property list is saved, GetPropertyList uploads each property picture that is an existing local
 * file and replaces its path with the returned URL.
 */
using System.Collections.Generic;

using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;

using Renrafen.CommonUtil;
using Renrafen.DataDal.Hql;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool.ToolFrame;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Tool;

using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.DbEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.Tool.ComModule.Item.IView;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.Tool.ComModule.Commom;



namespace Renrafen.Tool.ComModule.Item.Presenter
{
    /// <summary>
    /// Presenter for the Ixvonex property tab. It hands calls to the view and service, and uploads
    /// local property pictures before the property list is saved.
    /// </summary>
    public class PropertyIxvonexPresenter : CommonBasePresenter, IPropertyIxvonexPresenter
    {
        /// <summary>
        /// Set by the constructor; every view call below goes through this field.
        /// </summary>
        private IPropertyIxvonexView _propertyIxvonexView = null;
        private IPropertyIxvonexService _propertyIxvonexService = null;


        public IPropertyIxvonexView PropertyIxvonexViewPage
        {
            get
            {
                if (_propertyIxvonexView == null)
                {
                    // The constructor already sets the field, so this lookup runs only if the
                    // field is later set to null.
                    _propertyIxvonexView = ObjectGetter.GetView<IPropertyIxvonexView>();
                }
                return _propertyIxvonexView;
            }
            set
            {
                _propertyIxvonexView = value;
            }
        }

        public PropertyIxvonexPresenter(IPropertyIxvonexView propertyIxvonexView, IPropertyIxvonexService properIxvonexService)
        {
            _propertyIxvonexView = propertyIxvonexView;
            _propertyIxvonexView.PropertyIxvonexPresenter = this;
            _propertyIxvonexService = properIxvonexService;
            RegisterService(_propertyIxvonexService);
        }

        public UserControl PropertyIxvonexView
        {
            get
            {
                // The same view object as a UserControl; the cast gives null if the view is not
                // one.
                return _propertyIxvonexView as UserControl;
            }
        }

        #region PropertyIxvonexPresenter Members

        public void OnChangeSysSort(int sortId)
        {
            string businessUrl = string.Empty;
            if (sortId > 0)
            {
                businessUrl = ProductData.GetSortPropertyUrl(sortId, PropertyTypeEnum.Keyprops);
            }
            else
            {
                businessUrl = "about:blank";
            }

            // The event is raised only when it has a subscriber, so a null delegate is never
            // invoked.
            if (ChangeSysSort != null)
            {
                ChangeSysSort(sortId);
            }
        }

        public event ChangeSysSortEventHandler ChangeSysSort;

        public event SelectShopSortCompletedEventHandle SelectShopSortCompleted;


        public void OnSelectSort()
        {
            int sortId = ProductData.SelectPrdSort(7);
            // The category chosen in the selector goes to OnShowSysSort; a result of zero or less
            // shows nothing.
            OnShowSysSort(sortId);
        }

        public void OnShowSysSort(int sortId)
        {
            // Ids of zero or less, and ids with no matching category, leave the view unchanged.
            if (sortId > 0)
            {
                Sys_sysSort sort = ProductData.GetSortById(sortId);
                if (sort == null)
                {
                    return;
                }
                Bean sortBean = new Bean();
                // The label is the category's path plus its own name: path "Home>Kitchen" and name
                // "Cups" give "Home>Kitchen>Cups". With no path, the label is the name alone.
                if (!string.IsNullOrEmpty(sort.Path))
                {
                    sortBean.Name = sort.Path + ">" + sort.Name;
                }
                else
                {
                    sortBean.Name = sort.Name;
                }

                // The Bean's value carries the category id as text.
                sortBean.Value = sort.Id.ToString();
                _propertyIxvonexView.ShowNewSysSysSort(sortBean);
            }
        }
        /// <summary>
        /// 获取子属性
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="parentPropertyId"></param>
        /// <param name="parentPropertyValue"></param>
        /// <returns></returns>
        public string  GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue)
        {
            // Forwards to the service and returns the service's string for the children of the
            // given parent property.
            return _propertyIxvonexService.GetChildProperty( sortId, parentPropertyId, parentPropertyValue);
        }

        public string GetDefaultValue(int sortId, string propertyId, string value)
        {
            return _propertyIxvonexService.GetDefaultValue(sortId, propertyId, value);
        }

        #endregion

        public PropertyIxvonexViewEntity GetPropertyViewEntity()
        {
            return null;
        }


        /// <summary>
        /// 获取已经选择的属性以及属性值
        /// </summary>
        /// <returns></returns>
        public Dictionary<string,List<string>> GetSelectedProSpefic()
        {
            return _propertyIxvonexView.GetSelectedProSpefic();
        }
        /// <summary>
        /// 加载属性
        /// </summary>
        /// <param name="PropertyList"></param>
        public void LoadProperty(IList<Sp_property> PropertyList)
        {
            _propertyIxvonexView.LoadProperty(PropertyList);
        }
        /// <summary>
        /// 加载商品信息
        /// </summary>
        /// <param name="ixvonexItem"></param>
        public void LoadAliItem(Sp_ixvonexItem ixvonexItem)
        {
            _propertyIxvonexView.LoadAliItem(ixvonexItem);
        }
        /// <summary>
        /// 检查数据的完整性
        /// </summary>
        /// <returns></returns>
        public bool Check()
        {
            return _propertyIxvonexView.Check();
        }

        /// <summary>
        /// Loads the item fields first, then the property grid and the sell property parsing, from
        /// the same entity.
        /// </summary>
        public void InitIxvonexInfo(BaseInfoIxvonexViewEntity viewEntity)
        {
            //加载商品信息
            _propertyIxvonexView.InitIxvonexInfo(viewEntity);
            //加载属性和规格参数
            InitProertyAndSellPropertyInfo(viewEntity);
        }

        public void InitProertyAndSellPropertyInfo(BaseInfoIxvonexViewEntity viewEntity)
        {
            
           
            //加载属性值
            _propertyIxvonexView.InitDgvProperty(viewEntity.SysSortId);

            // Collects the property keys of the first SKU entry.
            List<string> list = new List<string>();
            //开始加载销售属性
            if (!string.IsNullOrEmpty(viewEntity.sp_IxvonexItem.Skuarray))
            {
                
                // The SKU text is split with string replacements, using θ as the split marker, so
                // a θ already in the text would split it too. Only the first entry is read.
                string str = viewEntity.sp_IxvonexItem.Skuarray.Replace("},{", "θ");
                string[] skus = str.Split('θ');

                string[] spes = null;

                if (skus.Length > 0)
                {
                    // For input such as [{"a":{"k1":"v1","k2":"v2"}},{...}], the first entry is
                    // [{"a":{"k1":"v1","k2":"v2"}, its inner part becomes "k1":"v1","k2":"v2"},
                    // and the loop below yields k1 and k2.
                    spes = skus[0].Replace("},", "θ").Split('θ');
                    string[] skuParts = spes[0].Replace("\":{", "θ").Split('θ');
                    // If the first entry has no ":{, there is no second part, sku stays null and
                    // no keys are added.
                    string sku = skuParts.Length > 1 ? skuParts[1] : null;

                    string[] skuArray = sku == null ? new string[0] : sku.Replace("\",\"", "θ").Split('θ');

                    foreach (var skuResult in skuArray)
                    {
                        // Each name/value pair keeps only the text before ":" and has its quotes
                        // removed.
                        list.Add(skuResult.Replace("\":\"", "θ").Split('θ')[0].Replace("\"", ""));
                    }
                }

               
            }
        }
        public void ChangeLabelText(string labelText)
        {
            _propertyIxvonexView.ChangeLabelText(labelText);
        }

        public BaseInfoIxvonexViewEntity GetBaseInfoIxvonexViewEntity()
        {
            return _propertyIxvonexView.GetBaseInfoIxvonexViewEntity();
        }

        public Sp_ixvonexItem GetSpIxvonexItem()
        {
            return _propertyIxvonexView.GetSpIxvonexItem();
        }

        public string getSortId()
        {
            return _propertyIxvonexView.getSortId();
        }

        public IList<Sp_property> GetPropertyList(int itemId)
        {
            IList<Sp_property> propertyList = _propertyIxvonexView.GetPropertyList();
            IList<Sp_property> result = new List<Sp_property>();
            // A null or empty list from the view gives an empty result, never null.
            if (propertyList != null && propertyList.Count > 0)
            {
                
                foreach (Sp_property p in propertyList)
                {
                    // A property is kept unchanged when it has no picture or when its PicUrl is
                    // not an existing local file, for example a path that is already a remote URL.
                    if(string.IsNullOrEmpty(p.PicUrl))
                    {
                        result.Add(p);
                        continue;
                    }
                    string imgFile = p.PicUrl;

                    if (!File.Exists(imgFile))
                    {
                        result.Add(p);
                        continue;
                    }
                    // A new ImageOperator is made for each picture. The upload is tagged with
                    // ToolCode, the item id as text and the POST_PIC type.
                    ImageOperator picUploadPresenter = new ImageOperator();

                    string url = picUploadPresenter.TransPicture(p.PicUrl, ToolCode, DataConvert.ToString(itemId), TransPictureType.POST_PIC);
                    // The returned URL replaces the local path on the same object that the view
                    // returned.
                    p.PicUrl = url;
                    result.Add(p);
                }
            }
            
            // The result keeps the view's order and holds the same Sp_property objects.
            return result;
        }
    }
}
