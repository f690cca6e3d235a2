/*
 * Serves property data for item publishing. GetChildProperty reads a category's property table,
 * keeps the rows under a given parent property and value, and then builds one HTML table row per
 * property from the category's value table. The control it emits depends on valueType: a
 * drop-down, a checkbox group or a text box. For Tmall, when no row matches and the parent is the
 * brand property, a fallback keeps a single brand row. The other methods return a formatted
 * default value, the shop's Tmall flag, a property name, or the shop's brands read through the
 * injected DAO.
 */
namespace Renrafen.Tool.ComModule.Item.Service
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using Renrafen.CommonUtil;
    using Renrafen.Tool.ComModule.Item;
    using Renrafen.Tool.ComModule.Item.IService;
    using Renrafen.Tool.ComModule.DbEntity;
    using Renrafen.Tool.ComModule.Item.IDao;
    using Renrafen.ToolBox.Common;
    using static Renrafen.ToolBox.Tool.ToolServer;
    using Renrafen.ToolBox.DbEntity;
    using Utility = Renrafen.CommonUtil;


    /// <summary>
    /// 属性跟发布属性的类
    /// </summary>
    public class PropertyTaobaoService : CommonBaseService, IPropertyTaobaoService, ICommonServiceBase, IServiceBase
    {
        /// <summary>
        /// Only GetbrandByShopId uses the DAO; the other lookups go through ProductData and
        /// ShopData.
        /// </summary>
        private IItemTaobaoDao _dao = null;

        public PropertyTaobaoService(IItemTaobaoDao dao)
        {
            _dao = dao;
        } 

        /// <summary>
        /// 根据类目及父级属性获取下场的属性名称和值和html
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="parentPropertyId"></param>
        /// <returns></returns>
        public string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue,bool isTmall)
        {

            // A non-positive category id returns an empty string before any table is read.
            if (sortId <= 0)
            {
                return string.Empty;
            }

            StringBuilder sb = new StringBuilder();
            DataTable dt = ProductData.GetPropertyDtBySortId(sortId);

            DataRow[] rows = null;
            // Doubling single quotes keeps the value usable inside the quoted DataTable.Select
            // filter, so O'Neil becomes O''Neil. A null value formats as nothing, which gives
            // parentPropertyValue=''.
            string filterValue = parentPropertyValue == null ? null : parentPropertyValue.Replace("'", "''");


            if (dt != null && dt.Rows.Count > 0)
            {
                if (!isTmall)
                {
                    // parentPropertyId is an int, so it goes into the filter without escaping; the
                    // matching rows are sorted by the keys column in ascending order.
                    rows = dt.Select(string.Format("parentId={0} and parentPropertyValue='{1}'", parentPropertyId, filterValue), "keys asc");
                }
                else
                {
                    rows = dt.Select(string.Format("parentId={0} and parentPropertyValue='{1}'", parentPropertyId, filterValue), "keys asc");

                    //若在天猫类目发布的时候，若查询到多个品牌的时候，就只取几个特定的品牌
                    string name=GetPropertyName(parentPropertyId);
                    if (rows.Length <= 0)
                    {
                        // The brand fallback runs only when the parent is the brand property and
                        // the value is not the literal "20000:-1".
                        if (name == "品牌" && parentPropertyValue != "20000:-1")
                        {
                            // The value condition is dropped here, so every child of the brand
                            // parent is a candidate.
                            rows = dt.Select(string.Format("parentId={0}", parentPropertyId), "keys asc");
                            if (rows.Length > 1)
                            {
                                //若品牌的值有多个的话，那么就只取其中一个
                                rows = DeleteOtherRow(rows);
                            }
                            else if(rows.Length==1&&rows[0]["name"].ToString()=="品牌")
                            {
                                // A single candidate that is itself named as the brand leaves rows
                                // null, and the method returns an empty string.
                                rows = null;

                            }
                        }
                        else
                        {
                            rows = dt.Select(string.Format("parentId={0} and parentPropertyValue='{1}'", parentPropertyId, filterValue), "keys asc");
                        }
                    }
                }
            }
            if (rows == null || rows.Length <= 0)
            {
                return string.Empty;
            }
            // Property rows with no value table for the category still produce an empty string.
            DataTable dtProperty = ProductData.GetPropertyValueDtBySortId(sortId);
            if (dtProperty == null || dtProperty.Rows.Count <= 0)
            {
                return string.Empty;  //若没有相对应的值
            }
            // These locals are declared once and set again on each row inside the loop.
            int id = 0;
            string name1 = string.Empty;
            bool allowNull = true;
            bool hasStandardProduct = true;
            string notNull = string.Empty;
            string cssClass = string.Empty;
            string display = string.Empty;
            int valueType = 0;
            bool hasChildProp = false;
            bool hasChildPropValue = false;
            string propValue = string.Empty;
            DataRow[] temprows = null;
            foreach (DataRow row in rows)
            {
                id = DataConvert.ToInt(row["id"]);
                name1 = row["name"].ToString();
                allowNull = DataConvert.ToBoolean(row["allowNull"]);
                // Because this is set true on every row, every drop-down gets the keyPropClass
                // attribute.
                hasStandardProduct = true;
                // These are the value rows of the current property, ordered by name.
                temprows = dtProperty.Select("propertyId=" + id, "name asc");
                // A required property (allowNull false) gets an orange asterisk before its label,
                // and the notAllowNull class on its drop-down or text box.
                if (allowNull)
                {
                    notNull = string.Empty;
                    cssClass = string.Empty;
                    display = @"class='textBox'";
                }
                else
                {
                    notNull = @"<span class='orange'>*</span>";
                    cssClass = @"class='notAllowNull'";
                    display = @"class='textBox notAllowNull'";
                }
                sb.Append("<tr class='childProp");
                valueType = DataConvert.ToInt(row["valueType"]);
                // valueType 1 marks the row with chkBoxGroup, next to childProp.
                if (valueType == 1)
                {
                    sb.Append(" chkBoxGroup");
                }
                sb.Append("' parentId='" + parentPropertyId + "'>");
                sb.Append("<td nowrap='nowrap'>" + notNull + "<label for='prop_" + id + "'>" + name1 + ":</label></td>");
                // 0 gives a drop-down, 1 a checkbox group and 2 a text box. Any other value emits
                // only the label cell and the closing tags.
                switch (valueType)
                {
                    case 0://下拉框
                        hasChildProp = false;
                        // If any value has child properties, the drop-down gets hasChildSelect and
                        // an onchange call to findChildProperty.
                        for (int index = 0; index < temprows.Length; index++)
                        {
                            if (Convert.ToBoolean(temprows[index]["hasChildProperty"]))
                            {
                                hasChildProp = true;
                                break;
                            }
                        }
                        sb.Append("<td><select id='prop_" + id + "' name='cp_" + id + "' " + cssClass);
                        if (hasChildProp) sb.Append(" hasChildSelect='true' onchange='findChildProperty(this);' ");
                        if (hasStandardProduct) sb.Append(" keyPropClass='true' ");
                        sb.Append(">");
                        // The first option has an empty value and the placeholder text, so no
                        // value is selected at first.
                        sb.Append("<option value='' style='color:#999;'>请选择</option>");
                        for (int index = 0; index < temprows.Length; index++)
                        {
                            sb.Append("<option value='" + temprows[index]["value"].ToString() + "'");
                            if (Convert.ToBoolean(temprows[index]["hasChildProperty"])) sb.Append(" class='hasChildProperty'");
                            // A DBNull isStandardProduct counts as false, so no standardProduct
                            // attribute is written.
                            hasChildPropValue = temprows[index]["isStandardProduct"] != DBNull.Value && Convert.ToBoolean(temprows[index]["isStandardProduct"]);
                            if (hasChildPropValue) sb.Append(" standardProduct='true' ");
                            sb.Append(">" + temprows[index]["name"].ToString() + "</option>");
                        }
                        sb.Append("</select></td>");
                        break;
                    case 1:// 多选框
                        sb.Append("<td class='tdPropValue'>");
                        for (int index = 0; index < temprows.Length; index++)
                        {
                            hasChildPropValue = Convert.ToBoolean(temprows[index]["hasChildProperty"]);
                            propValue = temprows[index]["value"].ToString();
                            // Each checkbox id joins the property id and the value, such as
                            // prop_12_34, while all of them share the name cp_12.
                            sb.Append("<div  style='WIDTH: 200px' class='chkboxWrap'><input type='checkbox' id='prop_" + id + "_" + propValue + "' name='cp_" + id + "' value='" + propValue + "' ");
                            if (hasChildPropValue) sb.Append(" class='hasChildProperty' ");
                            sb.Append(" />");
                            sb.Append("<label for='prop_" + id + "_" + propValue + "'>" + temprows[index]["name"].ToString() + "</label></div>");
                        }
                        sb.Append("</td>");
                        break;
                    case 2://文本框
                        // The text box also carries the property name in retName, plus the class
                        // chosen from allowNull.
                        sb.Append("<td class='tdPropValue'><input type='text' id='prop_" + id + "' name='cp_" + id + "' retName='" + name1 + "' " + display + "/></td>");
                        break;
                }
                sb.Append("</td></tr>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// 根据类目的Id及其对应的属性的值获取默认值
        /// </summary>
        /// <param name="sortId"></param>
        /// <param name="propertyId"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetDefaultValue(int sortId, string propertyId, string value)
        {
            // The property id arrives as a string and is converted with DataConvert.ToInt before
            // the lookup.
            int id = DataConvert.ToInt(propertyId);
            Sys_productDefaultValue sys_product = ProductData.GetDefaultValue(id, value);
            if (sys_product == null)
            {
                return string.Empty;
            }
            string result = string.Empty;
            string defaultValue = sys_product.Defaultvalue;
            // A default of "red" returns "red|", and an empty default returns "noDefaultValue|".
            // When no record exists, an empty string comes back without the separator.
            if (!string.IsNullOrEmpty(defaultValue))
            {
                result = result + defaultValue + "|";
            }
            else
            {
                result = result + "noDefaultValue|";
            }
            return result;
        }

        /// <summary>
        /// 获取淘宝店铺的类型
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public bool GetTaobaoShopType(int shopId)
        {
            // A shop that is not found counts as non-Tmall; otherwise Istmall is converted to
            // bool.
            Sys_shop shop = ShopData.GetShopById(shopId);
            if (shop != null)
            {
                return DataConvert.ToBoolean(shop.Istmall);
            }
            return false;
        }
        
        /// <summary>
        /// 根据型号的Id获取型号的名称
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetPropertyName(int id)
        {
            string result = string.Empty;
            // An unknown id gives an empty name, so GetChildProperty's brand comparison fails for
            // it.
            Sys_sysProperty property = ProductData.GetPropertyById(id);
            if (property != null)
            {
                result = property.Name;
            }
            return result;
        }

        /// <summary>
        /// 根据店铺Id获取品牌值的集合
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Cp_Brand> GetbrandByShopId(int shopId)
        {
            // The DAO result is returned as is.
            IList<Cp_Brand> result = _dao.GetbrandByShopId(shopId);
            return result;
        }

        /// <summary>
        /// Arrays of length 0 or 1 are returned unchanged. Longer arrays become a new array holding
        /// only the first row, so three rows give [rows[0]].
        /// </summary>
        private DataRow[] DeleteOtherRow(DataRow[] rows)
        {
            DataRow[] tempRrow = null;
            if (rows.Length <= 1)
            {
                return rows;
            }
            List<DataRow> dr = new List<DataRow>();
            for(int i=0;i<1;i++)
            {
                dr.Add(rows[i]);
            }
            tempRrow = dr.ToArray();
            return tempRrow;

        }
    }
}
