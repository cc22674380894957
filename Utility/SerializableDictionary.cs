using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Reflection;

namespace urDrive.Utility
{
    /// <summary>
    /// A dictionary that BinaryFormatter writes and reads back, as the media cache keeps one per
    /// folder on the drive.
    /// </summary>
    [Serializable]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public SerializableDictionary()
        {
        }

        protected SerializableDictionary(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Lets BinaryFormatter read back only what a folder's media dictionary holds: this program's
    /// own types, the string keys' comparer and the dictionary's key-value pairs. Any other type in
    /// the file stops the read with a SerializationException.
    /// </summary>
    public class MediaMetaBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Assembly program = typeof(MediaMetaBinder).Assembly;
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type != null && (type.Assembly == program || type == EqualityComparer<string>.Default.GetType()
                || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(KeyValuePair<,>) && type.GetGenericArguments()[1].Assembly == program)))
            {
                return type;
            }
            throw new SerializationException("Not a media cache type: " + typeName);
        }
    }
}
