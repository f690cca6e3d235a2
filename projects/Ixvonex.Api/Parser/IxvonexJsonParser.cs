/*
 * Turns a JSON response body into a typed response by reflection, using each property's Xml
 * attributes as its JSON field names. Parse imports the text and passes a reader over the
 * top-level object to the IxvonexJsonConvert delegate, which walks the property map from
 * GetIxvonexAttributes and reads each field that is present. The delegate hands itself to the
 * reader for nested objects and list items, so the same mapping recurses through the whole tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using Jayrock.Json.Conversion;
using Ixvonex.Api.Parser;

namespace Ixvonex.Api.Parser
{
    public class IxvonexJsonParser<T> : IIxvonexParser<T> where T : IxvonexResponse
    {
        /// <summary>
        /// Property maps keyed by Type.FullName; as a static of a generic class there is one table
        /// per closed IxvonexJsonParser&lt;T&gt;, holding T and every nested type it reaches.
        /// </summary>
        private static Hashtable attrs = Hashtable.Synchronized(new Hashtable());
        private static object lockObj = new object();
        /// <summary>
        /// Returns null when no field gave a value, since the instance is created only on the first
        /// non-null value; list readers drop such items and Parse falls back to a new T.
        /// </summary>
        protected static readonly DIxvonexConvert IxvonexJsonConvert = (reader, type) =>
        {
            object baseRsp = null;

            Dictionary<string, IxvonexAttribute> attrDic = GetIxvonexAttributes(type);
            foreach (KeyValuePair<string, IxvonexAttribute> kv in attrDic)
            {
                IxvonexAttribute attr = kv.Value;
                string itemName = attr.ItemName;
                string listName = attr.ListName;
                // A key present with a null value passes this test but then yields no value,
                // leaving the property unset.
                if (reader.HasReturnField(itemName) || (!String.IsNullOrEmpty(listName) && reader.HasReturnField(listName)))
                {
                    object value = null;
                    // List properties: with a list name the JSON is {listName:{itemName:[...]}},
                    // without one {itemName:[...]}; e.g. [XmlArray("products")] plus
                    // [XmlArrayItem("product")] on List<Product> reads
                    // {"products":{"product":[{..},{..}]}} into two Product objects.
                    if (attr.ListType != null)
                    {
                        if (!String.IsNullOrEmpty(listName))
                        {
                            value = reader.GetListObjects(listName, itemName, attr.ListType, IxvonexJsonConvert);
                        }
                        else
                        {
                            value = reader.GetListObjects(itemName, attr.ListType, IxvonexJsonConvert);
                        }
                    }
                    else
                    {
                        // Any failure reading or converting one scalar or nested field is rethrown
                        // with that field's item name in the message and the cause as the inner
                        // exception.
                        try
                        {
                            // A JSON number 5 becomes the string "5".
                            if (typeof(String) == attr.ItemType)
                            {
                                Object obj = reader.GetPrimitiveObject(itemName);
                                if (obj != null)
                                {
                                    value = obj.ToString();
                                }
                            }
                            else if (typeof(Int64) == attr.ItemType)
                            {
                                Object obj = reader.GetPrimitiveObject(itemName);
                                if (obj != null)
                                {
                                    // A numeric string such as "42" also becomes 42.
                                    value = Convert.ToInt64(obj);
                                }
                            }
                            else if (typeof(Boolean) == attr.ItemType)
                            {
                                // Not converted: the setter receives the value exactly as the JSON
                                // library produced it.
                                value = reader.GetPrimitiveObject(itemName);
                            }
                            else if (typeof(string[]) == attr.ItemType)
                            {
                                Object obj = reader.GetPrimitiveObject(itemName);
                                // A value that is not a JSON array leaves the property unset;
                                // elements are stored as their ToString text.
                                if (obj != null && obj is Jayrock.Json.JsonArray)
                                {
                                    Jayrock.Json.JsonArray jsonArray = obj as Jayrock.Json.JsonArray;
                                    string[] array = new string[jsonArray.Count];
                                    for (int i = 0; i < jsonArray.Count; i++)
                                    {
                                        array[i] = jsonArray[i].ToString();
                                    }
                                    value = array;
                                }
                            }
                            else
                            {
                                // Any other type is read as a nested object; a missing field, a
                                // non-object or an empty object gives null.
                                value = reader.GetReferenceObject(itemName, attr.ItemType, IxvonexJsonConvert);
                            }
                        }
                        catch (Exception e)
                        {
                            throw new Exception("转换" + itemName + "时报错。", e);
                        }
                    }
                    if (value != null)
                    {
                        if (baseRsp == null)
                        {
                            baseRsp = Activator.CreateInstance(type);
                        }
                        attr.Method.Invoke(baseRsp, new object[] { value });
                    }
                }
            }
            return baseRsp;
        };

        /// <summary>
        /// A body whose top level is not a JSON object, or that has no mapped fields, yields a new
        /// T from its parameterless constructor; Body is set to the raw text before returning.
        /// </summary>
        public T Parse(string body)
        {
            T rsp = default(T);
            IDictionary json = Jayrock.Json.Conversion.JsonConvert.Import(body) as IDictionary;
            if (json != null)
            {
                IIxvonexReader reader = new IxvonexJsonReader(json);
                rsp = (T)IxvonexJsonConvert(reader, typeof(T));
            }

            if (rsp == null)
            {
                rsp = (T)Activator.CreateInstance<T>();
            }

            if (rsp != null)
            {
                rsp.Body = body;
            }
            return rsp;
        }
        /// <summary>
        /// Keeps only properties carrying [XmlElement] or [XmlArray]; [XmlElement] supplies the
        /// item name, otherwise [XmlArrayItem] supplies the item name and [XmlArray] the list name.
        /// </summary>
        private static Dictionary<string, IxvonexAttribute> GetIxvonexAttributes(Type type)
        {
            Dictionary<string, IxvonexAttribute> attrDic = attrs[type.FullName] as Dictionary<string, IxvonexAttribute>;
            if (attrDic != null)
            {
                return attrDic;
            }

            attrDic = new Dictionary<string, IxvonexAttribute>();
            PropertyInfo[] infos = type.GetProperties();
            foreach (PropertyInfo info in infos)
            {
                IxvonexAttribute attr = new IxvonexAttribute();
                attr.Method = info.GetSetMethod();

                XmlElementAttribute[] attrItemArray = info.GetCustomAttributes(typeof(XmlElementAttribute), true) as XmlElementAttribute[];
                if (attrItemArray != null && attrItemArray.Length > 0)
                {
                    attr.ItemName = attrItemArray[0].ElementName;
                }
                if (attr.ItemName == null)
                {
                    XmlArrayItemAttribute[] itemArray = info.GetCustomAttributes(typeof(XmlArrayItemAttribute), true) as XmlArrayItemAttribute[];
                    if (itemArray != null && itemArray.Length > 0)
                    {
                        attr.ItemName = itemArray[0].ElementName;
                    }

                    XmlArrayAttribute[] listArray = info.GetCustomAttributes(typeof(XmlArrayAttribute), true) as XmlArrayAttribute[];
                    if (listArray != null && listArray.Length > 0)
                    {
                        attr.ListName = listArray[0].ElementName;
                    }

                    // Body and IsError on IxvonexResponse carry none of these attributes, so they
                    // are never read from JSON.
                    if (attr.ListName == null)
                    {
                        continue;
                    }
                }
                // Any generic type is read as a list of its first type argument, so List<Product>
                // gives ListType Product; arrays are not generic and keep ItemType.
                if (info.PropertyType.IsGenericType)
                {
                    Type[] argTypes = info.PropertyType.GetGenericArguments();
                    attr.ListType = argTypes[0];
                }
                else
                {
                    attr.ItemType = info.PropertyType;
                }

                attrDic.Add(info.Name, attr);
            }

            // The map is built outside the lock, so two threads may build one at once; the second
            // check keeps the first one stored, and the other thread returns its own equal copy.
            if (!attrs.ContainsKey(type.FullName))
            {
                lock (lockObj)
                {
                    if (!attrs.ContainsKey(type.FullName))
                    {
                        attrs.Add(type.FullName, attrDic);
                    }
                }
            }
            return attrDic;
        }
    }
}
