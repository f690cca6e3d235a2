/*
 * Converts between objects and JSON text with Newtonsoft.Json. Each request's makeResponse uses it
 * to build its reply model.
 */
using System;
using Base;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace Utils
{
    public class JsonUtil
    {

        /// <summary>
        /// 实体对象转换为JSON字符串
        /// <param name="obj">对象实体</param>
        /// </summary>
        public static String EntityToJsonString(Object obj)
        {
            try
            {
                return JsonConvert.SerializeObject(obj);
            }
            catch (Exception e)
            {
                // Rethrows as a plain Exception that carries only the message, with the original
                // not attached as an inner exception.
                throw new Exception(e.Message);
            }
        }


        /// <summary>
        /// JSON字符串转换为对象实体
        /// <param name="jsonData">JSON字符串</param>
        /// <param name="type">实体类型.GetType()</param>
        /// </summary>
        public static T JsonStringToEntity<T>(String jsonData, Type type)
        {
            // Deserializes to the runtime type passed in and then casts to T, so a type not
            // assignable to T throws InvalidCastException.
            T obj = (T)JsonConvert.DeserializeObject(jsonData, type);

            return obj;
        }
    }
}
