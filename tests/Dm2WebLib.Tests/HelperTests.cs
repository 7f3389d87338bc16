/*
 * Unit tests for the library's helper classes: the session bypass check, AES block encryption,
 * Unix time conversion, path checks, the reader-writer lock guard and the constant tables. Each
 * test checks results against fixed values or against the .NET implementation.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using LorraVex;
using Xunit;

namespace DalteTo.Tests
{
    public class HelperTests
    {
        [Fact]
        public void MadeUpOperationsCannotBypassTheSessionCheck()
        {
            // Names not on the bypass list, and also empty and null, all give false.
            Assert.False(NonSecureOperations.canByPassCheck("Reports.ListMadeUpThings"));
            Assert.False(NonSecureOperations.canByPassCheck(""));
            Assert.False(NonSecureOperations.canByPassCheck(null));
        }

        [Fact]
        public void AesEncryptsCbcBlocksAndDecryptsWithTheSameIvArray()
        {
            // Key bytes 1 to 16 and IV bytes 100 to 115; the plain text is 32 zero bytes, two
            // blocks.
            byte[] key = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();
            byte[] iv = Enumerable.Range(100, 16).Select(i => (byte)i).ToArray();
            byte[] plain = new byte[32];
            DorvovikAES aes = new DorvovikAES();

            byte[] cipher = aes.EncryptStringToBytes_Aes(plain, key, iv);
            using (Aes reference = Aes.Create())
            {
                reference.Key = key;
                // Compared with framework CBC using PaddingMode.None, so the cipher text is also
                // 32 bytes and has no padding block.
                Assert.Equal(reference.EncryptCbc(plain, iv, PaddingMode.None), cipher);
            }
            // Decrypting with the same key and IV arrays gives back the 32 zero bytes.
            Assert.Equal(plain, aes.DecryptStringFromBytes_Aes(cipher, key, iv));
        }

        [Fact]
        public void AesRefusesEmptyArguments()
        {
            DorvovikAES aes = new DorvovikAES();
            byte[] block = new byte[16];
            // An empty input, a null key or an empty IV each throw ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => aes.EncryptStringToBytes_Aes(new byte[0], block, block));
            Assert.Throws<ArgumentNullException>(() => aes.EncryptStringToBytes_Aes(block, null, block));
            Assert.Throws<ArgumentNullException>(() => aes.DecryptStringFromBytes_Aes(block, block, new byte[0]));
            // A 15-byte input is not a whole block, so it throws ArgumentException instead.
            Assert.Throws<ArgumentException>(() => aes.EncryptStringToBytes_Aes(new byte[15], block, block));
        }

        [Fact]
        public void UnixTimeConvertsBothWays()
        {
            DateTime day = new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc);
            // 86400 seconds is one day, so it gives the second of January 1970 in UTC.
            Assert.Equal(day, Helpers.UnixTimeToDateTime(86400));
            Assert.Equal(DateTimeKind.Utc, Helpers.UnixTimeToDateTime(0).Kind);
            Assert.Equal(86400, Helpers.DateTimeToUnixTime(day));
            // A local time is converted back to the same seconds, so DateTimeToUnixTime is
            // expected to take the Kind into account.
            Assert.Equal(1700000000, Helpers.DateTimeToUnixTime(Helpers.UnixTimeToDateTime(1700000000).ToLocalTime()));
        }

        [Fact]
        public void WildcardsAndInvalidCharsMakeAPathInvalid()
        {
            // The '*' and '?' wildcards and the NUL character each make a path invalid; null
            // counts as valid.
            Assert.True(AppConf.containsInvalidPathChar("/data/*.txt"));
            Assert.True(AppConf.containsInvalidPathChar("/data/file?.txt"));
            Assert.True(AppConf.containsInvalidPathChar("/data/a\0b"));
            Assert.False(AppConf.containsInvalidPathChar("/data/file.txt"));
            Assert.False(AppConf.containsInvalidPathChar(null));
        }

        [Fact]
        public void LockGuardReleasesTheLockItHolds()
        {
            ReaderWriterLockSlim lockObj = new ReaderWriterLockSlim();
            // Disposing the guard must release whatever lock it still holds.
            using (ReadWriterLockMgr guard = new ReadWriterLockMgr(lockObj))
            {
                guard.ReadLock();
                Assert.True(lockObj.IsReadLockHeld);
                // The first ExitLock releases the read lock and returns true; the second has
                // nothing to release and returns false.
                Assert.True(guard.ExitLock());
                Assert.False(guard.ExitLock());
                guard.UpgradeLock();
                Assert.True(lockObj.IsUpgradeableReadLockHeld);
            }
            // Leaving the using block has released the upgradeable lock taken inside it.
            Assert.False(lockObj.IsUpgradeableReadLockHeld);
            using (ReadWriterLockMgr guard = new ReadWriterLockMgr(lockObj))
            {
                guard.WriteLock();
                Assert.True(lockObj.IsWriteLockHeld);
            }
            Assert.False(lockObj.IsWriteLockHeld);
        }

        [Fact]
        public void TablesAreBuiltAtStart()
        {
            // File states 10, 11, 15 and 16 count as failed, and 12, 13 and 14 as succeeded.
            Assert.Equal(new[] { "10", "11", "15", "16" }, DM2Constants.JOBFAILEDFILESTATES);
            Assert.Equal(new[] { "12", "13", "14" }, DM2Constants.JOBSUCCESSFILESTATES);
            // Only the start and end of the string are checked.
            Assert.StartsWith(";;SX1X5X1;SX1X5X2;", SecurityConstants.WELLKNOWNSIDSTRING);
            Assert.EndsWith(";SX1X5X32X561", SecurityConstants.WELLKNOWNSIDSTRING);
            // A newly built mapping is found, so the test relies on AppTypeMapping comparing equal
            // by name and value.
            Assert.Contains(new AppTypeMapping("CV_APPTYPE_CLOUD_APPS", 134), AppTypes.FILEAPPTYPEMAPPING);
            // No two entries share an appTypeValue.
            Assert.Equal(AppTypes.FILEAPPTYPEMAPPING.Length, AppTypes.FILEAPPTYPEMAPPING.Select(item => item.appTypeValue).Distinct().Count());
            Assert.Equal(4, new CustomException(4, "failed").ErrorCode);
        }
    }
}
