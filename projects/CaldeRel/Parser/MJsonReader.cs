/*
 * Reads fields from a parsed JSON object held as a non-generic IDictionary and exposes them
 * through IReader. Plain values are returned as stored. Nested objects, and arrays of objects, are
 * passed to the caller's DTopConvert delegate, each wrapped in a new MJsonReader, so conversion
 * goes one level deeper on each call.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace CaldeRel.Parser
{
    public class MJsonReader : IReader
    {
        private IDictionary json;

        public MJsonReader(IDictionary json)
        {
            this.json = json;
        }

        public bool HasReturnField(object name)
        {
            return json.Contains(name);
        }

        public object GetPrimitiveObject(object name)
        {
            return json[name];
        }

        public object GetReferenceObject(object name, Type type, DTopConvert convert)
        {
            // A missing key, a value that is not an object, or an empty object yields null without
            // calling convert.
            IDictionary data = json[name] as IDictionary;
            if (data != null && data.Count > 0)
            {
                return convert(new MJsonReader(data), type);
            }
            return null;
        }

        public IList GetListObjects(string listName, string itemName, Type type, DTopConvert convert)
        {
            IList list = null;
            IList data = json[listName] as IList;
            // The count checked is the outer object's, not the array's, so an empty array gives an
            // empty typed list, while a missing or non-array value leaves the result null.
            if (data != null && json.Count > 0)
            {
                Type listType = typeof(List<>);
                // For type Foo this builds an empty List<Foo>.
                Type genericListType = listType.MakeGenericType(type);
                //IList方式
                list = Activator.CreateInstance(genericListType) as IList;
                foreach (var dataChild in data)
                {
                    // Objects are converted and null results are dropped. Nested arrays are
                    // skipped, and plain values are added as they are.
                    if (typeof(IDictionary).IsAssignableFrom(dataChild.GetType()))
                    {
                        IDictionary child = dataChild as IDictionary;
                        object o = convert(new MJsonReader(child), type);
                        if (o != null)
                        {
                            list.Add(o);
                        }
                    }
                    else if (!typeof(IList).IsAssignableFrom(dataChild.GetType()))
                    {
                        list.Add(dataChild);
                    }
                }
            }
            return list;
        }
    }
}
