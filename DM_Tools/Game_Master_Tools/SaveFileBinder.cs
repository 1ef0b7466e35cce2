using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;

namespace DM_Tools.Game_Master_Tools
{
    /// <summary>
    /// Reads back only what the app saves (its own classes, their lists, text and numbers) from a campaign or
    /// monster file; a file that names any other type is refused before anything in it is made.
    /// </summary>
    public class SaveFileBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // throwOnError is false, so an unresolved type comes back as null and is refused below
            // like a disallowed one.
            Type type = Type.GetType(typeName + ", " + assemblyName, KnownAssembly, null, false);
            if (type == null || !Allowed(type))
                throw new SerializationException("Not a DM Tools save: " + typeName);
            return type;
        }

        // Only the app's own assembly and the runtime's core library are looked in; no other is loaded.
        static Assembly KnownAssembly(AssemblyName name)
        {
            if (name.Name == typeof(Campaign).Assembly.GetName().Name)
                return typeof(Campaign).Assembly;
            // Both names are accepted because core types may be recorded under either assembly
            // name.
            if (name.Name == "mscorlib" || name.Name == typeof(object).Assembly.GetName().Name)
                return typeof(object).Assembly;
            return null;
        }

        static bool Allowed(Type type)
        {
            // Arrays are checked by element type, and nested arrays recursively.
            if (type.IsArray)
                return Allowed(type.GetElementType());
            if (type.IsGenericType)
                return type.GetGenericTypeDefinition() == typeof(List<>) && Allowed(type.GetGenericArguments()[0]);
            return type.Assembly == typeof(Campaign).Assembly || type.IsPrimitive || type == typeof(string) || type == typeof(StringBuilder);
        }
    }
}
