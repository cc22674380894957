/*
 * A Dictionary whose *Locked methods check, add, remove and clear keys under one private lock
 * object, so callers on different threads can change the set of keys without two adds of the same
 * key racing. Members inherited from Dictionary, such as the indexer, Add and Remove, do not take
 * that lock.
 */
using System.Collections.Generic;

namespace urDrive.Business
{
    public class LockedDirtyList<Tkey, Tvalue>
        : Dictionary<Tkey, Tvalue>
    {
        #region variable define

        /// <summary>
        /// Private lock shared by every *Locked method; it is never exposed, so only this class's
        /// methods can hold it.
        /// </summary>
        private object locker;

        #endregion

        #region Lifecircle method

        public LockedDirtyList()
        {
            this.locker = new object();
        }

        #endregion

        #region public method

        /// <summary>
        /// 外部使用的ContainsKey方法
        /// </summary>
        /// <param name="_key"></param>
        /// <returns></returns>
        public bool ContainsKeyLocked(Tkey _key)
        {
            lock (this.locker)
            {
                if (this.ContainsKey(_key))
                {
                    return true;
                }
                
            }
            return false;
        }

        /// <summary>
        /// Add一项,如果已经存在于list，则忽略
        /// </summary>
        /// <param name="_key"></param>
        /// <param name="_value"></param>
        public bool AddLocked(Tkey _key, Tvalue _value)
        {
            lock (this.locker)
            {
                // The check and the Add run under one lock, so a key added by another thread
                // between them cannot make Add throw; an existing key keeps its old value and
                // false is returned.
                if (this.ContainsKeyUnlocked(_key))
                {
                    return false;
                }
                this.Add(_key, _value);

                return true;
            }
        }

       
        /// <summary>
        /// 删除项
        /// </summary>
        /// <param name="_key"></param>
        public bool removeLocked(Tkey _key)
        {
            lock (this.locker)
            {
                // An absent key returns false instead of calling Remove.
                if (!this.ContainsKeyUnlocked(_key))
                {
                    return false;
                }
                this.Remove(_key);

                return true;
            }
        }

        /// <summary>
        /// 清空
        /// </summary>
        public void clearAllLocked()
        {
            lock (this.locker)
            {
                this.Clear();
            }
        }

        #endregion

        #region private method

        /// <summary>
        /// 内部使用的ContainsKey方法
        /// </summary>
        /// <param name="_key"></param>
        /// <returns></returns>
        private bool ContainsKeyUnlocked(Tkey _key)
        {
            if (this.ContainsKey(_key))
            {
                return true;
            }

            return false;
        }

        #endregion
    }
}
