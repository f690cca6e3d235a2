/*
 * Gives the JSON parser read access to one level of an imported JSON object held as an
 * IDictionary. Nested objects and list items get a new reader over their own dictionary, and the
 * conversion delegate passed in turns each one into an object of the requested type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Ixvonex.Api.Parser;

namespace Ixvonex.Api.Parser
{
    public class IxvonexJsonReader : IIxvonexReader
    {
        private IDictionary json;
        public IxvonexJsonReader(IDictionary json)
        {
            this.json = json;
        }
        /// <summary>
        /// Tests key presence only, so a key mapped to null counts as present.
        /// </summary>
        public bool HasReturnField(Object name)
        {
            return json.Contains(name);
        }
        public object GetPrimitiveObject(Object name)
        {
            return this.json[name];
        }
        /// <summary>
        /// Returns null unless the field is a JSON object with at least one key, so {} and scalars
        /// both give null.
        /// </summary>
        public object GetReferenceObject(Object name, Type type, DIxvonexConvert convert)
        {
            IDictionary refJson = json[name] as IDictionary;
            if (refJson != null && refJson.Count > 0)
            {
                return convert(new IxvonexJsonReader(refJson), type);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Reads the wrapped form {listName:{itemName:[...]}} into a List&lt;type&gt; built by
        /// reflection; returns null, not an empty list, when the wrapper or the array is missing,
        /// empty or of another shape.
        /// </summary>
        public IList GetListObjects(string listName, string itemName, Type type, DIxvonexConvert convert)
        {
            IList list = null;
            IDictionary listJson = json[listName] as IDictionary;
            if (listJson != null && listJson.Count > 0)
            {
                IList itemJson = listJson[itemName] as IList;
                if (itemJson != null && itemJson.Count > 0)
                {
                    Type listType = typeof(List<>).MakeGenericType(type);
                    list = Activator.CreateInstance(listType) as IList;
                    foreach (object value in itemJson)
                    {
                        // Object items are converted recursively and dropped if they map to
                        // nothing. Nested arrays and null entries are skipped, and scalars are added as
                        // they are.
                        if (value == null)
                        {
                            continue;
                        }
                        if (typeof(IDictionary).IsAssignableFrom(value.GetType()))
                        {
                            IDictionary refJson = value as IDictionary;
                            object refObj = convert(new IxvonexJsonReader(refJson), type);
                            if (refObj != null)
                            {
                                list.Add(refObj);
                            }
                        }
                        else if (!typeof(IList).IsAssignableFrom(value.GetType()))
                        {
                            // Scalars must already be of the list's element type, because the
                            // non-generic IList.Add of List<T> throws ArgumentException for any
                            // other type.
                            list.Add(value);
                        }
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Reads the unwrapped form {itemName:[...]}, returning null for a missing or empty array
        /// and treating nulls, objects and nested arrays as the wrapped overload does.
        /// </summary>
        public IList GetListObjects(string itemName, Type type, DIxvonexConvert convert)
        {
            IList list = null;
            IList listJson = json[itemName] as IList;
            if (listJson != null && listJson.Count > 0)
            {
                Type listType = typeof(List<>).MakeGenericType(type);
                list = Activator.CreateInstance(listType) as IList;
                foreach (object value in listJson)
                {
                    if (value == null)
                    {
                        continue;
                    }
                    if (typeof(IDictionary).IsAssignableFrom(value.GetType()))
                    {
                        IDictionary refJson = value as IDictionary;
                        object refObj = convert(new IxvonexJsonReader(refJson), type);
                        if (refObj != null)
                        {
                            list.Add(refObj);
                        }
                    }
                    else if (!typeof(IList).IsAssignableFrom(value.GetType()))
                    {
                        // Unlike the wrapped overload, scalars are stored as their ToString text,
                        // so this form suits string elements; [1,2] into List<string> gives "1"
                        // and "2".
                        list.Add(value.ToString());
                    }
                }
            }
            return list;
        }
    }
}
