/*
 * Copies values between objects by matching property names without regard to case, converting each
 * value to the target property's type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 服务层数据更新辅助类
    /// </summary>
    class BaseServiceForDataUpdate
    {
        /// <summary>
        /// Keys are lower-cased names, so "ShopName" and "shopname" share one entry, and a later
        /// property with such a name replaces an earlier one.
        /// </summary>
        protected Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type type)
        {
            Dictionary<string, PropertyInfo> dic = new Dictionary<string, PropertyInfo>();
            if (type != null)
            {
                PropertyInfo[] propertys = type.GetProperties();
                if (propertys != null)
                {
                    for (int i = 0; i < propertys.Length; i++)
                    {
                        dic[propertys[i].Name.ToLower()] = propertys[i];
                    }
                }
            }
            return dic;
        }
        /// <summary>
        /// 复制类型兼容的属性
        /// </summary>
        /// <param name="source">来源数据</param>
        /// <param name="des">目标数据</param>
        protected void CopyProperties(object source, PropertyInfo[] sourcePropertys, object des, Dictionary<string, PropertyInfo> desProDic)
        {
            // Any null argument makes the copy do nothing.
            if (source == null || des == null || sourcePropertys == null||desProDic==null)
            {
                return;
            }
            object temp = null;
            object ret = null;
            string key = null;
            for (int i = 0; i < sourcePropertys.Length; i++)
            {
                key = sourcePropertys[i].Name.ToLower();
                if (desProDic.ContainsKey(key))
                {
                    temp = sourcePropertys[i].GetValue(source, null);
                    try
                    {
                        Type targetType = desProDic[key].PropertyType;
                        // Nullable targets are converted to their underlying type; for example, a
                        // string "5" copied into an int? property becomes 5. A failed conversion
                        // is logged and null is written instead, and the loop continues with the
                        // next property.
                        ret = Convert.ChangeType(temp, temp == null ? targetType : (Nullable.GetUnderlyingType(targetType) ?? targetType));
                    }
                    catch(Exception ex)
                    {
                        ret = null;
                        Log.WriteLog("转换数据失败，"+ex.Message);
                    }
                    desProDic[key].SetValue(des, ret, null);
                }
            }
        }
    }
}
