/*
 * Exposes a parsed JSON object, held as an IDictionary, through IReader so a converter can pull
 * fields by name. Primitive values come back as stored, while nested objects and object lists are
 * wrapped in a new VJsonReader and handed to the supplied DTopConvert, so conversion recurses one
 * level at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace PelleVio.Parser
{
    public class VJsonReader : IReader
    {
        private IDictionary json;

        public VJsonReader(IDictionary json)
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
            // A missing value, a value that is not an object, or an empty object all give null
            // instead of a converted instance.
            IDictionary map = json[name] as IDictionary;
            if (map != null && map.Count > 0)
            {
                return convert.Invoke(new VJsonReader(map), type);
            }
            return null;
        }

        public IList GetListObjects(string listName, string itemName, Type type, DTopConvert convert)
        {

            IList list = null;
            IList mapList = json[listName] as IList;
            if (mapList != null && json.Count > 0)
            {                
                // The result is created by reflection as List<type>, so for example type =
                // typeof(ItemDetails) yields a List<ItemDetails> typed for the caller.
                Type listType = typeof(List<>);
                Type constructed = listType.MakeGenericType(new Type[]{type});
                list = (IList)Activator.CreateInstance(constructed);
                foreach (Object map in mapList)
                {
                    // Object entries are converted and dropped if the converter returns null.
                    // Nested arrays and null entries are skipped, and any other value is added as it is.
                    if (map == null)
                    {
                        continue;
                    }
                    if (typeof(IDictionary).IsAssignableFrom(map.GetType()))
                    {
                        IDictionary dicMap = (IDictionary)map;
                        object targetObj = convert.Invoke(new VJsonReader(dicMap), type);
                        if (targetObj != null)
                        {
                            list.Add(targetObj);
                        }
                    }
                    else if (typeof(IList).IsAssignableFrom(map.GetType()))
                    {
                        continue;
                    }
                    else
                    {
                        list.Add(map);
                    }
                }
            }
            // Null comes back when the value under listName is not an IList, so callers must check
            // for null as well as for an empty list.
            return list;
        }
    }
}
