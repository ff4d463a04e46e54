// Stands in for ServiceStack's ModelConfig<T>.Id and IdUtils.GetId: the configured id function
// for T, else the entity's Id property.
using System;
using System.Reflection;

namespace ServiceStack
{
    public static class ModelConfig<T>
    {
        internal static Func<T, object> IdFn;

        public static void Id(Func<T, object> getIdFn)
        {
            IdFn = getIdFn;
        }
    }

    public static class IdUtils
    {
        public static object GetId<T>(T entity)
        {
            if (ModelConfig<T>.IdFn != null) return ModelConfig<T>.IdFn(entity);
            PropertyInfo property = entity.GetType().GetProperty("Id");
            return property == null ? null : property.GetValue(entity);
        }
    }
}
