/*
 * Builds an HTML fragment of table rows for the child properties that belong under one chosen
 * value of a parent property within a category. It reads the category's property table and its
 * value table from ToolServer.ProductData. It picks the properties whose parentId and
 * parentPropertyValue match the choice, then the values of each picked property by propertyId.
 * Each property becomes a row whose input is a dropdown, a checkbox group or a text box, depending
 * on valueType. An empty string comes back when the category id is not positive or when either
 * lookup finds nothing.
 */
using System;
using System.Data;
using System.Text;
using Renrafen.Common;
using Renrafen.ToolBox.Entity.Item;
using Renrafen.Tool.ComModule.Item.IService;
using Renrafen.CommonUtil;
using Renrafen.Entity;
using Renrafen.Model.Ixvonex;
using Renrafen.Tool.ComModule.Item.Entity;
using Top.Api.Response;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.ToolEntity;
using Renrafen.Service.Ixvonex;
using Renrafen.Tool.ComModule.Item.Model;
using Renrafen.Model.Taobao;

namespace Renrafen.Tool.ComModule.Item.Service
{
    /// <summary>
    /// 网批重用属性服务
    /// </summary>
    public class SellPropertyTaobaoService : CommonBaseService, ISellPropertyTaobaoService
    {
        /// <summary>
        /// 获取商品子级属性
        /// </summary>
        /// <param name="sortId">类目Id</param>
        /// <param name="parentPropertyId">属性Id</param>
        /// <param name="parentPropertyValue">属性值</param>
        /// <returns>商品子级属性</returns>
        public string GetChildProperty(int sortId, int parentPropertyId, string parentPropertyValue)
        {
            // A category id of zero or below never reaches the data layer.
            if (sortId <= 0) return string.Empty;

            StringBuilder sbRetHtml = new StringBuilder();

            DataRow[] drsProperty = null;
            // This table holds the property definitions. Child properties are the rows carrying a
            // parentId and the parent value that reveals them.
            DataTable dtProperty = ToolServer.ProductData.GetPropertyDtBySortId(sortId);
            if (dtProperty != null && dtProperty.Rows.Count > 0)
            {
                // A null parent value is treated as empty, and single quotes are doubled for the
                // DataTable filter syntax, so a value of a'b is matched as 'a''b'. Matches come
                // back ordered by the keys column.
                drsProperty = dtProperty.Select(string.Format("parentId={0} and parentPropertyValue='{1}'", parentPropertyId, (parentPropertyValue ?? string.Empty).Replace("'", "''")), "keys asc");
            }

            // No matching child property means there is nothing to render.
            if (drsProperty == null || drsProperty.Length <= 0) return string.Empty;

            //获取类目属性
            DataTable dtTemp = ToolServer.ProductData.GetPropertyValueDtBySortId(sortId);
            // Without value rows no property can list options, so the whole fragment is abandoned.
            if (dtTemp == null || dtTemp.Rows.Count <= 0) return string.Empty;

            int propId = 0;
            string propName = string.Empty;
            bool allowNull = true;
            bool keyPropClass = true;
            string nullSymbol = string.Empty;
            string nullClass = string.Empty;
            string clsName = string.Empty;
            int valueType = 0;
            bool hasChildSelect = false;
            bool isStandardProduct = false;
            string spanColor = string.Empty;
            DataRow[] drsTemp = null;
            foreach (DataRow row in drsProperty)
            {
                propId = DataConvert.ToInt(row["id"]);
                propName = row["name"].ToString();
                allowNull = DataConvert.ToBoolean(row["allowNull"]);

                keyPropClass = true;
                // Each property's own values are ordered by name, so options and checkboxes appear
                // alphabetically.
                drsTemp = dtTemp.Select("propertyId=" + propId, "name asc");

                // A required property gets an orange asterisk before its label and a notAllowNull
                // class on its input.
                if (allowNull)
                {
                    nullSymbol = string.Empty;
                    nullClass = string.Empty;
                    clsName = "class='textBox'";
                }
                else
                {
                    nullSymbol = "<span class='orange'>*</span>";
                    nullClass = "class='notAllowNull'";
                    clsName = "class='textBox notAllowNull'";
                }
                // The row carries parentId so the page can tell which parent property produced it.
                // valueType 1 also tags the row as a chkBoxGroup.
                sbRetHtml.Append("<tr class='childProp");
                valueType = DataConvert.ToInt(row["valueType"]);
                if (valueType == 1)
                {
                    sbRetHtml.Append(" chkBoxGroup");
                }
                sbRetHtml.Append("' parentId='" + parentPropertyId + "'>");
                sbRetHtml.Append("<td nowrap='nowrap'>" + nullSymbol);
                sbRetHtml.Append("<label for='prop_" + propId + "'>" + propName + ":</label></td>");
                // valueType 0 renders a dropdown, 1 a checkbox group and 2 a free-text box. Any
                // other value adds no input cell after the label.
                switch (valueType)
                {
                    case 0:
                        #region 可选值属性(下拉框)
                        // The select is flagged as a parent itself if at least one of its options
                        // has children.
                        hasChildSelect = false;
                        for (int i = 0; i < drsTemp.Length; i++)
                        {
                            if (Convert.ToBoolean(drsTemp[i]["hasChildProperty"]))
                            {
                                hasChildSelect = true;
                                break;
                            }
                        }
                        sbRetHtml.Append("<td><select id='prop_").Append(propId).Append("' name='cp_").Append(propId).Append("' ").Append(nullClass);
                        // Only selects that can lead to further children call the page's
                        // findChildProperty handler on change.
                        if (hasChildSelect) sbRetHtml.Append(" hasChildSelect='true' onchange='findChildProperty(this);' ");
                        if (keyPropClass) sbRetHtml.Append(" keyPropClass='true' ");
                        sbRetHtml.Append(">");
                        // The first option has an empty value, so a required select left on it
                        // submits nothing.
                        sbRetHtml.Append("<option value='' style='color:#999;'>请选择</option>");
                        for (int i = 0; i < drsTemp.Length; i++)
                        {
                            sbRetHtml.Append("<option value='" + drsTemp[i]["value"].ToString() + "'");
                            if (Convert.ToBoolean(drsTemp[i]["hasChildProperty"]))
                                sbRetHtml.Append(" class='hasChildProperty'");
                            // A DBNull isStandardProduct counts as false, because
                            // Convert.ToBoolean cannot convert DBNull.
                            isStandardProduct = drsTemp[i]["isStandardProduct"] != DBNull.Value && Convert.ToBoolean(drsTemp[i]["isStandardProduct"]);
                            if (isStandardProduct)
                                sbRetHtml.Append(" standardProduct='true' ");
                            sbRetHtml.Append(">" + drsTemp[i]["name"].ToString() + "</option>");
                        }
                        sbRetHtml.Append("</select></td>");
                        #endregion
                        break;
                    case 1:
                        #region 多选框
                        sbRetHtml.Append("<td class='tdPropValue'>");
                        for (int i = 0; i < drsTemp.Length; i++)
                        {
                            // Here the child flag is read per value and marks only that checkbox.
                            hasChildSelect = Convert.ToBoolean(drsTemp[i]["hasChildProperty"]);
                            string val = drsTemp[i]["value"].ToString();
                            sbRetHtml.Append("<div  style='WIDTH: 200px' class='chkboxWrap'>");
                            // Ids are unique per value, for example prop_12_5 for property 12 and
                            // value 5. All boxes share the name cp_12, so every checked value is
                            // submitted under one field.
                            sbRetHtml.Append("<input type='checkbox' id='prop_" + propId + "_" + val + "' name='cp_" + propId + "' value='" + val + "' ");
                            if (hasChildSelect) sbRetHtml.Append(" class='hasChildProperty' ");
                            sbRetHtml.Append(" />");
                            sbRetHtml.Append("<label for='prop_" + propId + "_" + val + "'>" + drsTemp[i]["name"].ToString() + "</label></div>");
                        }
                        sbRetHtml.Append("</td>");
                        #endregion
                        break;
                    case 2:
                        #region 使用自定义内容
                        // retName carries the property name onto the text box alongside the cp_
                        // field name.
                        sbRetHtml.Append("<td class='tdPropValue'><input type='text' id='prop_" + propId + "' name='cp_" + propId + "' retName='" + propName + "' " + clsName + "/></td>");
                        #endregion
                        break;
                }
                sbRetHtml.Append("</td></tr>");
            }
            return sbRetHtml.ToString();
        }
    }
}
