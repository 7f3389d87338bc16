using System;
using System.Threading;

namespace DalteTo
{
    /// <summary>
    /// Holds at most one lock on the shared ReaderWriterLockSlim and releases it on Dispose; meant
    /// for a using block after calling ReadLock, WriteLock or UpgradeLock.
    /// </summary>
    public class ReadWriterLockMgr: IDisposable
    {
        private enum LockTypes { None = 0, Read, Write, Upgrade };

        private ReaderWriterLockSlim m_lockObj;
        private LockTypes m_lockType;


        #region Dispose Protected Implementation
        // Invoked by Dispose method in explicit dispose or in finalizer in implicit dispose.
        // isDisposing specifies other object reference should be valid or not.
        // True in manual/direct dispose so dispose other managed objects.
        // False in runtime managed dispose so other object handle may not be valid.
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Explicit disposal releases any held lock. The finalizer only drops the reference, since
        /// another thread's lock state must not be touched from the finalizer thread.
        /// </summary>
        public void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                ExitLock();
            }
            else
            {
                m_lockObj = null;
            }
        }
        #endregion

        public ReadWriterLockMgr(ReaderWriterLockSlim lockObj)
        {
            m_lockObj = lockObj;            
        }

        public void ReadLock()
        {
            m_lockObj.EnterReadLock();
            m_lockType = LockTypes.Read;
        }

        public void WriteLock()
        {
            m_lockObj.EnterWriteLock();
            m_lockType = LockTypes.Write;
        }

        public void UpgradeLock()
        {
            m_lockObj.EnterUpgradeableReadLock();
            m_lockType = LockTypes.Upgrade;
        }

        /// <summary>
        /// Returns false when no lock is held, so calling it twice or disposing after a manual exit
        /// does nothing. The type is reset so a later Dispose does not exit again.
        /// </summary>
        public bool ExitLock()
        {
            switch (m_lockType)
            {
                case LockTypes.Read:
                    m_lockObj.ExitReadLock();
                    m_lockType = LockTypes.None;
                    return true;
                case LockTypes.Write:
                    m_lockObj.ExitWriteLock();
                    m_lockType = LockTypes.None;
                    return true;
                case LockTypes.Upgrade:
                    m_lockObj.ExitUpgradeableReadLock();
                    m_lockType = LockTypes.None;
                    return true;
                default:
                    return false;
            }
        }

        ~ReadWriterLockMgr()
        {
            Dispose(false);
        }
    }
}
