/*
 * Helpers for IDictionary: reading the first value, upserting, building nested string-keyed
 * service maps, and copying keys or values into new lists. AddService keeps one inner
 * Dictionary<string, object> per outer key and merges into it across calls.
 */
using System;
using System.Collections.Generic;


namespace Jalrero.OrderCommon.Common.Extension
{
	public static class DictionaryExtension
	{
        /// <summary>
        /// Returns null for an empty dictionary; which entry comes first follows the dictionary's
        /// own enumeration order.
        /// </summary>
        public static T GetFirstValue<TT,T>(this IDictionary<TT, T> obj) where T:class
        {
            T data = null;
            foreach (var item in obj)
            {
                data = item.Value;
                break;
            }
            return data;
        }
        /// <summary>
        /// 新增值
        /// </summary>
        /// <param name="dic"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static IDictionary<string, object> Adds(this IDictionary<string, object> dic, string key, object value)
        {
            // Null or empty keys are ignored; an existing key is overwritten rather than throwing,
            // as Add would.
            if (string.IsNullOrEmpty(key))
            {
                return dic;
            }
            if (dic.ContainsKey(key))
            {
                dic[key] = value;
            }
            else
            {
                dic.Add(key, value);
            }
            return dic;
        }
        public static IDictionary<string, object> AddService(this IDictionary<string, object> dic, string key, object value)
        {
           // Stores value under the inner key "value", so dic[key] becomes {"value": value}.
           return AddService(dic,key,"value",value);
        }

        public static IDictionary<string, object> AddService(this IDictionary<string, object> dic, string key, string keyvalue, object value)
        {
            var dataObject = new Dictionary<string, object>();
            if (dic.ContainsKey(key))
            {
                var temp = dic[key];
                // An existing inner dictionary is reused and mutated in place; any other kind of
                // value under key is replaced by a new dictionary.
                if (temp != null && temp is Dictionary<string, object>)
                {
                    dataObject = (Dictionary<string, object>)temp;
                }
            }
            if (value != null)
            {
                dataObject[keyvalue] = value;
            }
            else
            {
                // A null value clears the whole inner map, not just keyvalue: after
                // AddService("a","x",1) and AddService("a","y",2), dic["a"] is {x:1,y:2}, and
                // AddService("a","x",null) then leaves {}.
                dataObject = new Dictionary<string, object>();
            }
            dic[key] = dataObject;
            return dic;
        }

        /// <summary>
        /// 获取所有的values
        /// </summary>
        /// <typeparam name="Tkey"></typeparam>
        /// <typeparam name="Tvalue"></typeparam>
        /// <param name="dic"></param>
        /// <returns></returns>
        public static IList<Tvalue> GetAllValues<Tkey,Tvalue>(this IDictionary<Tkey, IList<Tvalue>> dic)
        {
            IList<Tvalue> list = new List<Tvalue>();
            foreach (var item in dic.Values)
            {
                foreach (var val in item)
                {
                    // Deduplicates with List.Contains and default equality, keeping first-seen
                    // order: {k1:[1,2], k2:[2,3]} gives [1,2,3].
                    if (!list.Contains(val))
                    {
                        list.Add(val);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 获取value
        /// </summary>
        /// <typeparam name="Tkey"></typeparam>
        /// <typeparam name="Tvalue"></typeparam>
        /// <param name="dic"></param>
        /// <returns></returns>
        public static IEnumerable<Tvalue> GetAllValues<Tkey, Tvalue>(this IDictionary<Tkey, Tvalue> dic) where Tvalue:class
        {
            // Returns a copy, so later changes to dic do not affect the returned list.
            return new List<Tvalue>(dic.Values);
        }

        /// <summary>
        /// 获取key
        /// </summary>
        /// <typeparam name="Tkey"></typeparam>
        /// <typeparam name="Tvalue"></typeparam>
        /// <param name="dic"></param>
        /// <returns></returns>
        public static IList<Tkey> GetAllKeys<Tkey, Tvalue>(this IDictionary<Tkey, Tvalue> dic)
        {
            return new List<Tkey>(dic.Keys);
        }
    }
}
