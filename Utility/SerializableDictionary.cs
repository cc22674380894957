using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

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
}
