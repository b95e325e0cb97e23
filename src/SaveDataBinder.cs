/*
 * Limits which types BinaryFormatter may create while reading save data. Each type name in the
 * stream is resolved and checked, and anything unresolved or not allowed throws
 * SerializationException, which stops the load.
 */
using System;
using System.Runtime.Serialization;

public sealed class SaveDataBinder : SerializationBinder
{
    public override Type BindToType(string assemblyName, string typeName)
    {
        Type type = Type.GetType(typeName + ", " + assemblyName);
        if (type == null)
        {
            throw new SerializationException("Unknown type in save data: " + typeName);
        }
        if (IsAllowed(type))
        {
            return type;
        }
        throw new SerializationException("Type not allowed in save data: " + typeName);
    }

    static bool IsAllowed(Type type)
    {
        if (type.IsArray)
        {
            return IsAllowed(type.GetElementType());
        }
        // A generic type passes only if every argument passes and its open definition does. For
        // example, Dictionary<int, string> passes because int is primitive, string is listed, and
        // Dictionary`2 lives in System.Collections.Generic of the core library.
        if (type.IsGenericType)
        {
            foreach (Type argument in type.GetGenericArguments())
            {
                if (!IsAllowed(argument))
                {
                    return false;
                }
            }
            type = type.GetGenericTypeDefinition();
        }
        if (type.Assembly == typeof(SaveDataBinder).Assembly)
        {
            return true;
        }
        return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
            || (type.Assembly == typeof(object).Assembly && type.Namespace == "System.Collections.Generic");
    }
}
