/*
 * Keeps user name and job id per thread in ThreadStatic fields and, separately, per async flow in
 * AsyncLocal fields.
 */
using System;
using System.Threading;

namespace DalteTo
{
    public class ThreadSpecific
    {
        [ThreadStatic]
        public static string UserName;
        [ThreadStatic]
        public static ulong JobId;

        public static AsyncLocal<String> UserNameAsync = new AsyncLocal<String>();
        public static AsyncLocal<ulong> JobIdAsync = new AsyncLocal<ulong>();

    }
}
