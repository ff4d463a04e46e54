/*
 * Builds Castle DynamicProxy objects whose property getters answer from a source object.
 * Interfaces get a proxy with no target and classes a subclass proxy; each proxy holds its own
 * interceptor, to which its interceptable calls go.
 */
using Castle.DynamicProxy;
using System;

namespace Sytevo.CommonLib
{
    /// <summary>
    /// Makes an object of an interface or abstract type whose property getters read the
    /// same-named members of a source object.
    /// </summary>
    public static class TypeMixer<T>
    {
        /// <summary>
        /// One static generator per T, so Castle can reuse the proxy types it builds.
        /// </summary>
        static readonly ProxyGenerator generator = new ProxyGenerator();

        public static object ExtendWith(Type type, T source)
        {
            var interceptor = new SourceInterceptor(source);
            return type.IsInterface
                ? generator.CreateInterfaceProxyWithoutTarget(type, interceptor)
                : generator.CreateClassProxy(type, interceptor);
        }

        class SourceInterceptor : IInterceptor
        {
            readonly object source;
            public SourceInterceptor(object source) { this.source = source; }

            public void Intercept(IInvocation invocation)
            {
                var method = invocation.Method;
                var returnType = method.ReturnType;
                if (method.IsSpecialName && method.Name.StartsWith("get_"))
                {
                    var value = source.GetFieldValue(method.Name.Substring(4));
                    // A value of another type is converted to the return type, or to the
                    // underlying type for a Nullable. For example, a long 5 for an int? getter
                    // becomes int 5; ChangeType throws for values it cannot convert.
                    if (value != null && !returnType.IsInstanceOfType(value))
                        value = Convert.ChangeType(value, Nullable.GetUnderlyingType(returnType) ?? returnType);
                    // Null becomes the default for value types, such as 0 for int.
                    invocation.ReturnValue = value ?? (returnType.IsValueType ? Activator.CreateInstance(returnType) : null);
                }
                else if (!method.IsAbstract)
                    invocation.Proceed();
                else if (returnType.IsValueType && returnType != typeof(void))
                    invocation.ReturnValue = Activator.CreateInstance(returnType);
            }
        }
    }
}
