/*
 * Checks four helpers on their own: how NativeLibraryPathRegistrar edits PATH, the unmanaged bytes
 * NativeTextBuffer holds, how UiDispatcher moves work onto the UiHost thread shared with
 * SecurityTests, and MeshGridData's indexed reads and bounds. The PATH test changes process-wide
 * state and restores it in finally.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GeoSigmaDrawLib;
using Xunit;

namespace GeoSigmaDrawLib.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void RegisterAddsNativeFoldersToPathOnce()
        {
            string saved = Environment.GetEnvironmentVariable("PATH");
            try
            {
                string exeDir = NativeLibraryPathRegistrar.GetExecutableDirectory();
                // Starts from "a", an empty entry and "b"; after two Register calls PATH must be
                // a, b, vtk, thirdparty, so the empty entry is dropped and each folder added once.
                Environment.SetEnvironmentVariable("PATH", "a" + Path.PathSeparator + Path.PathSeparator + "b");
                NativeLibraryPathRegistrar.Register();
                NativeLibraryPathRegistrar.Register();
                string expected = string.Join(Path.PathSeparator.ToString(), "a", "b",
                    Path.Combine(exeDir, "vtk"), Path.Combine(exeDir, "thirdparty"));
                Assert.Equal(expected, Environment.GetEnvironmentVariable("PATH"));

                NativeLibraryPathRegistrar.AddToEnvironmentPath("  ");
                // Blank input adds nothing, and "A" counts as already present because "a" is
                // there.
                NativeLibraryPathRegistrar.AddToEnvironmentPath("A");
                Assert.Equal(expected, Environment.GetEnvironmentVariable("PATH"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", saved);
            }
        }

        [Theory]
        [InlineData(NativeTextBuffer.EncodingType.GBK, "GB2312")]
        [InlineData(NativeTextBuffer.EncodingType.UTF8, "utf-8")]
        [InlineData(NativeTextBuffer.EncodingType.UTF16, "utf-16")]
        public void TextBufferHoldsEncodedTextWithoutTerminator(NativeTextBuffer.EncodingType type, string encodingName)
        {
            const string text = "图层A";
            // The expected bytes carry no trailing zero, so Length must count only the text bytes.
            byte[] expected = Encoding.GetEncoding(encodingName).GetBytes(text);
            var buffer = new NativeTextBuffer(text, type);
            byte[] actual = new byte[buffer.Length];
            Marshal.Copy(buffer.Pointer, actual, 0, buffer.Length);
            Assert.Equal(expected, actual);

            // A second Dispose must not throw, and Pointer is reset to zero.
            buffer.Dispose();
            buffer.Dispose();
            Assert.Equal(IntPtr.Zero, buffer.Pointer);
        }

        [Fact]
        public async Task DispatcherRunsWorkOnTheUiThread()
        {
            // Holds only if no earlier test in the process initialised the singleton.
            Assert.Throws<InvalidOperationException>(() => UiDispatcher.Instance.Post(() => { }));

            int uiThreadId = UiHost.Shared.Run(() =>
            {
                // Captures the UI thread's synchronization context, which later calls post to.
                UiDispatcher.Instance.Initialize(SynchronizationContext.Current);
                return Thread.CurrentThread.ManagedThreadId;
            });
            Assert.Equal(uiThreadId, UiDispatcher.Instance.RequestSend(() => Thread.CurrentThread.ManagedThreadId));
            Assert.Equal(uiThreadId + 1, await UiDispatcher.Instance.RequestAsync(id => id + 1, uiThreadId));

            var posted = new TaskCompletionSource<int>();
            // The test thread's id goes in as state and comes back unchanged, proving Post passes
            // its argument through.
            UiDispatcher.Instance.Post(id => posted.SetResult(id), Thread.CurrentThread.ManagedThreadId);
            Assert.Equal(Thread.CurrentThread.ManagedThreadId, await posted.Task);

            Task<int> failed = UiDispatcher.Instance.RequestAsync<int>(() => throw new FormatException());
            await Assert.ThrowsAsync<FormatException>(() => failed);
        }

        [Fact]
        public void MeshGridReadsRowMajorValuesWithinItsBounds()
        {
            var metadata = new MeshMetadata { Rows = 2, Columns = 3 };
            // Two rows by three columns, row-major: Z(1,0) reads index 1*3+0=3, value 4, and
            // Z(1,2) reads index 5, value 6.
            var grid = new MeshGridData(metadata, new[] { 0.0, 10 }, new[] { 0.0, 5, 9 }, new double[] { 1, 2, 3, 4, 5, 6 });
            Assert.Equal(10, grid.X(1));
            Assert.Equal(9, grid.Y(2));
            Assert.Equal(4, grid.Z(1, 0));
            Assert.Equal(6, grid.Z(1, 2));

            Assert.Throws<IndexOutOfRangeException>(() => grid.X(2));
            Assert.Throws<IndexOutOfRangeException>(() => grid.Y(-1));
            // The column is checked on its own, so Z(0,3) throws though flat index 3 exists.
            Assert.Throws<IndexOutOfRangeException>(() => grid.Z(0, 3));
            // Coordinate and value lengths that disagree with the metadata are rejected in the
            // constructor.
            Assert.Throws<ArgumentException>(() => new MeshGridData(metadata, new[] { 0.0, 1 }, new[] { 0.0 }, new double[] { 1 }));
        }
    }
}
