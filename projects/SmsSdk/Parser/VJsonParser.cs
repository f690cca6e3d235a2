/*
 * Turns a JSON response body into a typed VResponse object by reflection. Parse reads the body
 * into a dictionary, wraps it in a VJsonReader and passes it to FromJson. FromJson walks the
 * property map from GetSelveFenAttribute and converts each matching JSON field to its property's
 * type. Nested objects and lists return to FromJson, which is handed to the reader as a callback.
 * Property maps are cached by type full name in a static dictionary shared by every parser
 * instance and guarded by a reader-writer lock.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using FastJSON;
using SmsSdk.Response;

namespace SmsSdk.Parser
{
    public class VJsonParser : IParser
    {
        /// <summary>
        /// Guards attrs; both the cache lookup and the cache store wait at most 50 milliseconds to
        /// take it.
        /// </summary>
        private static readonly ReaderWriterLock rwLock = new ReaderWriterLock();
        /// <summary>
        /// Maps a type's full name to its property handlers, which are keyed by property name.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, SelveFenAttribute>> attrs = new Dictionary<string, Dictionary<string, SelveFenAttribute>>();

        public T Parse<T>(string body) where T : VResponse
        {
            T rsp = default(T);
            // A body whose top level is not a JSON object leaves dict null, so no mapping is done.
            IDictionary dict = JSON.Parse(body) as IDictionary;
            if (dict != null)
            {
                IReader reader = new VJsonReader(dict);
                rsp = (T)FromJson(reader, typeof(T));
            }
            // FromJson returns null when no mapped field is present, so an empty instance is
            // created here. Either way, the caller gets a response object that carries the raw
            // body.
            if (rsp == null)
            {
                rsp = System.Activator.CreateInstance<T>();
            }
            if (rsp != null)
            {
                rsp.Body = body;
            }
            return rsp;
        }

        /// <summary>
        /// The target is created lazily, so this returns null unless at least one field maps to a
        /// non-null value. That keeps a nested object with no matching fields null rather than
        /// empty.
        /// </summary>
        public object FromJson(IReader reader, System.Type type)
        {
            object target = null;
            Dictionary<string, SelveFenAttribute> handlers = GetSelveFenAttribute(type);
            Dictionary<string, SelveFenAttribute>.Enumerator iter = handlers.GetEnumerator();
            while (iter.MoveNext())
            {
                KeyValuePair<string, SelveFenAttribute> pair = iter.Current;
                SelveFenAttribute attr = pair.Value;
                string itemName = attr.ItemName;
                string listName = attr.ListName;
                // A list property matches by its array name and a plain property by its element
                // name. Fields absent from the JSON leave the property untouched.
                if (reader.HasReturnField(itemName) || (!string.IsNullOrEmpty(listName) && reader.HasReturnField(listName)))
                {
                    object value = null;
                    if (attr.ListType != null)
                    {
                        // The reader receives FromJson so that each element of ListType is mapped
                        // the same way.
                        value = reader.GetListObjects(listName, itemName, attr.ListType, this.FromJson);
                    }
                    else if (typeof(string) == attr.ItemType)
                    {
                        // A missing value becomes an empty string, and a non-string such as the
                        // number 5 becomes its text "5".
                        object tmp = reader.GetPrimitiveObject(itemName);
                        if (tmp == null)
                        {
                            value = "";
                        }
                        else if (typeof(string) == tmp.GetType())
                        {
                            value = tmp;
                        }
                        else
                        {
                            value = tmp.ToString();
                        }
                    }
                    else if (typeof(long) == attr.ItemType)
                    {
                        object tmp = reader.GetPrimitiveObject(itemName);
                        // Null or empty text gives 0. Other values are parsed from their text, so
                        // "123" gives 123, while non-numeric text makes long.Parse throw out of
                        // Parse.
                        if (tmp == null || tmp.ToString() == "")
                        {
                            value = (long?)0;
                        }
                        else if (typeof(long) == tmp.GetType())
                        {
                            value = tmp;
                        }
                        else
                        {
                            value = long.Parse(tmp.ToString());
                        }
                    }
                    else if (typeof(bool) == attr.ItemType)
                    {
                        object tmp = reader.GetPrimitiveObject(itemName);
                        if (tmp == null || tmp.ToString() == "")
                        {
                            value = false;
                        }
                        else if (typeof(string) == tmp.GetType())
                        {
                            // The strings "true" and "false" convert directly. Any other string
                            // falls back to a number, so "1" gives true and "0" gives false, while
                            // non-numeric text throws from ToInt64.
                            try
                            {
                                value = System.Convert.ToBoolean(tmp);
                            }
                            catch
                            {
                                value = System.Convert.ToBoolean(System.Convert.ToInt64(tmp));
                            }
                        }
                        else if (typeof(long) == tmp.GetType())
                        {
                            // Any non-zero long counts as true.
                            value = System.Convert.ToBoolean(tmp);
                        }
                        else if (typeof(bool) == tmp.GetType())
                        {
                            value = tmp;
                        }
                    }
                    else
                    {
                        // Any other property type is treated as a nested object, which the reader
                        // maps back through FromJson.
                        value = reader.GetReferenceObject(itemName, attr.ItemType, this.FromJson);
                    }
                    // Only non-null values are set, so a bool field holding a JSON type not
                    // handled above is skipped.
                    if (value != null)
                    {
                        if (target == null)
                        {
                            target = System.Activator.CreateInstance(type);
                        }
                        attr.Method.Invoke(target, new object[] { value });
                    }
                }
            }

            return target;
        }

        /// <summary>
        /// 获取返回对象类型的Xml映射属性
        /// </summary>
        /// <param name="type">返回对象类型</param>
        /// <returns>xml属性哈希</returns>
        private Dictionary<string, SelveFenAttribute> GetSelveFenAttribute(System.Type type)
        {
            Dictionary<string, SelveFenAttribute> handlers = null;
            bool successlock = false;
            // The cache is read only while the lock is held; if the lock is not held, the map is
            // rebuilt below.
            rwLock.AcquireReaderLock(50);
            try
            {
                if (rwLock.IsReaderLockHeld)
                {
                    successlock = attrs.TryGetValue(type.FullName, out handlers);
                }
            }
            finally
            {
                if (rwLock.IsReaderLockHeld)
                {
                    rwLock.ReleaseReaderLock();
                }
            }

            if (successlock && handlers != null)
            {
                return handlers;
            }

            // On a cache miss, the map is built from the type's public properties.
            handlers = new Dictionary<string, SelveFenAttribute>();
            PropertyInfo[] pis = type.GetProperties();
            foreach (PropertyInfo pi in pis)
            {
                SelveFenAttribute attr = new SelveFenAttribute();
                attr.Method = pi.GetSetMethod();

                // The XmlElement name gives the JSON key for a plain property.
                XmlElementAttribute[] xes = pi.GetCustomAttributes(typeof(XmlElementAttribute), true) as XmlElementAttribute[];
                if (xes != null && xes.Length > 0)
                {
                    attr.ItemName = (xes[0]).ElementName;
                }

                // Without XmlElement, XmlArrayItem supplies the element name and XmlArray the list
                // name. A property with neither XmlElement nor XmlArray is not mapped.
                if (attr.ItemName == null)
                {
                    XmlArrayItemAttribute[] xais = pi.GetCustomAttributes(typeof(XmlArrayItemAttribute), true) as XmlArrayItemAttribute[];
                    if (xais != null && xais.Length > 0)
                    {
                        attr.ItemName = (xais[0]).ElementName;
                    }

                    XmlArrayAttribute[] xas = pi.GetCustomAttributes(typeof(XmlArrayAttribute), true) as XmlArrayAttribute[];
                    if (xas != null && xas.Length > 0)
                    {
                        attr.ListName = (xas[0]).ElementName;
                    }

                    if (attr.ListName == null)
                    {
                        continue;
                    }
                }

                // A generic property type is taken as a list of its first type argument, so
                // List<Foo> maps its elements as Foo.
                if (pi.PropertyType.IsGenericType)
                {
                    System.Type[] ta = pi.PropertyType.GetGenericArguments();
                    attr.ListType = ta[0];
                }
                else
                {
                    attr.ItemType = pi.PropertyType;
                }

                handlers.Add(pi.Name, attr);
            }
            rwLock.AcquireWriterLock(50);
            try
            {
                if (rwLock.IsWriterLockHeld)
                {
                    // Two threads may build the same map at once; assigning through the indexer
                    // instead of calling Add stops the second store from throwing.
                    attrs[type.FullName] = handlers;
                }
            }
            finally
            {
                if (rwLock.IsWriterLockHeld)
                {
                    rwLock.ReleaseWriterLock();
                }
            }

            return handlers;
        }
    }
}
