/*
 * Copies properties between unrelated classes by reflection: ModelTrans creates an empty target
 * instance and passes each matching source value to SetModelValue, which converts and assigns it.
 * SetModelValue swallows failures, so a property that cannot be set keeps its default instead of
 * stopping the copy.
 */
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

            Type sourceType = s.GetType();
            Type resultType = typeof(result);

            PropertyInfo[] sourceProperties = sourceType.GetProperties();
            foreach (var sourceProperty in sourceProperties)
            {
                PropertyInfo[] resultProperties = resultType.GetProperties();
                foreach (var resultProperty in resultProperties)
                {
                    // A property is copied only when both name and declared type match exactly, so
                    // an int source never fills an int? target; properties named Error or
                    // EntityCustom are never copied.
                    if (resultProperty.Name == sourceProperty.Name && resultProperty.PropertyType == sourceProperty.PropertyType && resultProperty.Name != "Error" && resultProperty.Name != "EntityCustom")
                    {
                        model.SetModelValue(resultProperty.Name, sourceProperty.GetValue(s, null));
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
                // Nullable targets convert to their underlying type: Value "5" for an int?
                // property becomes ChangeType("5", int) = 5; a null Value is assigned as null
                // without conversion.
                object value = Value == null ? null : Convert.ChangeType(Value, Nullable.GetUnderlyingType(propertyType) ?? propertyType);
                type.GetProperty(FieldName).SetValue(obj, value, null);
                return true;
            }
            catch
            {
                // Any failure, such as an unknown FieldName or a failed conversion, returns false
                // instead of throwing.
                return false;
            }
        }
	}
}
