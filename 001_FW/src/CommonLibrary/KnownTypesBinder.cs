using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace AppFrameWork
{
    /// <summary>
    /// Binder for a BinaryFormatter that reads a saved file: only the types that the
    /// file is written with are built from it; any other type named in the file is refused.
    /// Types are matched by name, without the assembly names that the file carries.
    /// </summary>
    public class KnownTypesBinder : SerializationBinder
    {
        private readonly Type[] m_KnownTypes;

        public KnownTypesBinder(params Type[] knownTypes)
        {
            m_KnownTypes = knownTypes;
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type knownType = m_KnownTypes.FirstOrDefault(type => WithoutAssemblyNames(type.FullName) == WithoutAssemblyNames(typeName));
            if (knownType == null)
                throw new SerializationException("Type not expected in this file: " + typeName);
            return knownType;
        }

        private static string WithoutAssemblyNames(string typeName)
        {
            return Regex.Replace(typeName, @", [^\[\]]*", "");
        }
    }
}
