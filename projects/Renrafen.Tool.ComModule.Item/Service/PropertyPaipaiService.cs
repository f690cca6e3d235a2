/*
 * Builds HTML form fragments for Paipai item properties from the data in ToolServer.ProductData.
 * GetChildProperty reads a sort's property table and picks the children of one parent property
 * value. For each child it emits a table row whose input is a drop-down, a checkbox group or a
 * text box, chosen by valueType and filled from the sort's property-value table. GetDefaultValue
 * looks up one property value's default and custom property records and joins them into a two-part
 * string separated by '|'.
 */
namespace Renrafen.Tool.ComModule.Item.Service
{
    using System;
    using System.Data;
    using System.Text;
    using Renrafen.CommonUtil;
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    using Renrafen.Tool.ComModule.Item.IService;
    using Renrafen.ToolBox.Tool;

    /// <summary>
    /// 获取子属性 —— 拍拍网
    /// </summary>
    public class PropertyPaipaiService : CommonBaseService, IPropertyPaipaiService
    {
        /// <summary>
        /// 获取子属性Html
        /// </summary>
        public string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue)
        {
            // A non-positive sort id returns an empty string before any data is loaded; every
            // no-data case below returns the same empty string.
            if (sortId <= 0)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder();
            DataTable dt = ToolServer.ProductData.GetPropertyDtBySortId(sortId);
            DataRow[] drChildArr = null;
            if ((dt != null) && (dt.Rows.Count > 0))
            {
                // Single quotes are doubled for the DataTable filter syntax, and a null value
                // becomes ''. For example, parentPropertyId 5 with value a'b gives parentId=5 and
                // parentPropertyValue='a''b', sorted by keys.
                drChildArr = dt.Select("parentId=" + parentPropertyId + " and parentPropertyValue='" + (parentPropertyValue ?? string.Empty).Replace("'", "''") + "'", "keys asc");
            }
            if ((drChildArr == null) || (drChildArr.Length <= 0))
            {
                return string.Empty;
            }
            // The value table is loaded only once children exist. If it is missing or empty the
            // result is empty, even when every child is a text box that would need no values.
            DataTable dtPropValue = ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);
            if ((dtPropValue == null) || (dtPropValue.Rows.Count <= 0))
            {
                return string.Empty;
            }
            int propertyId = 0;
            string propertyName = string.Empty;
            bool allowNull = true;
            bool keyPropClass = true;
            string labelSpan = string.Empty;
            string priFix = string.Empty;
            string priFixLabellist = string.Empty;
            int valueType = 0;
            bool hasChildPropertys = false;
            bool hasChildProperty = false;
            string propertyValue = string.Empty;
            DataRow[] drPropArr = null;
            foreach (DataRow dr in drChildArr)
            {
                propertyId = DataConvert.ToInt(dr["id"]);
                propertyName = dr["name"].ToString();
                allowNull = DataConvert.ToBoolean(dr["allowNull"]);
                keyPropClass = true;
                // This child's values, sorted by name, fill its options or checkboxes; a child
                // with no values gets an empty select or an empty group.
                drPropArr = dtPropValue.Select("propertyId=" + propertyId, "name asc");
                // Required children get an orange asterisk, plus the notAllowNull class on a
                // select (priFixLabellist) or a text box (priFix); checkboxes get neither class.
                if (allowNull)
                {
                    labelSpan = string.Empty;
                    priFixLabellist = string.Empty;
                    priFix = "class='textBox'";
                }
                else
                {
                    labelSpan = "<span class='orange'>*</span>";
                    priFixLabellist = "class='notAllowNull'";
                    priFix = "class='textBox notAllowNull'";
                }
                sb.Append("<tr class='childProp");
                valueType = DataConvert.ToInt(dr["valueType"]);
                // chkBoxGroup marks the whole row as a multi-select group.
                if (valueType == 1)//多选
                {
                    sb.Append(" chkBoxGroup");
                }
                // The row's parentId attribute ties it to the parent property that produced it.
                sb.Append("' parentId='" + parentPropertyId + "'>");
                sb.Append("<td nowrap='nowrap'>" + labelSpan + "<label for='prop_" + propertyId + "'>" + propertyName + ":</label></td>");
                switch (valueType)
                {
                    case 0:
                        //是否有子属性
                        hasChildPropertys = false;
                        // A single value with child properties is enough to give the select the
                        // hasChildSelect flag and the findChildProperty onchange handler.
                        for (int j = 0; j < drPropArr.Length; j++)
                        {
                            if (Convert.ToBoolean(drPropArr[j]["hasChildProperty"]))
                            {
                                hasChildPropertys = true;
                                break;
                            }
                        }//end for
                        sb.Append("<td><select id='prop_" + propertyId + "' name='cp_" + propertyId + "' " + priFixLabellist);
                        if (hasChildPropertys)
                            sb.Append(" hasChildSelect='true' onchange='findChildProperty(this);' ");

                        if (keyPropClass)
                            sb.Append(" keyPropClass='true' ");

                        sb.Append(">");
                        // The first option has an empty value, so a select left unchosen posts an
                        // empty string.
                        sb.Append("<option value='' style='color:#999;'>请选择</option>");
                        for (int i = 0; i < drPropArr.Length; i++)
                        {
                            sb.Append("<option value='" + drPropArr[i]["value"].ToString() + "'");
                            if (Convert.ToBoolean(drPropArr[i]["hasChildProperty"]))
                                sb.Append(" class='hasChildProperty'");
                            // isStandardProduct can be DBNull, which Convert.ToBoolean cannot
                            // convert, so it is checked first and treated as false.
                            bool isStandardProduct = drPropArr[i]["isStandardProduct"] != DBNull.Value && Convert.ToBoolean(drPropArr[i]["isStandardProduct"]);
                            if (isStandardProduct)
                                sb.Append(" standardProduct='true' ");
                            sb.Append(">" + drPropArr[i]["name"].ToString() + "</option>");
                        }//end for
                        sb.Append("</select></td>");
                        break;
                    case 1:
                        sb.Append("<td class='tdPropValue'>");
                        for (int i = 0; i < drPropArr.Length; i++)
                        {
                            hasChildProperty = Convert.ToBoolean(drPropArr[i]["hasChildProperty"]);
                            propertyValue = drPropArr[i]["value"].ToString();
                            // All checkboxes share the name cp_ plus the property id, so every
                            // checked value posts under one field. Each id appends the value so
                            // that it and its label stay unique.
                            sb.Append("<div  style='WIDTH: 200px' class='chkboxWrap'><input type='checkbox' id='prop_" + propertyId + "_" + propertyValue + "' name='cp_" + propertyId + "' value='" + propertyValue + "' ");
                            if (hasChildProperty)
                                sb.Append(" class='hasChildProperty' ");
                            sb.Append(" />");
                            sb.Append("<label for='prop_" + propertyId + "_" + propertyValue + "'>" + drPropArr[i]["name"].ToString() + "</label></div>");
                        }
                        sb.Append("</td>");
                        break;
                    case 2:
                        // retName carries the property name on the text box.
                        sb.Append("<td class='tdPropValue'><input type='text' id='prop_" + propertyId + "' name='cp_" + propertyId + "' retName='" + propertyName + "' " + priFix + "/></td>");
                        break;
                }//end switch
                // A valueType other than 0, 1 or 2 leaves the row with only its label cell.
                sb.Append("</td></tr>");
            }//end foreach

            return sb.ToString();
        }

        /// <summary>
        /// Returns the default value, then '|', then the custom property value, with marker words
        /// standing in for empty parts.
        /// </summary>
        public string GetDefaultValue(int sortId, string propertyId, string value)
        {
            var propId = DataConvert.ToInt(propertyId);
            var defaultValue = ToolServer.ProductData.GetDefaultValue(propId, value);
            // With no default record the result is an empty string, and the custom property is
            // never looked up.
            if (defaultValue == null)
            {
                return string.Empty;
            }
            var returnValue = string.Empty;
            var defaultValues = defaultValue.Defaultvalue;
            if (!string.IsNullOrEmpty(defaultValues))
            {
                // The '|' separator is added whether or not a default exists, so the custom part
                // always sits after it.
                returnValue += defaultValues + "|";
            }
            else
            {
                returnValue += "noDefaultValue|";
            }

            var customProperty = ToolServer.ProductData.GetCustomProperty(propId, value);
            // Without a custom record the result ends at the separator, for example red| or
            // noDefaultValue|.
            if (customProperty == null)
            {
                return returnValue;
            }
            var customValue = customProperty.Customproperty;
            if (!string.IsNullOrEmpty(customValue))
            {
                returnValue += customValue;
            }
            else
            {
                // For example, an empty default and an empty custom value give
                // noDefaultValue|noStockDefaultValue.
                returnValue += "noStockDefaultValue";
            }
            return returnValue;
        }
    }
}
