/*
 * Copies string values from a dictionary into an object's properties by reflection. A property is
 * set when the dictionary has a key equal to its name and the property's type is exactly string. A
 * null target or null dictionary leaves the object unchanged.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace AmazonSDK.Biz
{
    /// <summary>
    /// 为对象属性赋值帮助类
    /// </summary>
    public class PropertySetValueHelper
    {
        /// <summary>
        /// 为对象属性赋值
        /// </summary>
        /// <param name="target">目标对象</param>
        /// <param name="dictValues">属性值</param>
        public void SetValues (object target, Dictionary<string,string> dictValues)
        {
            if (target != null) {
                Type objType = target.GetType ();
                PropertyInfo[] propInfoList = objType.GetProperties ();

                if (dictValues != null && propInfoList != null && propInfoList.Length > 0) {
                    // Each property is checked on its own. Dictionary keys with no matching
                    // property are ignored, and properties of other types are skipped even when
                    // their name is a key. Key matching follows the dictionary's own comparer.
                    for (int i = 0; i < propInfoList.Length; i++) {
                        //判断是否有此属性的值,且属性为字符串类型
                        if (dictValues.ContainsKey (propInfoList [i].Name) && propInfoList [i].PropertyType == typeof(string)) {
                            //为属性赋值
                            propInfoList [i].SetValue (target, dictValues [propInfoList [i].Name], null);
                        }
                    }
                }
            }
        }
    }
}
