/*
 * Routes named messages to registered IColleague objects. Register files a colleague under each
 * message name in a MultiDictionary. NotifyColleagues then calls OnMessageNotification on every
 * colleague under that name, in registration order. A colleague registered twice for one message
 * is notified twice, and a message nobody registered is ignored.
 */
using System;
using System.Collections.Generic;

namespace urDrive.Utility
{
    public class Messenger
	{
        public void Register(IColleague colleague, IEnumerable<string> messages)
        {
            foreach (var message in messages)
            {
                _internalList.AddValue(message, colleague);
            }
        }

        public void NotifyColleagues(string message, object args = null)
        {
            if (_internalList.ContainsKey(message))
            {
                foreach (var item in _internalList[message])
                {
                    item.OnMessageNotification(message, args);
                }
            }
        }

        private MultiDictionary<string, IColleague> _internalList = new MultiDictionary<string, IColleague>();
    }

    /// <summary>
    /// Dictionary whose values are lists. A list is created on the first add to a key, and
    /// RemoveValue or RemoveAllValue drop the key once its list becomes empty.
    /// </summary>
    public class MultiDictionary<T, K> : Dictionary<T, List<K>>
    {
        private void EnsureKey(T key)
        {
            if (!this.ContainsKey(key))
            {
                this[key] = new List<K>(1);
            }
            else if (this[key] == null)
            {
                this[key] = new List<K>(1);
            }
        }

        public void AddValue(T key, K newItem)
        {
            EnsureKey(key);

            this[key].Add(newItem);
        }

        public void AddValues(T key, IEnumerable<K> newItems)
        {
            EnsureKey(key);

            this[key].AddRange(newItems);
        }

        /// <summary>
        /// Returns true whenever the key exists, even if the value was not in its list.
        /// </summary>
        public bool RemoveValue(T key, K value)
        {
            if (!this.ContainsKey(key))
            {
                return false;
            }

            this[key].Remove(value);

            if (this[key].Count == 0)
            {
                this.Remove(key);
            }

            return true;
        }

        public bool RemoveAllValue(T key, Predicate<K> match)
        {
            if (!this.ContainsKey(key))
            {
                return false;
            }

            this[key].RemoveAll(match);

            if (this[key].Count == 0)
            {
                this.Remove(key);
            }
            return true;
        }
    }
}
