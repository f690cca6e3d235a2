/*
 * Turns a JSON response body into a VResponse subtype by reflection. Parse reads the body with
 * FastJSON into a dictionary, wraps it in VJsonReader and calls FromJson. FromJson walks a
 * per-type map of property setters, built from the XmlElement, XmlArray and XmlArrayItem
 * attributes, and passes itself back to the reader as a DTopConvert delegate for nested objects
 * and lists. The maps are cached in a static dictionary that all instances share, guarded by a
 * ReaderWriterLock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using FastJSON;
using PelleVio.Response;

namespace PelleVio.Parser
{
    public class VJsonParser : IParser
    {
        /// <summary>
        /// Guards attrs; the 50 ms waits below throw ApplicationException on timeout, and that
        /// happens before the try block is entered.
        /// </summary>
        private static readonly ReaderWriterLock rwLock =
            new ReaderWriterLock();
        /// <summary>
        /// Maps a type's full name to its property map: property name to the JSON names, element
        /// type and setter.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, SelveFenAttribute>> attrs =
            new Dictionary<string, Dictionary<string, SelveFenAttribute>>();
  

        #region IParser 成员

        public T Parse<T>(string body) where T : VResponse
        {
            T result = default(T);
            // A body whose top level is not a JSON object gives null here, so FromJson is skipped
            // and the empty fallback below is used.
            var parser = FastJSON.JSON.Parse(body) as IDictionary;
            if (parser != null)
            {
                IReader reader = new VJsonReader(parser);
                result = (T)FromJson(reader, typeof(T));
            }
            
            //容错
            if(result == null){
                result = System.Activator.CreateInstance<T>();
            }
        
            if (result != null)
            {
                // Keeps the raw response text on the result, even when nothing was parsed.
                result.Body = body;
            }
            return result;
        }

        #endregion

        /// <summary>
        /// 解析json返回对象
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public object FromJson(IReader reader, Type type)
        {
            // The instance is created lazily, on the first non-null value, which is why an input
            // with no matching field returns null.
            object result = null;
            //获取属性映射关系
            Dictionary<string, SelveFenAttribute> attrMap = this.GetSelveFenAttribute(type);
            var enumrator = attrMap.GetEnumerator();
            while (enumrator.MoveNext())
            {
                //拿到返回名和属性对象
                KeyValuePair<string, SelveFenAttribute> item = enumrator.Current;
                SelveFenAttribute attr = item.Value;
                string name = attr.ItemName;
                string listName = attr.ListName;
                // A property is skipped only when its element name is absent and its list name is
                // absent or not set.
                if (!reader.HasReturnField(name)
                    && (String.IsNullOrEmpty(listName) || !reader.HasReturnField(listName))
                    )
                {
                    continue;
                }
                object obj = null;
                if (attr.ListType != null)
                {
                    // Lists use ListName as the wrapper key and name as the element key; nested
                    // elements come back through FromJson.
                    obj = reader.GetListObjects(listName, name, attr.ListType, new DTopConvert(FromJson));
                }
                else if (typeof(string) == attr.ItemType)
                {
                    // A null value becomes "", and a non-string such as the number 12 becomes
                    // "12".
                    object value = reader.GetPrimitiveObject(name);
                    if (value == null)
                    {
                        obj = "";
                    }
                    else if (typeof(string) == value.GetType())
                    {
                        obj = value;
                    }
                    else
                    {
                        //数字转换成字符串
                        obj = value.ToString();
                    }
                }
                else if (typeof(long) == attr.ItemType)
                {
                    // Null or "" gives 0; a non-long value goes through long.Parse of its text, so
                    // "42" gives 42, and non-integer text throws FormatException.
                    object value = reader.GetPrimitiveObject(name);
                    //为空返回0
                    if (value == null || value.ToString() == "")
                    {
                        obj = 0;
                    }
                    else if (typeof(long) == value.GetType())
                    {
                        obj = value;
                    }
                    else
                    {
                        obj = long.Parse(value.ToString());
                    }
                }
                else if (typeof(bool) == attr.ItemType)
                {
                    // A string is tried as "true"/"false" first; "1" fails that, so the catch
                    // converts it through Int64, giving 1 and then true. A value of any other type
                    // leaves obj null, and the property keeps its default.
                    object value = reader.GetPrimitiveObject(name);
                    if (value == null || value.ToString() == "")
                    {
                        obj = false;
                    }
                    else if (typeof(string) == value.GetType())
                    {
                        try
                        {
                            obj = Convert.ToBoolean(value);
                        }
                        catch
                        {
                            obj = Convert.ToBoolean(Convert.ToInt64(value));
                        }
                    }
                    else if (typeof(long) == value.GetType())
                    {
                        obj = Convert.ToBoolean(value);
                    }
                    else if (typeof(bool) == value.GetType())
                    {
                        obj = value;
                    }
                }
                else
                {
                    // Any other property type is treated as a nested JSON object and converted
                    // recursively.
                    obj = reader.GetReferenceObject(name, attr.ItemType, new DTopConvert(FromJson));
                }

                if (obj != null)
                {
                    if (result == null)
                    {
                        result = Activator.CreateInstance(type);
                    }
                    // Method is the property's public setter, stored when the map was built.
                    attr.Method.Invoke(result, new object[] { obj });
                }
            }
            return result;
        }
        /// <summary>
        /// 获取Response返回数据的参数名
        /// </summary>
        /// <param name="type">Response的类型</param>
        /// <returns>参数名(和大小写)和属性的映射</returns>
        private Dictionary<string, SelveFenAttribute> GetSelveFenAttribute(Type type)
        {
            Dictionary<string, SelveFenAttribute> attrMap = null;
            bool flag = false;
            rwLock.AcquireReaderLock(50);
            try
            {
                if (rwLock.IsReaderLockHeld)
                {
                    // Reads the cache under the read lock; a hit returns the stored map without
                    // touching reflection.
                    flag = attrs.TryGetValue(type.FullName, out attrMap);
                }
            }
            finally
            {
                if (rwLock.IsReaderLockHeld)
                {
                    rwLock.ReleaseReaderLock();
                }
            }
            if (flag && attrMap != null)
            {
                return attrMap;
            }
            // On a miss the map is built outside any lock, so two threads that miss at once both
            // build one, and the later write replaces the earlier with an equal map.
            attrMap = new Dictionary<string, SelveFenAttribute>();
            PropertyInfo[] properties = type.GetProperties();
            foreach (PropertyInfo property in properties)
            {
                SelveFenAttribute attr = new SelveFenAttribute();
                attr.Method = property.GetSetMethod();
                XmlElementAttribute[] xmlItemAttrs = property.GetCustomAttributes(typeof(XmlElementAttribute), true) as XmlElementAttribute[];
                if (xmlItemAttrs != null && xmlItemAttrs.Length > 0)
                {
                    attr.ItemName = xmlItemAttrs[0].ElementName;
                }
             
                // A property without XmlElement is kept only if it has XmlArray; XmlArrayItem
                // alone gives an ItemName but still leads to the continue.
                if (attr.ItemName == null)
                {
                    XmlArrayItemAttribute[] xmlArrayAttrs = property.GetCustomAttributes(typeof(XmlArrayItemAttribute), true) as XmlArrayItemAttribute[];
                    if (xmlArrayAttrs != null && xmlArrayAttrs.Length > 0)
                    {
                        attr.ItemName = xmlArrayAttrs[0].ElementName;
                    }
                    XmlArrayAttribute[] xmlLstAttrs = property.GetCustomAttributes(typeof(XmlArrayAttribute), true) as XmlArrayAttribute[];
                    if (xmlLstAttrs != null && xmlLstAttrs.Length > 0)
                    {
                        attr.ListName = xmlLstAttrs[0].ElementName;
                    }
                    //这个属性和vdian无关
                    if (attr.ListName == null)
                    {
                        continue;
                    }
                }  
                
                // Any generic property type counts as a list of its first type argument, so
                // List<VItem> maps to ListType VItem.
                if (property.PropertyType.IsGenericType)
                {
                    Type[] types = property.PropertyType.GetGenericArguments();
                    attr.ListType = types[0];
                }
                else
                {
                    attr.ItemType = property.PropertyType;
                }
                // Keyed by the C# property name; the JSON names live inside the attribute object.
                attrMap.Add(property.Name, attr);
            }
            rwLock.AcquireWriterLock(50);
            try
            {
                if (rwLock.IsWriterLockHeld)
                {
                    // Indexer assignment, not Add, so a map already stored by another thread is
                    // overwritten instead of throwing.
                    attrs[type.FullName] = attrMap;
                }
            }
            finally
            {
                if (rwLock.IsWriterLockHeld)
                {
                    rwLock.ReleaseWriterLock();
                }
            }
            return attrMap;
        }
    }
}
