/*
 * Limits the types a BinaryFormatter may create while reading saved data. A type name resolves
 * only if it is a type in this assembly's namespace or a sub-namespace, if it is Bitmap, or if it
 * is an mscorlib primitive, string, or array of either. Any other name, or a null one, throws
 * SerializationException.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace MELLATIA
{
    /// <summary>
    /// 只允许反序列化本程序的数据类型、位图和基本类型
    /// </summary>
    internal sealed class AppDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == null)
                throw new SerializationException("Type not allowed.");

            // The trailing dot stops a namespace such as "MELLATIAX" from matching.
            string ns = typeof(AppDatas).Namespace + ".";
            if (typeName.StartsWith(ns, StringComparison.Ordinal))
            {
                Type t = typeof(AppDatas).Assembly.GetType(typeName);
                if (t != null)
                    return t;
            }

            if (typeName == typeof(Bitmap).FullName)
                return typeof(Bitmap);

            if (assemblyName != null && assemblyName.StartsWith("mscorlib", StringComparison.Ordinal))
            {
                Type t = typeof(object).Assembly.GetType(typeName);
                Type element = t;
                // Strips every array rank, so int[][] is checked as int; object[] reduces to
                // object, which is not primitive, so it throws.
                while (element != null && element.IsArray)
                    element = element.GetElementType();
                if (element != null && (element.IsPrimitive || element == typeof(string)))
                    return t;
            }

            throw new SerializationException("Type not allowed: " + typeName);
        }
    }
}
