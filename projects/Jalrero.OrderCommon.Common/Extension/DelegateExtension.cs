/*
 * Runs hook methods defined on attributes that decorate a delegate's method. InvokeAttributeMethod
 * finds, on each such attribute, the public instance methods marked with a given marker attribute
 * type and invokes them with the supplied arguments. ExecuteAttributeDynamicInvoke wraps each call
 * in the invocation list with "executing" hooks before it and "executed" hooks after it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;


namespace Jalrero.OrderCommon.Common.Extension
{
	public static class DelegateExtension
	{
        /// <summary>
        /// 执行多个特性方法
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="delegate"></param>
        /// <param name="ts"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static T ExecuteAttributeMethod<T>(this T @delegate, Type[] ts, object[] parameters) where T : System.Delegate
        {
            foreach (Type t in ts)
            {
                // Hook return values are discarded here; the delegate is returned so that calls
                // can be chained.
                @delegate.InvokeAttributeMethod(t, parameters);
            }
            return @delegate;
        }

        public static object[] InvokeAttributeMethod<T>(this T @delegate, Type t, object[] parameters) where T : System.Delegate
        {
            var data = new List<object>();
            // On a multicast delegate, Method is the last target's method, so only that method's
            // attributes are searched.
            foreach (Attribute item in System.Attribute.GetCustomAttributes(@delegate.Method))
            {
                foreach (MethodInfo method in item.GetType().GetMethods(BindingFlags.DeclaredOnly
                    | BindingFlags.Instance | BindingFlags.Public))
                {
                    // Only methods declared on the attribute's own class count. parameters must
                    // fit each hook's signature or MethodInfo.Invoke throws.
                    if (method.GetCustomAttributes(t, false).Length > 0)
                    {
                        data.Add(method.Invoke(item, parameters));
                    }
                }
            }
            return data.ToArray();
        }

        public static object ExecuteAttributeDynamicInvoke<T>(this T @delegate, Type[] OnActionExecuting, Type[] OnResultExecuted, object[] parameters, object[] paraExecuting, object[] paraExecuted) where T : System.Delegate
        {
            object obj = new object();

            foreach (var item in @delegate.GetInvocationList())
            {
                foreach (Type t in OnActionExecuting)
                {
                    item.InvokeAttributeMethod(t, paraExecuting);
                }
                // Each target is called separately; the value kept is that of the last delegate in
                // the list, and exceptions arrive wrapped in TargetInvocationException.
                obj = item.Method.Invoke(item.Target, parameters);
                foreach (Type t in OnResultExecuted)
                {
                    item.InvokeAttributeMethod(t, paraExecuted);
                }
            }
            return obj;
        }
	}
}
