/*
 * Copies text and numbers out of native memory into managed strings and arrays, and lends managed
 * text to native calls as temporary null-terminated buffers. The readers only copy: the caller
 * keeps ownership of every native pointer, and a zero length or count never touches the pointer.
 * Call allocates, fills and frees its buffer around a single callback.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace GeoSigmaDrawLib
{
    /// <summary>
    /// 托管与本地文本、数组之间的转换
    /// </summary>
    public static class MarshalHelper
    {
        /// <summary>
        /// 读取本地返回的 BSTR，不释放它；空指针得到 null
        /// </summary>
        public static string GetString(IntPtr ptr)
        {
            if (ptr == IntPtr.Zero)
            {
                return null;
            }

            return Marshal.PtrToStringBSTR(ptr);
        }

        /// <summary>
        /// 按 UTF-8 读取 length 个字节
        /// </summary>
        public static string GetUtf8String(IntPtr ptr, int length)
        {
            return Encoding.UTF8.GetString(ToBytes(ptr, length));
        }

        /// <summary>
        /// 按 GBK(GB2312) 读取 length 个字节
        /// </summary>
        public static string GetGbkString(IntPtr ptr, int length)
        {
            // On .NET Core and later, the GB2312 code page is available only after
            // CodePagesEncodingProvider has been registered; otherwise GetEncoding throws.
            return Encoding.GetEncoding("GB2312").GetString(ToBytes(ptr, length));
        }

        /// <summary>
        /// 按系统默认字符集读取 length 个字节
        /// </summary>
        public static string PtrToCharsetString(IntPtr ptr, int length)
        {
            // Encoding.Default is the system ANSI code page on .NET Framework but always UTF-8 on
            // .NET Core, so the same bytes can decode differently depending on the runtime.
            return Encoding.Default.GetString(ToBytes(ptr, length));
        }

        /// <summary>
        /// A count of 0 returns an empty array without reading ptr, so a null pointer is accepted
        /// in that case; a negative count throws when the array is created.
        /// </summary>
        public static double[] ToDoubleArray(IntPtr ptr, int count)
        {
            double[] values = new double[count];
            if (count > 0)
            {
                Marshal.Copy(ptr, values, 0, count);
            }

            return values;
        }

        /// <summary>
        /// 把文本按系统默认字符集复制到本地内存，把指针和字节数交给 func，调用后释放
        /// </summary>
        public static T Call<T>(string text, Func<IntPtr, int, T> func)
        {
            byte[] bytes = Encoding.Default.GetBytes(text);
            // One extra byte holds the terminating zero, so native code can read the buffer as a C
            // string, while func receives the length without it: "ab" becomes 2 bytes in a 3-byte
            // buffer and func gets 2.
            IntPtr buffer = Marshal.AllocHGlobal(bytes.Length + 1);
            try
            {
                Marshal.Copy(bytes, 0, buffer, bytes.Length);
                Marshal.WriteByte(buffer, bytes.Length, 0);
                return func(buffer, bytes.Length);
            }
            finally
            {
                // The buffer is freed even when func throws, so func must not keep the pointer
                // after it returns.
                Marshal.FreeHGlobal(buffer);
            }
        }

        public static void Execute(string text, Action<IntPtr, int> action)
        {
            // Execute reuses Call with a dummy result of 0, so both share the same allocation and
            // freeing.
            Call(text, (buffer, length) =>
            {
                action(buffer, length);
                return 0;
            });
        }

        private static byte[] ToBytes(IntPtr ptr, int length)
        {
            byte[] bytes = new byte[length];
            if (length > 0)
            {
                Marshal.Copy(ptr, bytes, 0, length);
            }

            return bytes;
        }
    }
}
