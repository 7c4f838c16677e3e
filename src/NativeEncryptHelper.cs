/*
 * Exposes entry points of a native helper library as static P/Invoke methods, each returning the
 * native Int32 result. Callers must allocate every buffer at the size the native side expects,
 * because the arrays are passed through as they are.
 */
using System;
using System.Runtime.InteropServices;
namespace ApiClient
{
    public class NativeEncryptHelper
    {
        /// <summary>
        /// This is a single static value shared by every caller in the process, independent of any
        /// instance.
        /// </summary>
        public static String SharedSetting;

        /// <summary>
        /// SetLastError lets a caller read the native error code through Marshal.GetLastWin32Error
        /// right after a call returns, before another interop call overwrites it.
        /// </summary>
        [DllImport("StsMsgEncryptHelperMT.dll", EntryPoint = "GetPasswordHash", SetLastError = true)]
        public static extern Int32 GetPasswordHash(Byte[] p0, Byte[] p1, Byte[] p2);
        [DllImport("StsMsgEncryptHelperMT.dll", EntryPoint = "CreateRandomKey", SetLastError = true)]
        public static extern Int32 CreateRandomKey(Byte[] p0, UInt32 p1);
        /// <summary>
        /// Byte and UInt32 arrays are blittable, so the marshaler pins them and passes their
        /// addresses; anything the native code writes into them is visible to the caller after the
        /// call.
        /// </summary>
        [DllImport("StsMsgEncryptHelperMT.dll", EntryPoint = "CreateSessionKey", SetLastError = true)]
        public static extern Int32 CreateSessionKey(Byte[] p0, Byte[] p1, Byte[] p2, Byte[] p3, UInt32 p4, Byte[] p5, UInt32 p6);
        [DllImport("StsMsgEncryptHelperMT.dll", EntryPoint = "CreateClientKey", SetLastError = true)]
        public static extern Int32 CreateClientKey(Byte[] p0, UInt32[] p1, Byte[] p2, Byte[] p3, Byte[] p4, UInt32 p5, Byte[] p6, UInt32 p7, Byte[] p8);
        [DllImport("StsMsgEncryptHelperMT.dll", EntryPoint = "VerifyServerKeyData", SetLastError = true)]
        public static extern Int32 VerifyServerKeyData(Byte[] p0, UInt32 p1, Byte[] p2, UInt32 p3, Byte[] p4, UInt32 p5, Byte[] p6, UInt32 p7);
        [DllImport("StsMsgEncryptHelperMT.dll", EntryPoint = "VerifyServerSignature", SetLastError = true)]
        public static extern Int32 VerifyServerSignature(Byte[] p0, UInt32 p1, Byte[] p2, UInt32 p3, Byte[] p4, UInt32 p5);
        [DllImport("StsMsgEncryptHelperMT.dll", EntryPoint = "CreateRsaEncryptData", SetLastError = true)]
        public static extern Int32 CreateRsaEncryptData(Byte[] p0, UInt32 p1, Byte[] p2, UInt32 p3, Byte[] p4, UInt32 p5);
        [DllImport("StsMsgEncryptHelperMT.dll", EntryPoint = "CreateEncryptKey", SetLastError = true)]
        public static extern Int32 CreateEncryptKey(Byte[] p0, Int32 p1, Byte[] p2, Int32 p3, Byte[] p4, Byte[] p5, Byte[] p6);
        public NativeEncryptHelper()
        {
        }
    }
}
