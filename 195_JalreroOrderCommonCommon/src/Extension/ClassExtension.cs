using System;
using System.Reflection;


namespace Jalrero.OrderCommon.Common.Extension
{
	public static class ClassExtension
	{
        /// <summary>
        /// 实体转换
        /// </summary>
        /// <typeparam name="source"></typeparam>
        /// <typeparam name="result"></typeparam>
        /// <returns></returns>
        public static result ModelTrans<source, result>(this source s) where source : class where result : class
        {
            //创建返回实例
            result model = Activator.CreateInstance<result>();

            Type s1 = s.GetType();
            Type r1 = typeof(result);

            PropertyInfo[] ss = s1.GetProperties();
            foreach (var item in ss)
            {
                PropertyInfo[] rs = r1.GetProperties();
                foreach (var item1 in rs)
                {
                    if (item1.Name == item.Name && item1.PropertyType == item.PropertyType && item1.Name != "Error" && item1.Name != "EntityCustom")
                    {
                        model.SetModelValue(item1.Name, item.GetValue(s, null));
                        break;
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// 根据model字段名给它赋值
        /// </summary>
        /// <typeparam name="source"></typeparam>
        /// <param name="obj"></param>
        /// <param name="FieldName"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static bool SetModelValue<source>(this source obj, string FieldName, object Value)
        {
            try
            {
                Type type = obj.GetType();
                Type propertyType = type.GetProperty(FieldName).PropertyType;
                object value = Value == null ? null : Convert.ChangeType(Value, Nullable.GetUnderlyingType(propertyType) ?? propertyType);
                type.GetProperty(FieldName).SetValue(obj, value, null);
                return true;
            }
            catch
            {
                return false;
            }
        }
	}
}
