using System;
using System.Text;
using System.Runtime.InteropServices;

namespace GeoSigmaDrawLib;

/// <summary>
/// Native text buffer wrapper.
/// </summary>
public class NativeTextBuffer:IDisposable
{
    /// <summary>
    /// Text encoding types.
    /// </summary>
    public enum EncodingType
    {
        /// <summary>
        /// GBK encoding.
        /// </summary>
        GBK,

        /// <summary>
        /// UTF-8 encoding.
        /// </summary>
        UTF8,

        /// <summary>
        /// UTF-16 encoding.
        /// </summary>
        UTF16
    }

    /// <summary>
    /// The GBK choice uses the GB2312 code page. On .NET 8 it resolves only after the CodePages
    /// encoding provider has been registered.
    /// </summary>
    private const string GB2312 = "GB2312";

    /// <summary>
    /// Buffer pointer.
    /// </summary>
    public IntPtr Pointer { get; private set; }

    /// <summary>
    /// Buffer length in bytes.
    /// </summary>
    public int Length { get; private set; }

    /// <summary>
    /// Creates a native buffer from text.
    /// </summary>
    /// <param name="text">Text to store.</param>
    /// <param name="encoding">Target encoding.</param>
    public NativeTextBuffer(string text, EncodingType encoding = EncodingType.GBK)
    {
        if (text == null)
        {
            throw new ArgumentNullException(nameof(text));
        }

        // This default also covers enum values the switch does not list.
        Encoding encoder = Encoding.GetEncoding(GB2312);
        switch (encoding)
        {
            case EncodingType.GBK:
                encoder = Encoding.GetEncoding(GB2312);
                break;
            case EncodingType.UTF8:
                encoder = Encoding.UTF8;
                break;
            case EncodingType.UTF16:
                encoder = Encoding.Unicode;
                break;
        }
        // No terminating zero is appended. Native readers must use Length to know where the text
        // ends.
        byte[] temp = encoder.GetBytes(text);
        // The buffer is owned by this instance and freed with FreeHGlobal in Dispose. Empty text
        // still allocates a zero-length block.
        Pointer = Marshal.AllocHGlobal(temp.Length);
        Marshal.Copy(temp, 0, Pointer, temp.Length);
        Length = temp.Length;
    }

    /// <summary>
    /// Releases native memory.
    /// </summary>
    public void Dispose()
    {
        // Clearing Pointer makes a second Dispose a no-op.
        if (Pointer != IntPtr.Zero)
        {
            Marshal.FreeHGlobal(Pointer);
            Pointer = IntPtr.Zero;
        }
    }
}
