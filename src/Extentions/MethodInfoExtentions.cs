/*
 * Wraps a reflected method in a strongly typed delegate, choosing an Action type for void methods
 * and a Func type otherwise.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Sytevo.CommonLib.Extentions
{
    public static class MethodInfoExtentions
    {
        //Định nghĩa hàm chuyển đổi MethodInfo thành Func (hàm phục vụ cho gNoSql)
        public static Delegate CreateDelegateExt(this MethodInfo methodInfo, object target)
        {
            Func<Type[], Type> getType;
            var isAction = methodInfo.ReturnType.Equals(typeof(void));
            var types = methodInfo.GetParameters().Select(p => p.ParameterType);

            if (isAction)
            {
                getType = Expression.GetActionType;
            }
            else
            {
                getType = Expression.GetFuncType;
                // Func types take the return type as their last generic argument, so int M(string)
                // gives Func<string,int>.
                types = types.Concat(new[] { methodInfo.ReturnType });
            }

            if (methodInfo.IsStatic)
            {
                return Delegate.CreateDelegate(getType(types.ToArray()), methodInfo);
            }

            // Instance methods are bound to target, with the method looked up by name against the
            // built delegate type.
            return Delegate.CreateDelegate(getType(types.ToArray()), target, methodInfo.Name);
        }
    }
}
