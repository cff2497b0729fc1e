/*
 * Declares the managed bindings to the native drawing engine GeoSigmaDraw.dll, plus the Win32
 * GetCaretPos call, as static extern methods with no managed state of their own. Every engine
 * import uses the Cdecl convention and default ANSI string marshalling, so each string is copied
 * into the system code page for the length of one call. Per-view calls take an opaque IntPtr
 * handle of the kind the Create*View exports return, and DestroyView takes such a handle back.
 * Memory the engine hands out as IntPtr or long is never freed by the runtime; callers copy it out
 * and pass it to the engine's release exports.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace GeoSigmaDrawLib
{
    /// <summary>
    /// 绘图引擎 GeoSigmaDraw.dll 的导出函数
    /// </summary>
    public static class GeoSigmaLib
    {
        /// <summary>
        /// Every import names this constant, so the engine is found by file name through the normal
        /// DLL search on the first call to any of them; a missing DLL or export throws at that
        /// first call, not when the class loads.
        /// </summary>
        private const string SIGMALIB = "GeoSigmaDraw.dll";

        /// <summary>
        /// 地图瓦片下载进度，done 为已完成数，total 为总数
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void MapDownloadProgressCallback(int done, int total);

        /// <summary>
        /// 相变点生成进度，done 为已完成数，total 为总数
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void FaciesProgressCallback(int done, int total);

        /// <summary>
        /// Win32 POINT
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            /// <summary>
            /// Sequential layout keeps X before Y as two 32-bit ints, the same shape as the Win32
            /// POINT that GetCaretPos writes through its out parameter.
            /// </summary>
            public int X;
            public int Y;
        }

        /// <summary>
        /// Win32 GetCaretPos：当前线程插入符的位置
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetCaretPos(out POINT point);

        /// <summary>
        /// The returned IntPtr is opaque to managed code and has no finalizer or SafeHandle around
        /// it, so nothing releases it unless DestroyView is called with it.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateView();

        /// <summary>
        /// Same shape as CreateView: a parameterless call that yields a bare native handle the
        /// runtime never frees.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateWellPoleView();

        /// <summary>
        /// A third parameterless view constructor; its result can be compared with IntPtr.Zero but
        /// not otherwise checked from managed code.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateWellSectionView();

        /// <summary>
        /// A bool parameter without MarshalAs crosses as a 4-byte Win32 BOOL; for parameters the
        /// low byte still carries the value, but for bool return values the width matters, since a
        /// native 1-byte bool would leave the upper three bytes of the result undefined.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void EnableRotateEdit(IntPtr pView, bool enable);

        /// <summary>
        /// Wraps an existing native drawing handle in a new view instead of loading a file; pXy is
        /// the same kind of IntPtr that GetDrawerXy returns, and the signature says nothing about
        /// who owns it afterwards.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateViewByXy(IntPtr pXy);

        /// <summary>
        /// Hands out the view's inner drawing as a raw pointer; no data is copied into managed
        /// memory by this call.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetDrawerXy(IntPtr pView);

        /// <summary>
        /// The device context handle passes through untouched, and the rectangle is four separate
        /// ints in left, top, right, bottom order rather than a RECT struct.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateViewWithDC(IntPtr hMemDC, int left, int top, int right, int bottom);

        /// <summary>
        /// Combines CreateViewByXy and CreateViewWithDC: an existing drawing handle, a memory DC
        /// and its rectangle in the same left, top, right, bottom order.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateViewWithXyDC(IntPtr pXy, IntPtr hMemDC, int left, int top, int right, int bottom);

        /// <summary>
        /// Takes back a handle from one of the Create*View calls; the runtime does no tracking of
        /// raw IntPtr values, so a handle passed here must not be used in later calls.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyView(IntPtr pView);

        /// <summary>
        /// With no CharSet on DllImport, msg is copied to a null-terminated ANSI string in the
        /// system code page for the length of the call; characters that code page lacks arrive
        /// replaced.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SigmaLog(string msg);

        /// <summary>
        /// fileName goes through the same ANSI conversion, so a path the code page cannot represent
        /// reaches the engine changed; the trailing bool crosses as a 4-byte BOOL whose meaning is
        /// the engine's.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool OpenDocument(IntPtr pView, string fileName, bool value);

        /// <summary>
        /// Loads from an in-memory drawing handle instead of a path; bMergeFile crosses as BOOL and
        /// the BOOL result converts to bool, any nonzero value reading as true.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool OpenXy(IntPtr pView, IntPtr pXy, bool bMergeFile);

        /// <summary>
        /// Two BOOL flags, enable first and force second; swapping them at a call site compiles
        /// without warning because both are bool.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void EnableMeshPackage(IntPtr pView, bool enable, bool force);

        /// <summary>
        /// The engine writes a native string pointer into str; the marshaller neither copies the
        /// text nor frees the pointer, so the caller reads the text out and hands the pointer back
        /// to the engine for release.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetFaultLayer(IntPtr pView, ref IntPtr str);

        /// <summary>
        /// Frees memory the engine allocated; releasing that memory with Marshal.FreeHGlobal or
        /// FreeCoTaskMem instead would use an allocator the engine may not have used.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void PointerDelete(IntPtr str);

        /// <summary>
        /// A null string crosses as a null pointer, and any other string as a temporary ANSI copy
        /// that is gone once the call returns, so the engine has to copy the name if it keeps it.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetFaultLayer(IntPtr pView, string faultLayer);

        /// <summary>
        /// ref, unlike out, also passes the variable's current value in, so starting str at
        /// IntPtr.Zero keeps a stale pointer from reaching the engine.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetBorderLayer(IntPtr pView, ref IntPtr str);

        /// <summary>
        /// Setter half of the border-layer pair; the name is copied in as ANSI for this call only.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetBorderLayer(IntPtr pView, string layer);

        /// <summary>
        /// 3D variant of GetFaultLayer with the same ref IntPtr result, so the same
        /// read-then-release handling applies.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetFaultLayer3D(IntPtr pView, ref IntPtr str);

        /// <summary>
        /// Mirrors SetFaultLayer for the 3D settings; 2D and 3D values go through separate exports.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetFaultLayer3D(IntPtr pView, string faultLayer);

        /// <summary>
        /// Returns the 3D border layer name through str in the same way; an IntPtr.Zero result
        /// leaves the caller nothing to read or release.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetBorderLayer3D(IntPtr pView, ref IntPtr str);

        /// <summary>
        /// Takes the 3D border layer as one ANSI string.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetBorderLayer3D(IntPtr pView, string layer);

        /// <summary>
        /// Well-layer getter in the same ref IntPtr form as the other 3D layer getters.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetWellLayer3D(IntPtr pView, ref IntPtr str);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetWellLayer3D(IntPtr pView, string layer);

        /// <summary>
        /// The main-mesh layer name comes back through str; the id-based calls below work with
        /// 64-bit numbers instead of names.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetMainMeshLayer3D(IntPtr pView, ref IntPtr str);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetMainMeshLayer3D(IntPtr pView, string layer);

        /// <summary>
        /// C# long is always 64 bits, so the native return must be a 64-bit integer such as
        /// int64_t; a Windows C long is 32 bits and would leave the upper half of the result
        /// undefined.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern long GetMainMeshId3D(IntPtr pView);

        /// <summary>
        /// Takes an id of the same 64-bit width that GetMainMeshId3D returns.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetMainMeshId3D(IntPtr pView, long id);

        /// <summary>
        /// pMesh is a raw native mesh pointer, such as the result of GetMainMeshByLayer3D, turned
        /// here into a 64-bit id.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern long GetMainMeshIdByMesh3D(IntPtr pView, IntPtr pMesh);

        /// <summary>
        /// Goes from a 64-bit id back to a pointer; managed code can compare the result with
        /// IntPtr.Zero but cannot check that it is valid.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetMainMeshByMeshId3D(IntPtr pView, long id);

        /// <summary>
        /// The layer name comes back through pLayer as a native pointer instead of a return value,
        /// so it needs the same read-then-release handling as the other getters.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetLayerByMainMesh3D(IntPtr pView, IntPtr pMesh, ref IntPtr pLayer);

        /// <summary>
        /// Looks up by ANSI layer name and returns the mesh as a raw pointer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetMainMeshByLayer3D(IntPtr pView, string layer);

        /// <summary>
        /// Each long[] is pinned and passed as a pointer to its first element; length1 and length2
        /// tell the engine how many entries to read, so each must not exceed its array's Length or
        /// the engine reads past the pinned block.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DestroyAndInsertElement(IntPtr pView, long[] destroyArray, int length1, long[] insertArray, int length2);

        /// <summary>
        /// includeSubLayer crosses as a BOOL after the ANSI layer name.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void MarkCurveIntersectionsWithSquares(IntPtr pView, string layerName, bool includeSubLayer);

        /// <summary>
        /// All eraser settings travel in one ANSI string; the managed side imposes no format on it.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetEraserSettings(IntPtr pView, string settings);

        /// <summary>
        /// If Listener is a delegate or holds one, the runtime keeps it alive only for this call,
        /// so the managed object has to stay referenced for as long as the engine can call back
        /// into it.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void RegisterListener(IntPtr pView, Listener listener);

        /// <summary>
        /// The property value comes back as a raw pointer rather than a marshalled string, so the
        /// caller copies the text out and releases the pointer itself.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetSigmaViewItemProperty(IntPtr pView, string itemName, string property);

        /// <summary>
        /// Takes a second drawing handle as the target plus a z range given lower bound first; the
        /// int result is the engine's.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CreateFavorableArea(IntPtr pView, IntPtr pTargetXy, string layerName, double zMin, double zMax);

        /// <summary>
        /// The extent goes in as xMin, yMin, xMax, yMax, then three ints; the BOOL result becomes a
        /// C# bool.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CreateProportionFull(IntPtr pView, string layerName, double xMin, double yMin, double xMax, double yMax, int scaleValue, int count, int offset);

        /// <summary>
        /// Three ANSI strings, each a temporary copy valid only during the call.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetSigmaViewItemProperty(IntPtr pView, string itemName, string property, string value);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetContour_SetNewName(IntPtr pView, string newName);

        /// <summary>
        /// Returns an int rather than a bool, so callers compare it with zero themselves instead of
        /// getting a converted flag.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetContour_OperateSuccess(IntPtr pView);

        /// <summary>
        /// The BOOL result converts to bool, with any nonzero value meaning true.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool NewDocument(IntPtr pView, string fileName);

        /// <summary>
        /// fileName is an ANSI copy, so the same code-page limits as OpenDocument apply to the save
        /// path.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SaveDocument(IntPtr pView, string fileName);

        /// <summary>
        /// Margins go in left, right, top, bottom order, which differs from the left, top, right,
        /// bottom order of the rectangle functions in this class; the last three ints select paper
        /// settings by engine-defined numbers.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SavePdfDocument(IntPtr pView, string fileName, double leftMargin, double rightMargin, double topMargin, double bottomMargin, int paperSizeType, int pdfAHType, int pdfPapertDirectionType);

        /// <summary>
        /// The document path comes back as a native pointer in str, to be read and released like
        /// the layer-name results.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetDocumentFilePath(IntPtr pView, ref IntPtr str);

        /// <summary>
        /// Takes only the view handle; whatever position is recorded stays inside the engine.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SaveActionPosition(IntPtr pView);

        /// <summary>
        /// enable crosses as BOOL; IsSnapEnabled reads the state back as a BOOL return.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void EnableSnap(IntPtr pView, bool enable);

        /// <summary>
        /// A BOOL return is where the marshalling width matters most: the runtime reads all four
        /// bytes, so the native function has to return BOOL or int, not a 1-byte bool.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool IsSnapEnabled(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ReloadFile(IntPtr pView);

        /// <summary>
        /// pos is a 64-bit element position and the type code comes back as a plain int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int XyGetElementType(IntPtr pView, long pos);

        /// <summary>
        /// width, height and bpp pass through as given; the managed side does no range checks on
        /// them.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ExportImageFile(IntPtr pView, string outputFile, int width, int height, int bpp);

        /// <summary>
        /// Returns the modified flag as an int, while the setter below takes a BOOL.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Sigma_IsDocumentModified(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Sigma_SetDocumentModified(IntPtr pView, bool isModified);

        /// <summary>
        /// The rectangle is x, y, width, height, not the left, top, right, bottom of SetViewRect,
        /// so the last two values are sizes here.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void InitializeImg(IntPtr pView, IntPtr hMemDC, int x, int y, int width, int height);

        /// <summary>
        /// Screen DC and image DC are set through separate exports, each a raw HDC passed through.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetScreenDC(IntPtr pView, IntPtr hScreenDC);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetImgDC(IntPtr pView, IntPtr hMemDC);

        /// <summary>
        /// The rectangle is in doubles, and the result is a native pointer whose size the managed
        /// side cannot learn from this call.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr DrawImageBmp(IntPtr pView, double left, double top, double right, double bottom);

        /// <summary>
        /// Returns a raw pointer with no length, so managed code can only pass it on to other
        /// engine calls.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetFirstMeshImage(IntPtr pView);

        /// <summary>
        /// Takes a raw mesh pointer and returns another raw pointer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetKevMeshImage(IntPtr pView, IntPtr pMesh);

        /// <summary>
        /// filename is ANSI; pMesh is a raw mesh pointer passed through.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SaveMergeMesh(IntPtr pView, IntPtr pMesh, string filename);

        /// <summary>
        /// Seven ints: a source rectangle as x, y, width, height followed by a screen position.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CombinImg(IntPtr pView, int x, int y, int width, int height, int screenX, int screenY);

        /// <summary>
        /// enable crosses as BOOL; GetAntiAlias returns the current state as a BOOL.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetAntiAlias(IntPtr pView, bool enable);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetAntiAlias(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetPrinting(IntPtr pView, bool isPrinting);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetIsPriting(IntPtr pView);

        /// <summary>
        /// symbolViewFlag crosses as BOOL and the result comes back the same way.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DrawImg(IntPtr pView, bool symbolViewFlag);

        /// <summary>
        /// orientation is an engine-defined int with no managed enum attached.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AdjustDirectionAutomatically(IntPtr pView, int orientation);

        /// <summary>
        /// Draws onto a caller-supplied HDC that is passed through as a raw handle.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DrawOther(IntPtr pView, IntPtr hDC);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Sigma_UndoView(IntPtr pView);

        /// <summary>
        /// ignoreCase and matchWholeWord are separate BOOLs, and the match result is a raw pointer
        /// rather than a list.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr SearchElement(IntPtr pView, string searchText, bool ignoreCase, bool matchWholeWord);

        /// <summary>
        /// Each ref double passes a pointer to the caller's variable, so the engine writes the four
        /// bounds in place, and their incoming values are visible to it as well.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetRealViewRect(IntPtr pView, ref double left, ref double top, ref double right, ref double bottom);

        /// <summary>
        /// Same left, top, right, bottom order as the getter, so values read by GetRealViewRect can
        /// be passed back directly.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetRealViewRect(IntPtr pView, double left, double top, double right, double bottom);

        /// <summary>
        /// Scale factors for x and y come back through two ref doubles.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetScaleSize(IntPtr pView, ref double scaleX, ref double scaleY);

        /// <summary>
        /// Origin first, then scale, through four ref doubles; SetViewStatus takes the same four
        /// values in the same order.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetViewStatus(IntPtr pView, ref double left, ref double top, ref double scaleX, ref double scaleY);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetViewStatus(IntPtr pView, double left, double top, double scaleX, double scaleY);

        /// <summary>
        /// precision is an int passed as given.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetViewPrecision(IntPtr pView, int precision);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetScaleSize(IntPtr pView, double scaleX, double scaleY);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GeoSigma_GetZoomStackCount(IntPtr pView);

        /// <summary>
        /// Mouse position as ints plus a target HDC that the caller supplies.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Sigma_DrawAssistant(IntPtr pView, int mouseX, int mouseY, IntPtr hdc);

        /// <summary>
        /// Same argument list as InitializeImg: x, y, width, height after the DC.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Initialize(IntPtr pView, IntPtr hMemDC, int x, int y, int width, int height);

        /// <summary>
        /// Unlike InitializeImg, the last two ints are named right and bottom, so here they read as
        /// edges rather than sizes.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetImgDCAndSize(IntPtr pView, IntPtr hMemDC, int x, int y, int right, int bottom);

        /// <summary>
        /// Pixel rectangle as four ints in left, top, right, bottom order.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetViewRect(IntPtr pView, int left, int top, int right, int bottom);

        /// <summary>
        /// Color components go in as three ints; no packing into a COLORREF happens on the managed
        /// side.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetViewBackcolor(IntPtr pView, int r, int g, int b);

        /// <summary>
        /// Reads the color back through three ref ints in r, g, b order.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetViewBackcolor(IntPtr pView, ref int r, ref int g, ref int b);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetSymbolView(IntPtr pView, bool isSymbolView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Cutx(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Copy(IntPtr pView);

        /// <summary>
        /// type selects the paste mode as an engine-defined int; the BOOL result converts to bool.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool Paste(IntPtr pView, int type);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DrawMem(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DrawDC(IntPtr pView);

        /// <summary>
        /// Same DC-plus-rectangle shape as CreateViewWithDC but applied to an existing view.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetDC(IntPtr pView, IntPtr hMemDC, int left, int top, int right, int bottom);

        /// <summary>
        /// Shares its name with the Win32 GetDC but comes from the engine DLL, so it takes a view
        /// handle, not a window handle, and nothing here pairs it with ReleaseDC.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetDC(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void EnableRedraw(IntPtr pView, bool enable);

        /// <summary>
        /// The window handle passes through as a raw IntPtr; managed code keeps no reference to it
        /// here.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetHWND(IntPtr pView, IntPtr hwnd);

        /// <summary>
        /// Full map extent out through four ref doubles in left, top, right, bottom order.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetMapRange(IntPtr pView, ref double left, ref double top, ref double right, ref double bottom);

        /// <summary>
        /// Screen rectangle in as ints, the matching world rectangle out through four ref doubles.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetScreenReal(IntPtr pView, int leftS, int topS, int rightS, int bottomS, ref double left, ref double top, ref double right, ref double bottom);

        /// <summary>
        /// The reverse direction: world bounds go in as doubles even though they are named leftS to
        /// bottomS, and screen bounds come out through ref ints.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetRealScreen(IntPtr pView, double leftS, double topS, double rightS, double bottomS, ref int left, ref int top, ref int right, ref int bottom);

        /// <summary>
        /// Converts a pixel height to a world length as a double; GetScreenHeight goes the other
        /// way and returns an int, so a round trip can lose the fractional part.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern double GetRealHeight(IntPtr pView, int height);

        /// <summary>
        /// Width counterpart of GetRealHeight, with the same int-in, double-out shape.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern double GetRealWidth(IntPtr pView, int width);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetScreenHeight(IntPtr pView, double height);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetScreenWidth(IntPtr pView, double width);

        /// <summary>
        /// out ints let the caller pass unassigned variables; C# treats them as assigned after the
        /// call whether or not the engine wrote them, and the int result is the engine's status.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Sigma_WorldToScreen(IntPtr pView, double wx, double wy, out int cx, out int cy);

        /// <summary>
        /// Inverse of Sigma_WorldToScreen: pixel coordinates in, world doubles out through out
        /// parameters.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Sigma_ScreenToWorld(IntPtr pView, int sx, int sy, out double wx, out double wy);

        /// <summary>
        /// The drawing's size in pixels comes back through two out ints alongside an int status.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetDrawingWithAndHeightInScreen(IntPtr pView, out int width, out int height);

        /// <summary>
        /// Six ref ints in horizontal and vertical pairs of maximum, page and position, so the
        /// caller's current values go in and the engine's come back.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetScrollBar(IntPtr pView, ref int hMax, ref int vMax, ref int hPage, ref int vPage, ref int hPos, ref int vPos);

        /// <summary>
        /// Three ints: a scroll code, a position and the scroll maximum, passed as given.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void HScroll(IntPtr pView, int nSBCode, int nPos, int nScrollMax);

        /// <summary>
        /// orientation is an int and offset a double; the signature fixes no units.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Scroll(IntPtr pView, int orientation, double offset);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ViewEnlarge(IntPtr pView);

        /// <summary>
        /// Zooms about a mouse point given as ints, while ViewEnlarge takes no point at all.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ViewEnlargeByMousePoint(IntPtr pView, int mouseX, int mouseY);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ViewReduceByMousePoint(IntPtr pView, int mouseX, int mouseY);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ViewReduce(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ViewReduceForScreenPoint(IntPtr pView);

        /// <summary>
        /// factor is a raw double; the managed side does not reject zero or negative values.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ViewReduceWithFactor(IntPtr pView, double factor);

        /// <summary>
        /// Moves the viewport origin by integer offsets.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void OffsetViewportOrigion(IntPtr pView, int offsetX, int offsetY);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ViewExtend(IntPtr pView);

        /// <summary>
        /// Location and size as four doubles followed by an engine-defined mode int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Extend(IntPtr pView, double locationX, double locationY, double width, double height, int mode);

        /// <summary>
        /// The enum crosses as its underlying integer type, so its numeric values have to match
        /// what the engine expects.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetViewOperationKind(IntPtr pView, ViewOperationKind kind);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ViewPanTo(IntPtr pView, int mouseX, int mouseY);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetViewWindow(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FillScreenByStrech(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FillScreenToCenter(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ToCenterAndFixScale(IntPtr pView);

        /// <summary>
        /// Returns the element count as a 32-bit int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetElementCount(IntPtr pView);

        /// <summary>
        /// itemType is an engine-defined int with no managed enum on this call, unlike
        /// SetViewOperationKind.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetItem(IntPtr pView, int itemType);

        /// <summary>
        /// Returns a 64-bit value, the same width as the pos and position parameters used
        /// throughout this class.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern long GetMaxPositon(IntPtr pView);

        /// <summary>
        /// Point2D passes by value, so its managed field layout has to match the native struct
        /// exactly; a 64-bit value comes back.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern long AddPoint(IntPtr pView, Point2D pt, string layerName);

        /// <summary>
        /// The Point2D array is marshalled as a contiguous native array; length must not exceed
        /// points.Length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddPoints(IntPtr pView, Point2D[] points, int length, string layerName);

        /// <summary>
        /// arrayXY is a flat array of doubles and value an int passed beside it; curve and layer
        /// names follow as ANSI strings.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddCurve(IntPtr pView, double[] arrayXY, int value, string curveName, string layerName);

        /// <summary>
        /// A native buffer and its length come back together through pStr and len; withStatus is a
        /// BOOL.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetLayers(IntPtr pView, ref IntPtr pStr, ref int len, bool withStatus);

        /// <summary>
        /// A second release export next to PointerDelete; nothing in the signatures records which
        /// release goes with which allocation.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void PointerFree(IntPtr pStr);

        /// <summary>
        /// The current layer name comes back as a return pointer rather than through ref.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetCurrentLayer(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetCurrentLayer(IntPtr pView, string layerName);

        /// <summary>
        /// status is an engine-defined int, and GetLayerState returns the same kind of value.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetLayerState(IntPtr pView, string layerName, int status);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetLayerState(IntPtr pView, string layerName);

        /// <summary>
        /// string[] becomes an array of ANSI char pointers built for this call only; length should
        /// equal the array's Length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetLayersState(IntPtr pView, string[] layerName, int length, int status);

        /// <summary>
        /// doActive is a BOOL; the layer name is the only string.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FindAddLayer(IntPtr pView, string layerName, bool doActive);

        /// <summary>
        /// Same string[] marshalling as SetLayersState, with withSublayer as a BOOL.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DeleteLayer(IntPtr pView, string[] layers, int length, bool withSublayer);

        /// <summary>
        /// needUndo crosses as a BOOL and the result comes back as one.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ClearAll(IntPtr pView, bool needUndo);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DeleteLayerEmpty(IntPtr pView);

        /// <summary>
        /// Three ANSI names: the layer to split and the names for its two sub-layers.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Layer_SeparateTextAndCurve(IntPtr pView, string layerNameSeprated, string textSubLayerName, string curveSubLayerName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Layer_DeleteInCurve(IntPtr pView, string layerName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Layer_DeleteOutCurve(IntPtr pView, string layerName);

        /// <summary>
        /// DeletionCondition passes by value with the default marshalling for its type, so its
        /// layout has to match the engine's definition.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Delete_Condition(IntPtr pView, DeletionCondition condition);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Layer_BreakCurve(IntPtr pView, string layerName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Layer_ExtendCurve(IntPtr pView, string layerName);

        /// <summary>
        /// Old name first, new name second, both ANSI.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Layer_ChangeLayer(IntPtr pView, string layerNameOld, string layerNameNew);

        /// <summary>
        /// An int result plus a native buffer and length through ref, so the text has to be copied
        /// out before the pointer is released.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Layer_GetCurves(IntPtr pView, string layerName, ref IntPtr pStr, ref int len);

        /// <summary>
        /// The curve and point style buffers come back as 64-bit longs rather than IntPtr, each
        /// with its own length, curves first.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetLayerStyleData(IntPtr pView, string layerName, ref long pCurve, ref int curveLen, ref long pPoint, ref int pointLen);

        /// <summary>
        /// index is the engine's numbering of curve styles on the layer; nothing here bounds it.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool RemoveCurveStyle(IntPtr pView, string layerName, int index);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool RemovePointStyle(IntPtr pView, string layerName);

        /// <summary>
        /// pBuff is unmanaged memory the caller prepares, for example with Marshal.AllocHGlobal,
        /// and nLen its length; nothing here frees it, and replace crosses as a BOOL.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetLayerHowtoViewPoint(IntPtr pView, string layerName, IntPtr pBuff, int nLen, bool replace);

        /// <summary>
        /// Same buffer convention as SetLayerHowtoViewPoint, with an int index in place of the
        /// flag.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetLayerHowtoViewCurve(IntPtr pView, string layerName, IntPtr pBuff, int nLen, int index);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetLayerMoveUpCurveStyle(IntPtr pView, string layerName, int index);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetLayerMoveDownCurveStyle(IntPtr pView, string layerName, int index);

        /// <summary>
        /// type and the buffer describe the new style; the caller keeps ownership of pBuff.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CreateLayerCurveStyle(IntPtr pView, string layerName, int type, IntPtr pBuff, int nLen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool AddLayerCurveStyle(IntPtr pView, string layerName, int type, IntPtr pBuff, int nLen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CreateLayerPointStyle(IntPtr pView, string layerName, IntPtr pBuff, int nLen);

        /// <summary>
        /// Three BOOL flags in boundary, fault, well order; the layer data comes back as a raw
        /// pointer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetLayerData(IntPtr pView, string layerName, bool bBoundary, bool bFault, bool bWell);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetFirstMesh(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetKevFirstMesh(IntPtr pView);

        /// <summary>
        /// Both layer arguments are single ANSI strings, so any set of fault layers has to travel
        /// inside one string.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void PreProcessMeshData(IntPtr pView, IntPtr pMesh, string faultLayers, string boundaryLayer);

        /// <summary>
        /// Takes three raw pointers: view, root and main mesh.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ProcessMeshFaultArea(IntPtr pView, IntPtr pRoot, IntPtr pMainMesh);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ProcessMeshBoundary(IntPtr pView, IntPtr pRoot, IntPtr pMainMesh);

        /// <summary>
        /// pNodeData is a raw node pointer; isChecked crosses as BOOL.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetVtkDataNodeChecked(IntPtr pView, IntPtr pNodeData, bool isChecked);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetVtkDataNodeHide(IntPtr pView, IntPtr pNodeData, bool isHide);

        /// <summary>
        /// Parent first, child second, both raw pointers.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddVtkDataNodeChild(IntPtr pView, IntPtr pParent, IntPtr pChild);

        /// <summary>
        /// out Point2D has the engine write the whole struct into the caller's variable.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetPoint2DFromItem(IntPtr pView, out Point2D ptOut);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CancelDisplayPointInItem(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ChangePointAddedMode(IntPtr pView, int mode);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddPoint2D_SetPointType(IntPtr pView, int type);

        /// <summary>
        /// ref Point2D passes the caller's struct by pointer, so the engine can read it and write
        /// changes back.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddPoint2DToDoc(IntPtr pView, ref Point2D pt);

        /// <summary>
        /// Same by-pointer convention for a FractionPoint struct.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddFractionPointToDoc(IntPtr pView, ref FractionPoint pt);

        /// <summary>
        /// The HDC and the ANSI name go in together.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddPointNameToItem(IntPtr pView, IntPtr hDC, string pointName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddNumeratorNameToItem(IntPtr pView, IntPtr hDC, string numeratorName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddDenominatorNameToItem(IntPtr pView, IntPtr hDC, string numeratorName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void PointAdd_UpdateDraw(IntPtr pView);

        /// <summary>
        /// angle is a double with no units fixed by the signature.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ChangeAnglgeToItem(IntPtr pView, double angle);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddPointSetAngle(IntPtr pView, IntPtr hDC, double angle);

        /// <summary>
        /// The default name is an ANSI copy for this call only.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddPointSetDefaultName(IntPtr pView, string name);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddPointSetDefaultZ(IntPtr pView, double z);

        /// <summary>
        /// X, Y and Z are set through three separate calls, each with the HDC and one double.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddPointSetX(IntPtr pView, IntPtr hDC, double x);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddPointSetY(IntPtr pView, IntPtr hDC, double y);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddPointSetZ(IntPtr pView, IntPtr hDC, double z);

        /// <summary>
        /// The engine fills the CrossPoint2D through out.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CrossPoint_GetPosition(IntPtr pView, out CrossPoint2D pt);

        /// <summary>
        /// ref CrossPoint2D lets the engine read the caller's struct and update it.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CrossPoint_Add(IntPtr pView, ref CrossPoint2D pt);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CrossPoint_ChangeMode(IntPtr pView, int mode);

        /// <summary>
        /// Four ANSI names in fixed positions; a null string crosses as a null pointer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CrossPoint_SetNames(IntPtr pView, string name1, string name2, string name3, string name4);

        /// <summary>
        /// Element data travels as one ANSI string, so any non-ASCII text in it is subject to
        /// code-page conversion.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddBufferData(IntPtr pView, string data);

        /// <summary>
        /// posDest is the 64-bit position of the element to insert before.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int InsertBufferDataBefore(IntPtr pView, string data, long posDest);

        /// <summary>
        /// Takes a drawing handle, not a view handle, as its first argument.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyMerge(IntPtr pXySource, string fileName);

        /// <summary>
        /// pBuff and nLen carry the element data; elementType and dataFormat are engine-defined
        /// ints.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddElementByBuffer(IntPtr pView, IntPtr pBuff, int nLen, int elementType, int dataFormat);

        /// <summary>
        /// Mouse position, a DC and a key-state int; the call returns nothing.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void OnLButtonDown(IntPtr pView, int mouseX, int mouseY, IntPtr hdc, int key);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetStatusCode(IntPtr pView);

        /// <summary>
        /// The status text is a raw pointer that the caller copies out.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetStatusText(IntPtr pView);

        /// <summary>
        /// Unlike OnLButtonDown, this takes no DC and returns an int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int OnLButtonDoubleClick(IntPtr pView, int mouseX, int mouseY);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void OnLButtonUp(IntPtr pView, int mouseX, int mouseY, IntPtr hMemDC, int key);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void OnRButtonDown(IntPtr pView, int mouseX, int mouseY, IntPtr hMemDC, int key);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void OnRButtonUp(IntPtr pView, int mouseX, int mouseY, IntPtr hMemDC, int key);

        /// <summary>
        /// button is a uint and the rest are ints, with clicks and delta passed separately.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void OnMouseWheel(IntPtr pView, uint button, int clicks, int x, int y, int delta);

        /// <summary>
        /// buttonStatus passes as an int; the int result is the engine's.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ItemMouseMove(IntPtr pView, IntPtr hMemDC, int mouseX, int mouseY, int buttonStatus);

        /// <summary>
        /// Returns a buffer through a ref long and a length, again as a 64-bit integer rather than
        /// an IntPtr.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ItemMouseMoveStatus(IntPtr pView, IntPtr hMemDC, int mouseX, int mouseY, int buttonStatus, ref long nByteBuffer, ref int len);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void MouseSelect(IntPtr pView, int mouseX, int mouseY);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ViewMouseDown(IntPtr pView, int mouseX, int mouseY);

        /// <summary>
        /// Of the three view-mouse calls, only ViewMouseMove takes a DC.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ViewMouseMove(IntPtr pView, IntPtr hMemDC, int mouseX, int mouseY);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ViewMouseUp(IntPtr pView, int mouseX, int mouseY);

        /// <summary>
        /// OnKeyDown returns a BOOL while OnKeyUp returns an int, so their results are read
        /// differently.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool OnKeyDown(IntPtr pView, int keyValue, IntPtr hdc);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int OnKeyUp(IntPtr pView, int keyValue, IntPtr hdc);

        /// <summary>
        /// EndCurve, CancelCurve and CurveCancelAll each return an int with only the view handle as
        /// input.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int EndCurve(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CancelCurve(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CurveCancelAll(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AutoCloseCurve(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ChangeCurveMergeState(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DrawNextCurve(IntPtr pView);

        /// <summary>
        /// curveType is an ANSI string, not an int code, and an HDC follows it.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ChangeCurveTypeForDrawing(IntPtr pView, string curveType, IntPtr hdc);

        /// <summary>
        /// Returns a cursor type as an int code for the given mouse position.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetTrackerHandleCursorType(IntPtr pView, int mouseX, int mouseY);

        /// <summary>
        /// index and a 64-bit position select what to save under the ANSI file name.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SurfaceSaveAs(IntPtr pView, string fileName, int index, long position);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SaveDataPointOnly(IntPtr pView, string fileName, long position);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CreateContour(IntPtr pView);

        /// <summary>
        /// No view handle: colors and zs are pinned and read by the engine, with value passed
        /// beside them as an int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetDefaultMeshColorTemplate(int[] colors, double[] zs, int value);

        /// <summary>
        /// coefficient is a double and smoothNumber an int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Sigma_SmoothSurface(IntPtr pView, double coefficient, int smoothNumber);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Sigma_GridNormalization(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Sigma_GridGenerationBoundary(IntPtr pView);

        /// <summary>
        /// Nine arguments after the handle: four int margins in left, right, top, bottom order, a
        /// mask radius, a smoothing double and three ints.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Sigma_RBFGridExpansion(IntPtr pView, int dx_left, int dx_right, int dy_top, int dy_bottom, int maskRadius, double smoothing, int neighbors, int rbfType, int step);

        /// <summary>
        /// Same margin order as the RBF variant, followed by the mask radius and three ints for the
        /// IDW settings.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Sigma_IDWGridExpansion(IntPtr pView, int dx_left, int dx_right, int dy_top, int dy_bottom, int maskRadius, int k, int p, int step);

        /// <summary>
        /// Returns a graph handle that StatisticsGraph_Release takes back; the other
        /// StatisticsGraph_ calls take a graph handle of the same IntPtr type.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr StatisticsGraph_Create(IntPtr pView);

        /// <summary>
        /// Draws into a caller-supplied HDC at the given pixel size.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void StatisticsGraph_Draw(IntPtr pView, IntPtr statisticsGraph, IntPtr hdc, int graphWidth, int graphHeight);

        /// <summary>
        /// Takes only the graph handle, not the view.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void StatisticsGraph_Release(IntPtr statisticsGraph);

        /// <summary>
        /// Two handles and a DC, then a z range.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void StatisticsGraph_DrawRangeForMesh(IntPtr pView, IntPtr statisticsGraphHandle, IntPtr hdcDrawer, double zMin, double zMax);

        /// <summary>
        /// Turns a pixel span into a z range through two out doubles;
        /// StatisticsGraph_CalculateGraphRange goes the opposite way.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int StatisticsGraph_GetSelectedRange(IntPtr graph, int left, int right, out double z1, out double z2);

        /// <summary>
        /// extendLen is an int passed as given.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Sigma_Fill(IntPtr pView, int extendLen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Sigma_Fill_SetStatusOfCrossPoint(IntPtr pView, int value);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Sigma_Fill_GetStatusOfCrossPoint(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Sigma_Fill_Link(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Sigma_Fill_Auto(IntPtr pView, int value);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Sigma_ZPositiveNegativeSign(IntPtr pView);

        /// <summary>
        /// z range in, pixel left and right out.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void StatisticsGraph_CalculateGraphRange(IntPtr graph, double z1, double z2, out int left, out int right);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int StatisticsGraph_DeleteRange(IntPtr graph, int left, int right);

        /// <summary>
        /// Four out doubles for the range and an out int count, all written by the engine.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int StatisticsGraph_GetRange(IntPtr graph, out double xMin, out double xMax, out double yMin, out double yMax, out int pointerCount);

        /// <summary>
        /// index in, the value out through out double, with an int status.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int StatisticsGraph_GetZValue(IntPtr graph, int index, out double v);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void StatisticsGraph_SetZValueOfNodeSelected(IntPtr graph, double v);

        /// <summary>
        /// Area and volume come back through two out doubles for the given z range.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void StatisticsGraph_GetAreaAndValueForSelected(IntPtr graph, double minZ, double maxZ, out double areaOut, out double volumeOut);

        /// <summary>
        /// position is a 64-bit element position.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void EditGridNode(IntPtr pView, IntPtr hdc, long position);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void MeshOnMouseMove(IntPtr pView, IntPtr hdc, long position, int mouseX, int mouseY);

        /// <summary>
        /// The node location comes back through two ref ints, next to the BOOL result.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool MeshFindNodeLocation(IntPtr pView, IntPtr hdc, int mouseX, int mouseY, ref int locationX, ref int locationY);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GridPointNoExist(IntPtr pView, long position, int mouseX, int mouseY);

        /// <summary>
        /// arr is pinned and passed as a pointer, so bytes the engine writes land in the managed
        /// array; it has to be large enough, since no length is passed.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetGridValue(IntPtr pView, long position, int mouseX, int mouseY, byte[] arr);

        /// <summary>
        /// z goes first, then row and column as ints.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetZOfGridPoint(IntPtr pView, double z, int row, int column);

        /// <summary>
        /// ptZ is written through ref next to a BOOL result.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetMeshPointValue(IntPtr pView, double ptX, double ptY, ref double ptZ);

        /// <summary>
        /// Z range of the element at position through two ref doubles.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SurfaceGetZRange(IntPtr pView, long position, ref double zMin, ref double zMax);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SurfaceGetStepRange(IntPtr pView, long position, ref double xStep, ref double yStep);

        /// <summary>
        /// Grid counts come back as 64-bit longs, unlike the int counts in SurfaceGetInfo.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SurfaceGetNumRange(IntPtr pView, long position, ref long xNum, ref long yNum);

        /// <summary>
        /// The info string comes back through out IntPtr; Sigma_ReleaseInfoStringForCreatingContour
        /// takes an IntPtr of that kind back.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Sigma_GetInfoStringForCreatingContour(IntPtr pView, out IntPtr pinfo);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Sigma_ReleaseInfoStringForCreatingContour(IntPtr pinfo);

        /// <summary>
        /// The contour settings go in as one ANSI string.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Sigma_CreateContour(IntPtr pView, string infomationStrForCreatingContour);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void LayerMovetoTop(IntPtr pView, string layerName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void LayerMovetoBottom(IntPtr pView, string layerName);

        /// <summary>
        /// positionLayer then draggedLayer, with an int for placement.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void LayerDragged(IntPtr pView, string positionLayer, string draggedLayer, int value);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void LayerRemoveEmbellish(IntPtr pView, string layerName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void LayerSelectActiveElement(IntPtr pView, string layerName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void LayerSelectElements(IntPtr pView, string layerName);

        /// <summary>
        /// Layer name and target path, both ANSI, with an int result.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int LayerSaveActiveLayer(IntPtr pView, string layerName, string filePath);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int LayerSaveLayerToXyz(IntPtr pView, string layerName, string filePath);

        /// <summary>
        /// Copy and paste of a layer's styling each name one layer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void LayerCopyEmbellish(IntPtr pView, string layerName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void PasteLayerEmbellish(IntPtr pView, string layerName);

        /// <summary>
        /// Returns a raw pointer; childNode is a BOOL and the two ints are engine-defined modes.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr Statisc(IntPtr pView, string layerName, bool childNode, int statMode, int surfaceType);

        /// <summary>
        /// searchRadius is a double; fault and border layers are separate ANSI strings.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr StatisticWellInclination(IntPtr pView, string layerName, bool childNode, double searchRadius, string faultLayer, string borderLayer);

        /// <summary>
        /// The block line travels as an ANSI string and the result comes back as a raw pointer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr StaticBlockWells(IntPtr pView, string blockLine);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr StatiscCurveCrossPoints(IntPtr pView, string layerName, bool includeSubLayer);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr StaticBlocks(IntPtr pView, string blockLine);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr StaticBlocksInfo(IntPtr pView, string blockLine);

        /// <summary>
        /// Two ANSI strings, position data first and block line second.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CutStaticBlocks(IntPtr pView, string positionData, string blockLine);

        /// <summary>
        /// Returns the area as a double for a 64-bit value.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern double CaculateBlockArea(IntPtr pView, long value);

        /// <summary>
        /// Two 64-bit values and an ANSI suffix.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ResetLayerByOther(IntPtr pView, long value1, long value2, string suffix);

        /// <summary>
        /// The return is marshalled as a BSTR: the runtime copies it into a managed string and
        /// frees the native copy with SysFreeString, so the engine has to allocate it with
        /// SysAllocString.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public static extern string StatiscLayer(IntPtr pView, string layerName);

        /// <summary>
        /// pData is a raw buffer pointer with its length beside it.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ActiveElements(IntPtr pView, IntPtr pData, int length);

        /// <summary>
        /// Activates by a 64-bit position.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ActiveEelement(IntPtr pView, long position);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void LayerRename(IntPtr pView, string oldName, string newName);

        /// <summary>
        /// ref TwoPoint passes the calibration struct by pointer; coordinateMode is an
        /// engine-defined int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CalibrateForTwoPoint(IntPtr pView, ref TwoPoint twoPt, int coordinateMode);

        /// <summary>
        /// Same convention with a FourPoint struct.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CalibrateForFourPoint(IntPtr pView, ref FourPoint fourPt, int coordinateMode);

        /// <summary>
        /// No view handle; the path goes in as ANSI, a buffer and its length come back through ref,
        /// and forceReload is a BOOL.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void InitLibrary(string pathName, ref IntPtr pStr, ref int len, bool forceReload);

        /// <summary>
        /// The library path comes back as a native buffer and length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetLibraryPath(ref IntPtr pStr, ref int len);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool LibraryAddNewGroup(string fileName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void LibraryRemoveGroup(string fileName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void LibraryReloadGroup(string fileName);

        /// <summary>
        /// Old and new file names, both ANSI, with a BOOL result.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool LibraryRenameGroup(string oldFileName, string newFileName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool LibrarySaveAll();

        /// <summary>
        /// Takes a drawing handle as pXy; groupName and newName are ANSI.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetDrawXyName(IntPtr pXy, string groupName, string newName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void RenameSymble(IntPtr pView, string oldName, string newName);

        /// <summary>
        /// The drawing's name comes back as a buffer and length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetDrawXyName(IntPtr pXy, ref IntPtr pStr, ref int len);

        /// <summary>
        /// filePath is ANSI and pSymbolXy a raw symbol pointer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool RemoveLibrarySymbol(string filePath, IntPtr pSymbolXy);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool RemoveDrawerSymbol(IntPtr pView, IntPtr pSymbolXy);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ResetSymbol(IntPtr pView);

        /// <summary>
        /// Serializes the drawing into a native buffer returned through pStr and len.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WriteXy2DFD(IntPtr pxy, ref IntPtr pStr, ref int len);

        /// <summary>
        /// Takes a buffer pointer and length, and writes a new drawing handle to pNewXy.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CreateXyFromDFD(IntPtr p, int len, ref IntPtr pNewXy);

        /// <summary>
        /// Symbol names for a library path come back as a buffer and length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetLibrarySymbolNames(string pathName, ref IntPtr pStr, ref int len);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetDrawerSymbolNames(IntPtr pView, ref IntPtr pStr, ref int len);

        /// <summary>
        /// Draws into a DC of the given size and also hands out the symbol's drawing through ref
        /// pXy.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool LibaryDrawSymbol(string pathName, string symbolName, IntPtr hMemDC, int width, int height, ref IntPtr pXy);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DrawerDrawSymbol(IntPtr pView, string symbolName, IntPtr hMemDC, int width, int height, ref IntPtr pXy);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool LibaryDrawSymbolFill(string pathName, string symbolName, IntPtr hMemDC, int width, int height, ref IntPtr pXy);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DrawerDrawSymbolFill(IntPtr pView, string symbolName, IntPtr hMemDC, int width, int height, ref IntPtr pXy);

        /// <summary>
        /// Draws a drawing handle into a DC at width by height.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyDrawSymbol(IntPtr pXy, IntPtr hdcMem, int width, int height);

        /// <summary>
        /// The new symbol's handle comes back through ref pXy.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CreateLibrarySymbol(string pathName, string symbolName, ref IntPtr pXy);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CreateDrawerSymbol(IntPtr pView, string symbolName, ref IntPtr pXy);

        /// <summary>
        /// ptrSource is the symbol to copy and pSymbolNew receives the copy's handle.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool LibraryCopySymbol(string pathName, IntPtr ptrSource, string symbolName, ref IntPtr pSymbolNew);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DrawerCopySymbol(IntPtr pView, IntPtr ptrSource, string symbolName, ref IntPtr pSymbolNew);

        /// <summary>
        /// Two drawing handles, source first; overwrite is a BOOL.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DrawerCopyAllSymbol(IntPtr pXySource, IntPtr pXyDest, bool overwrite);

        /// <summary>
        /// Returns the document's drawing as a raw pointer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetDocData(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetMark2Data(IntPtr pView, string symbolName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetMarkDataSymbol(IntPtr pView, string symbolName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DocBak(IntPtr pView, string symbolName);

        /// <summary>
        /// Takes a drawing handle with no view.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CopyCurrentFileXy(IntPtr currXy);

        /// <summary>
        /// Passes a drawing handle to the view; the signature does not say who owns it afterwards.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetDocData(IntPtr pView, IntPtr pXy);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CurrDocEditSymbol(IntPtr pView, IntPtr pXy, string symbolName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SymbolDocEdit(IntPtr pView, IntPtr pXy, string symbolName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CreateNewSymbol(IntPtr pView, string symbolName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DeleteSymbol(IntPtr pView, string symbolName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void RectangleRange(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void RectangleRangeSymbol(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void RectRangeWhite(IntPtr pXy);

        /// <summary>
        /// Takes no file name, unlike SaveDocument.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SaveFile(IntPtr pView);

        /// <summary>
        /// Returns a raw pointer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr DeleteRectangleRange(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr DeleteRectFrameSymbol(IntPtr pView, IntPtr pXy);

        /// <summary>
        /// markName is ANSI; pXy is a raw drawing handle.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DeleteRectRange(IntPtr pView, IntPtr pXy, string markName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DeleteDocRectRange(IntPtr pView, IntPtr pXy, string markName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr DelRectBack(IntPtr pView, IntPtr pXy);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CurrentSymbolWindowShow(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr SymbolWindowShow(IntPtr pView, IntPtr pXy);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ResetRectBack(IntPtr pView, IntPtr pXy);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DrawCircleCurrent(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DrawCircleSymbol(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SymbolRename(IntPtr pView, string oldName, string newName);

        /// <summary>
        /// Takes no arguments at all, so it works on state held inside the engine rather than on a
        /// view.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void RemoveSymbolLibXy();

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CopySymbol(IntPtr pView, string oldName, string newName);

        /// <summary>
        /// StringBuilder marshals as a writable native buffer sized by its Capacity, and text the
        /// engine writes is copied back after the call, so the capacity has to be set large enough
        /// first.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void LoadSymbolTree(StringBuilder pathList, int value);

        /// <summary>
        /// zoomMode is an engine-defined int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetZoomMode(IntPtr pView, int zoomMode);

        /// <summary>
        /// Returns a raw pointer of the same IntPtr type that ReplaceSymbol accepts as
        /// originalSymbol.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr SaveSymbolOriginal(IntPtr pView, string symbolName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ReplaceSymbol(IntPtr pView, string symbolName, IntPtr originalSymbol);

        /// <summary>
        /// onBottom is a BOOL; the file path is ANSI.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FileMerge(IntPtr pView, string filePath, bool onBottom);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void WellPoleFileMerge(IntPtr pView, string filePath, bool onBottom);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void MultiWellSectionFileMerge(IntPtr pView, string filePath, bool onBottom);

        /// <summary>
        /// The path comes first and a layer name second, both ANSI.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FileMergeAfter(IntPtr pView, string filePath, string layerAfter);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FileMergeBefore(IntPtr pView, string filePath, string layerBefore);

        /// <summary>
        /// Image path, a BOOL, a start and end location as doubles, then the target layer name.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ImageFileMerge(IntPtr pView, string fileName, bool onBottom, double locationX, double locationY, double endX, double endY, string layerName);

        /// <summary>
        /// Each FileSave export takes only the view and an ANSI file name, with no result to check.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FileSaveView(IntPtr pView, string fileName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FileSaveSelect(IntPtr pView, string fileName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool BtnEnable(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FileSavePoint(IntPtr pView, string fileName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FileSaveCurve(IntPtr pView, string fileName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FileSaveSolid(IntPtr pView, string fileName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FileSaveText(IntPtr pView, string fileName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FileSaveCleanCurve(IntPtr pView, string fileName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FileSaveToXyz(IntPtr pView, string fileName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FileSaveToMark(IntPtr pView, string fileName);

        /// <summary>
        /// First and last points as doubles, then a DC; the BOOL result converts to bool.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool OnLButtonUpOther(IntPtr pView, double firstX, double firstY, double lastX, double lastY, IntPtr hdc);

        /// <summary>
        /// File name then symbol name, both ANSI.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void BtnOkSaveMarkToFile(IntPtr pView, string fileName, string symbolName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void BtnCancelSaveMarkToFile(IntPtr pView);

        /// <summary>
        /// Returns an int length for the named file.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetFileLength(IntPtr pView, string fileName);

        /// <summary>
        /// arr is pinned and written by the engine with no length argument, so it must already hold
        /// at least as many bytes as the engine writes.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int InputFile(IntPtr pView, string fileName, byte[] arr);

        /// <summary>
        /// nCharIndex and nb are ints and arr is pinned the same way.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int InsertChar(IntPtr pView, int nCharIndex, int nb, byte[] arr);

        /// <summary>
        /// ImportData and the following Import calls with a pBuff parameter take a buffer pointer
        /// and its length; nothing here frees pBuff.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ImportData(IntPtr pView, IntPtr pBuff, int nLen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ImportNormalPoint(IntPtr pView, IntPtr pBuff, int nLen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ImportScatterPoint(IntPtr pView, IntPtr pBuff, int nLen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ImportCrossPoint(IntPtr pView, IntPtr pBuff, int nLen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ImportFractionPoint(IntPtr pView, IntPtr pBuff, int nLen);

        /// <summary>
        /// selectType is an extra ANSI string after the buffer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ImportCurve(IntPtr pView, IntPtr pBuff, int nLen, string selectType);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ImportOffsetMethod(IntPtr pView, IntPtr pBuff, int nLen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ImportAverageFirstMethod(IntPtr pView, IntPtr pBuff, int nLen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ImportAverageSecondMethod(IntPtr pView, IntPtr pBuff, int nLen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ImportWellPosition(IntPtr pView, IntPtr pBuff, int nLen);

        /// <summary>
        /// selectType and nMode follow the buffer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ImportWellPath(IntPtr pView, IntPtr pBuff, int nLen, string selectType, int nMode);

        /// <summary>
        /// dataType is an int and the table data one ANSI string.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ImportTableData(IntPtr pView, int dataType, string data);

        /// <summary>
        /// layerName and nMode choose what to export, with an int result.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ExportFiles(IntPtr pView, string layerName, int nMode);

        /// <summary>
        /// No view handle; data1 is pinned and passed as a pointer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void MemoCopyExportXml(byte[] data1);

        /// <summary>
        /// Width and height come back through ref ints.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetShowSize(IntPtr pView, ref int width, ref int height);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void UnitChange(IntPtr pView, int selectIndex);

        /// <summary>
        /// arr receives the coordinate text as bytes with no length passed, so it must be big
        /// enough for what the engine writes.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetCoordinateXY(IntPtr pView, int x, int y, byte[] arr);

        /// <summary>
        /// Two pixel points in, a world distance out as a double.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern double GetRealDistance(IntPtr pView, int x1, int y1, int x2, int y2);

        /// <summary>
        /// Angle and distance through ref doubles, with a BOOL result.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetCurveAngleAndDistance(IntPtr pView, ref double angle, ref double distance);

        /// <summary>
        /// screenHDC is the DC passed for the highlight.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Sigma_HighLightGraphItem(IntPtr pView, int mouseX, int mouseY, IntPtr screenHDC);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Sigma_EndHighLightGraphItem(IntPtr pView);

        /// <summary>
        /// The tip text comes back through out IntPtr as a native pointer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Sigma_GetHighLightTip(IntPtr pView, out IntPtr name);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CreateProportion(IntPtr pView);

        /// <summary>
        /// The Proportion_Change calls pass their new values after the handle and return an int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Proportion_ChangeScale(IntPtr pView, double length);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Proportion_ChangeScaleHeight(IntPtr pView, double height);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Proportion_ChangeNumber(IntPtr pView, int number);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Proportion_ChangeShowMode(IntPtr pView, int mode);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Proportion_ChangeUnit(IntPtr pView, int unit);

        /// <summary>
        /// Color as three ints here too.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Proportion_ChangeColor(IntPtr pView, int r, int g, int b);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Proportion_ChangeTextScale(IntPtr pView, double scale);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Proportion_ChangeAlign(IntPtr pView, int align);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Proportion_ChangeTextHeight(IntPtr pView, int height);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Proportion_ChangeTextWidth(IntPtr pView, int width);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Proportion_ChangeTextHeightAlone(IntPtr pView, int alone);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Curve_SetName(IntPtr pView, string curveName);

        /// <summary>
        /// x and y go in as doubles.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Proportion_ChangeCoordinate(IntPtr pView, double x, double y);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Proportion_Create(IntPtr pView);

        /// <summary>
        /// ref ProportionData passes the struct by pointer; Proportion_GetData fills one the same
        /// way.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Proportion_SetParameter(IntPtr pView, ref ProportionData para);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Proportion_GetScale(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Proportion_GetData(IntPtr pView, ref ProportionData data);

        /// <summary>
        /// ref RectangularCSGridData passes the struct by pointer, with an HDC after it.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int RectangularCSGrid_Create(IntPtr pView, ref RectangularCSGridData data, IntPtr hDC);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int RectangularCSGrid_GetStepAndRange(IntPtr pView, ref RectangularCSGridData data);

        /// <summary>
        /// No view handle: the extent goes in as left, bottom, right, top, a different order from
        /// the rectangle calls elsewhere, and the struct is filled through ref.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GridGetStepAndRange(double left, double bottom, double right, double top, ref RectangularCSGridData data);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IsProjectionState(IntPtr pView);

        /// <summary>
        /// Net-grid variant using the same RectangularCSGridData struct.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int RectangularNetGrid_Create(IntPtr pView, ref RectangularCSGridData data, IntPtr hDC);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int RectangularNetGrid_GetStepAndRange(IntPtr pView, ref RectangularCSGridData data);

        /// <summary>
        /// Same left, bottom, right, top order as GridGetStepAndRange.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NetGridGetStepAndRange(double left, double bottom, double right, double top, ref RectangularCSGridData data);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Arc_SetType(IntPtr pView, int type);

        /// <summary>
        /// pointer and length describe the text; the screen rectangle and font size come back
        /// through six ref doubles.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Text_CalculateScreenRect(IntPtr pView, IntPtr pointer, int length, ref double left, ref double top, ref double right, ref double bottom, ref double fontWidth, ref double fontHeight);

        /// <summary>
        /// ref TextInformation plus an HDC.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Text_SetTextInfo(IntPtr pView, ref TextInformation info, IntPtr hDC);

        /// <summary>
        /// ref LogFont passes the font struct by pointer; Text_GetFont fills one the same way.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Text_SetFont(IntPtr pView, ref LogFont logFont);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Text_GetFont(IntPtr pView, ref LogFont logFont);

        /// <summary>
        /// Text comes in as a raw pointer and length rather than a string, so the caller chooses
        /// its encoding.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Text_Create(IntPtr pView, IntPtr pointer, int length);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Sigma_CalculateTextSizeDisplayed(IntPtr pView, ref double xOut, ref double yOut);

        /// <summary>
        /// bShow is a BOOL.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Sigma_ShowOrHideCurrentText(IntPtr pView, bool bShow);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Text_GetTextInfo(IntPtr pView, ref TextInformation pInfo);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int BreakCurve_IsBreaked(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int BreakCurve_GetSelectCount(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool BreakCurve_ExtendCurveFinished(IntPtr pView);

        /// <summary>
        /// Takes a DC to erase on.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void BreakCurveDirect_EreasRubberLine(IntPtr pView, IntPtr hdc);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Delete_SetType(IntPtr pView, int type);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Delete_GetCountSelected(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Delete_IsRegionSelected(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Sigma_Delete(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ItemCurveProcess_SetType(IntPtr pView, int type);

        /// <summary>
        /// ref BufferAgency passes that struct by pointer for the engine to fill.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Curve_GetCurvesOfEmptyName(IntPtr pView, ref BufferAgency buffer);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ItemCurveProcess_GetResult(IntPtr pView);

        /// <summary>
        /// Begin and end each take a DC and return an int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int EditCurve_BeginEdit(IntPtr pView, IntPtr hdc);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int EditCurve_EndEdit(IntPtr pView, IntPtr hdc);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool EditCurve_IsCurveNameMoved(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CurveSelected_GetCountOfCoordinate(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetXy_ProjectionIsEmpty(IntPtr pView);

        /// <summary>
        /// x and y are passed by pointer and may be rewritten in place.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CurveXY_EXChangeLatLong(IntPtr pView, ref double x, ref double y);

        /// <summary>
        /// nodeIndex in, the node struct out through ref CurveNode.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CurveSelected_GetCurveNode(IntPtr pView, int nodeIndex, ref CurveNode nodeOut);

        /// <summary>
        /// The CSV path is ANSI.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CurveSelected_SaveNodeToCSVFile(IntPtr pView, string fileFullPath);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int FindReplacement_SaveFindAllResult(IntPtr pView, string fileFullPath);

        /// <summary>
        /// The rectangle goes in left, right, top, bottom order, not the left, top, right, bottom
        /// of SetViewRect, followed by a DC.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CopyAsImage_SetRange(IntPtr pView, int left, int right, int top, int bottom, IntPtr hdc);

        /// <summary>
        /// Same left, right, top, bottom order as CopyAsImage_SetRange.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CopyAsImageEx_SetRange(IntPtr pView, int left, int right, int top, int bottom, IntPtr hdc);

        /// <summary>
        /// Returns the range in the same left, right, top, bottom order through ref doubles.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CopyAsImageEx_GetRange(IntPtr pView, ref double left, ref double right, ref double top, ref double bottom);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CopyAsImageEx_GetTrackerHandleCursorType(IntPtr pView, int mouseX, int mouseY);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CopyAsImageEx_Clear(IntPtr pView);

        /// <summary>
        /// handleIndex, the mouse position and a DC.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CopyAsImageEx_TrackHandle(IntPtr pView, int handleIndex, int mouseX, int mouseY, IntPtr hdc);

        /// <summary>
        /// scale is a double, with a BOOL result.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CopyAsImageEx_CopyRectToClipboard(IntPtr pView, double scale);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CopyAsImageEx_SetProportionVisible(IntPtr pView, bool visible);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CopyAsImageEx_SetNetGridVisible(IntPtr pView, bool visible);

        /// <summary>
        /// ref RectangularCSGridData, the same struct the grid-creation calls use.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CopyAsImageEx_SetNetGridParameter(IntPtr pView, ref RectangularCSGridData data);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CopyAsImageEx_Refresh(IntPtr pView, IntPtr hdc);

        /// <summary>
        /// Fills a ProportionData through ref.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CopyAsImageEx_GetPropotion(IntPtr pView, ref ProportionData data);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CopyAsImageEx_SetPropotion(IntPtr pView, ref ProportionData data);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CopyAsImage_EraseTrackerForRange(IntPtr pView, IntPtr hmemdc);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CopyAsImage_IsSuccess(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CopyAsImage_GetTrackerHandleCursorType(IntPtr pView, int mouseX, int mouseY);

        /// <summary>
        /// Also left, right, top, bottom order.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CopyAsImage_CopyWindow(IntPtr pView, int left, int right, int top, int bottom);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CopyAsImage_CopyAll(IntPtr pView);

        /// <summary>
        /// cursorType is written through ref int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SelectSetCursor(IntPtr pView, int mouseX, int mouseY, ref int cursorType);

        /// <summary>
        /// handleType is written through ref int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SelectGetHandle(IntPtr pView, int ptX, int ptY, ref int handleType);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Select_GetKindOfSelectedElement(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SelectIsOnMoving(IntPtr pView);

        /// <summary>
        /// x and y are ints.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SelectMoveElementsTo(IntPtr pView, int x, int y);

        /// <summary>
        /// Start and end points as doubles.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SelectTransformElements(IntPtr pView, double startX, double startY, double endX, double endY);

        /// <summary>
        /// Tracker rectangle out through four ref doubles in left, top, right, bottom order.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SelectGetTrackerRect(IntPtr pView, ref double left, ref double top, ref double right, ref double bottom);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SelectDrawTrackPath(IntPtr pView, IntPtr hdc);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SelectStatusChanged(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SelectIsSameType(IntPtr pView);

        /// <summary>
        /// The element comes back as a 64-bit long buffer value and length; allContent is a BOOL.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool Select_GetElementByPosition(IntPtr pView, ref long pBuff, ref int nLen, long position, bool allContent);

        /// <summary>
        /// Same long-and-length result for a location given as ints.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetElementByLocation(IntPtr pView, ref long pBuff, ref int nLen, int locationX, int locationY);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SelectGetPointsZRange(IntPtr pView, ref double zMin, ref double zMax);

        /// <summary>
        /// colorData is one ANSI string with two doubles after it.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SelectSetPointsColor(IntPtr pView, string colorData, double dWidth, double dHeight);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetPointsZRange(IntPtr pView, ref double zMin, ref double zMax);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetPointsColor(IntPtr pView, string colorData, double dWidth, double dHeight);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SelectGetCount(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool Select_IsElementLocationChanged(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SelectGetElementType(IntPtr pView);

        /// <summary>
        /// position is written through ref long as well as the buffer and length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SelectGetElement(IntPtr pView, ref long pBuff, ref int nLen, ref long position, bool allContent);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Select_GetElements(IntPtr pView, ref long pBuff, ref int nLen);

        /// <summary>
        /// pList comes back through out IntPtr with its count through ref int; PointerArrayDelete
        /// takes an IntPtr named pList.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SelectGetElementPositions(IntPtr pView, out IntPtr pList, ref int count);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void PointerArrayDelete(IntPtr pList);

        /// <summary>
        /// Start and end as doubles, add as a BOOL, and the same out list and count as
        /// SelectGetElementPositions.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SelectByScreenRegion(IntPtr pView, double startX, double startY, double endX, double endY, bool add, out IntPtr pList, ref int count);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SelectInCurveRange(IntPtr pView);

        /// <summary>
        /// factor is a double.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SelectInCurveRangeEx(IntPtr pView, double factor);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SelectTypeInCurveRange(IntPtr pView, int elementType);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SelectTypeInCurveRangeEx(IntPtr pView, int elementType, double factor);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SelectSamePropertyElements(IntPtr pView);

        /// <summary>
        /// The int array is pinned; length should match types.Length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Select_SetTypes(IntPtr pView, int[] types, int length);

        /// <summary>
        /// outputFile is ANSI.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool Select_WriteTemplate(IntPtr pView, string outputFile);

        /// <summary>
        /// pointer and length carry element data; state is a BOOL and zmin, zmax a range.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SelectSetElement(IntPtr pView, IntPtr pointer, int length, long position, bool state, double zmin, double zmax);

        /// <summary>
        /// position and a BOOL visibility flag.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetElementVisibility(IntPtr pView, long position, bool visible);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SelectRemoveCurveStyle(IntPtr pView, long position, int index);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SelectRemovePointStyle(IntPtr pView, long position);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SelectMoveUpCurveStyle(IntPtr pView, long position, int index);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SelectMoveDownCurveStyle(IntPtr pView, long position, int index);

        /// <summary>
        /// Same style-buffer convention as CreateLayerCurveStyle, addressed by element position.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SelectCreateCurveStyle(IntPtr pView, long position, int type, IntPtr pBuff, int nLen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SelectCreatePointStyle(IntPtr pView, long position, IntPtr pBuff, int nLen);

        /// <summary>
        /// Layer names come back through a ref long and a length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SelectGetLayerNames(IntPtr pView, ref long pLayers, ref int len);

        /// <summary>
        /// layerBuilder is a writable buffer sized by its Capacity; the int after it is passed
        /// separately and is not derived from the builder.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SelectGetLayerName(IntPtr pView, long position, StringBuilder layerBuilder, int value);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SelectSetLayerByName(IntPtr pView, long position, string layer);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SelectChangeToLayer(IntPtr pView, string layer);

        /// <summary>
        /// nameData carries the names as one ANSI string.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Select_ByNames(IntPtr pView, string nameData);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Select_SelectAll(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Select_ClearAll(IntPtr pView);

        /// <summary>
        /// kind is an engine-defined int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Select_SelectAllByKind(IntPtr pView, int kind);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Select_PointCount(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Select_ReloadTrack(IntPtr pView);

        /// <summary>
        /// bEnable is an int, not a BOOL-marshalled bool.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Select_EnableTracker(IntPtr pView, int bEnable);

        /// <summary>
        /// position selects one element.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Select_SelectOneGraph(IntPtr pView, long position);

        /// <summary>
        /// The new group's position comes back through ref long.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Select_CreateGroup(IntPtr pView, ref long position);

        /// <summary>
        /// layerCount is written through ref int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool Select_UngroupAll(IntPtr pView, ref int layerCount);

        /// <summary>
        /// path is ANSI.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool Select_SaveSelectKml(IntPtr pView, long position, string path);

        /// <summary>
        /// timestamp is a 64-bit value passed beside the position.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool Select_DisperseMetaEmf(IntPtr pView, long position, long timestamp);

        /// <summary>
        /// meshFile is ANSI; the new mesh position comes back through ref long.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool Select_ReplaceMesh(IntPtr pView, string meshFile, long oldMeshPos, ref long newMeshPos);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool HasMeshState(IntPtr pView, long oldMeshPos);

        /// <summary>
        /// ColorPoint[] is marshalled as a native array of structs; length should match the array.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool Select_CreateMeshColorBar(IntPtr pView, ColorPoint[] colorPoints, int length, string colorPath, string xmlPath, double minz, double maxz);

        /// <summary>
        /// vSize is written through ref int; the two trailing ints are engine-defined.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool Select_CreateColorBarData(IntPtr pView, long oldMeshPos, ColorPoint[] colorPoints, int numColors, ref int vSize, double zmin, double zmax, int colorType, int sortType);

        /// <summary>
        /// Seventeen arguments: grid counts and geometry as separate values, then two ColorPoint
        /// arrays each marshalled as a native array, and a final int count.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool Select_CreateReplaceMesh(IntPtr pView, long lstImagePos, ref long newMeshPos, int colorNum, double gridZmin, double gridZmax, int numX, int numY, double dLocationX, double dLocationY, double dDeltX, double dDeltY, double dMaxX, double dMaxY, ColorPoint[] colorPoints, ColorPoint[] colorListPoints, int colorListNum);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool Select_ReselectByPosition(IntPtr pView, long posNew);

        /// <summary>
        /// Names come back as a raw pointer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetSelectedNames(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VoronoiCreateMap(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DelaunayCreateMap(IntPtr pView);

        /// <summary>
        /// minSpacing is a double.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SimplifySelectPoints(IntPtr pView, double minSpacing);

        /// <summary>
        /// Layer data comes back through a ref long and a length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetDataByLayer(IntPtr pView, string layerName, ref long pBuff, ref int nLen);

        /// <summary>
        /// Old name, new name, then layer, all ANSI.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int RenameElement(IntPtr pView, string oldName, string newName, string layerName);

        /// <summary>
        /// Curve name and layer in ANSI, then a type and a style buffer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ResetCurveStyle(IntPtr pView, string curveName, string layerName, int type, IntPtr pBuff, int nLen);

        /// <summary>
        /// alignmentType is an engine-defined int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Alignment_Align(IntPtr pView, int alignmentType);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DisplayOrder_Set(IntPtr pView, int order);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int HorizontalMirror(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int VerticalMirror(IntPtr pView);

        /// <summary>
        /// A memory DC and mouse position.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int TestMouseMove(IntPtr pView, IntPtr hdcMem, int mouseX, int mouseY);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ItemSelectElement_GetCountSelected(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Select_HightLightFirstCurve(IntPtr pView, IntPtr hdc);

        /// <summary>
        /// Prints into a caller HDC over a left, top, right, bottom rectangle.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GeoSigma_Print(IntPtr pView, IntPtr hdc, int left, int top, int right, int bottom);

        /// <summary>
        /// ref ViewFactor passes the struct for the engine to fill.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetViewFactors(IntPtr pView, ref ViewFactor factorsOut);

        /// <summary>
        /// offsetX, offsetY and zoomFactor as doubles; SetViewScreenFactors takes the same three
        /// values.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetViewFactors(IntPtr pView, double offsetX, double offsetY, double zoomFactor);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetViewScreenFactors(IntPtr pView, double offsetX, double offsetY, double zoomFactor);

        /// <summary>
        /// Margins go in top, bottom, left, right order, unlike the left, right, top, bottom of
        /// SavePdfDocument.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GeoSigma_SetPageMargins(IntPtr pView, int topPageMargin, int bottomPageMargin, int leftPageMargin, int rightPageMargin);

        /// <summary>
        /// Read back in the same top, bottom, left, right order through out ints.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GeoSigma_GetPageMargins(IntPtr pView, out int top, out int bottom, out int left, out int right);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int PreviewPrint_Start(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int PreviewPrint_End(IntPtr pView);

        /// <summary>
        /// Mouse position as ints with an int result.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Print_ViewMouseDown(IntPtr pView, int mouseX, int mouseY);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Print_ViewMouseMove(IntPtr pView, int mouseX, int mouseY);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Print_ViewMouseUp(IntPtr pView, int mouseX, int mouseY);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Print_ViewAll(IntPtr pView);

        /// <summary>
        /// width and height as ints.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Print_SetScreenRect(IntPtr pView, int width, int height);

        /// <summary>
        /// row and col come out, overlapWidth goes in.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Print_GetNumberOfPartition(IntPtr pView, out int row, out int col, int overlapWidth);

        /// <summary>
        /// ref PrintPartition passes that struct by pointer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Print_Part(IntPtr pView, ref PrintPartition partition);

        /// <summary>
        /// dpi is a double.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetCustomDPI(IntPtr pView, double dpi);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int OffsetPix(IntPtr pView, int offsetX, int offsetY);

        /// <summary>
        /// Scales come out through out doubles.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetXYScale(IntPtr pView, out double xsOut, out double ysOut);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetXYScale(IntPtr pView, double xs, double ys);

        /// <summary>
        /// Units come out through out ints; SetXYUnit takes the same pair.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetXYUnit(IntPtr pView, out int xUnitOut, out int yUnitOut);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetXYUnit(IntPtr pView, int xUnit, int yUnit);

        /// <summary>
        /// Two StringBuilder buffers, each followed by an int; each is sized by its Capacity for
        /// native writes and copied back after the call.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool MarkLoopName(IntPtr pView, StringBuilder idList, int value1, StringBuilder nameList, int value2);

        /// <summary>
        /// No view handle; one StringBuilder buffer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool MarkLibraryLoopName(StringBuilder pathList, int value);

        /// <summary>
        /// path is ANSI, then two StringBuilder buffers.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool MarkLibraryLoopMark(string path, StringBuilder idList, int value1, StringBuilder nameList, int value2);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool MarkCopyLibraryToDocument(IntPtr pView, string id);

        /// <summary>
        /// Draws a library mark into a DC at cx by cy.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool MarkLibraryDrawByName(string id, IntPtr dc, int cx, int cy);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool MarkDrawByName(IntPtr pView, string id, IntPtr dc, int cx, int cy);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool MarkLibraryNewSymbol(string id, IntPtr dc, int cx, int cy);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Select_EreaseTracker(IntPtr pView, IntPtr hdc);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CurveEditNode_Draw(IntPtr pView, IntPtr hdc);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CurveEditNode_EreaseHandles(IntPtr pView, IntPtr hdc);

        /// <summary>
        /// Returns a node index for the mouse position as an int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CurveEditNode_GetNodeSelected(IntPtr pView, int mouseX, int mouseY);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CurveEditNode_AddNode(IntPtr pView, int mouseX, int mouseY);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CurveEditNode_DeleteNode(IntPtr pView, int mouseX, int mouseY);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CurveEditNode_GetCursorTpye(IntPtr pView, int mouseX, int mouseY);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CurveEditNode_GetCountOfNode(IntPtr pView);

        /// <summary>
        /// enable crosses as a BOOL.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CurveEditNode_EnableMulDelete(IntPtr pView, bool enable);

        /// <summary>
        /// ref SigmaProjectionParameter is filled by the engine.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Projection_GetParameter(IntPtr pView, ref SigmaProjectionParameter para);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Projection_GetDefaultParameter(IntPtr pView, ref SigmaProjectionParameter para);

        /// <summary>
        /// The parameter struct goes by value here, unlike the ref in the other Projection_ calls,
        /// so the engine receives a copy and nothing it changes comes back.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Projection_SetParameter(IntPtr pView, SigmaProjectionParameter para);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Projection_Change(IntPtr pView, ref SigmaProjectionParameter para);

        /// <summary>
        /// other is pinned and written by the engine with no length argument.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Projection_GetOtherStr(IntPtr pView, ref SigmaProjectionParameter para, byte[] other);

        /// <summary>
        /// projectByts works the same way, with no length passed.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Projection_GetProjectString(IntPtr pView, ref SigmaProjectionParameter para, byte[] projectByts);

        /// <summary>
        /// otherString is ANSI and the struct is filled through ref.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Projection_FillOtherParameter(IntPtr pView, ref SigmaProjectionParameter para, string otherString);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Projection_IsEmpty(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GeoSigma_ExchangeXY(IntPtr pView);

        /// <summary>
        /// flag is an int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GeoSigma_ScaleFont(IntPtr pView, int flag);

        /// <summary>
        /// deleteOrignalCurves is a BOOL.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int DrawerCurveConnect(IntPtr pView, string layerName, bool deleteOrignalCurves);

        /// <summary>
        /// mode, step and rounding pass as int, double, int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Curve_IncreaseDensityNode(IntPtr pView, int mode, double step, int rounding);

        /// <summary>
        /// tolerance is a double.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Curve_Redundance(IntPtr pView, double tolerance);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Curve_Smooth(IntPtr pView, int mode, double step);

        /// <summary>
        /// maxError is a double and onlySameName a BOOL.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Curve_AutoJoin(IntPtr pView, double maxError, bool onlySameName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Curve_ArcToCurve(IntPtr pView, double step);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Cut_CutOutByRect(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Cut_CutInByRect(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CutOut_GetCountOfPickup(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CutIn_GetCountOfPickup(IntPtr pView);

        /// <summary>
        /// Mouse position and a mode in, z and volume out through out doubles.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Surface_CalculateVolume(IntPtr pView, int mouseX, int mouseY, int mode, out double z, out double volume);

        /// <summary>
        /// zIn is a double and zMode an int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Surface_SetZValue(IntPtr pView, int mouseX, int mouseY, int zMode, double zIn);

        /// <summary>
        /// Grid shape and geometry through eight ref values; elementPtr is a 64-bit long, not an
        /// IntPtr.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SurfaceGetInfo(IntPtr pView, long elementPtr, ref int numX, ref int numY, ref double dLocationX, ref double dLocationY, ref double dDeltX, ref double dDeltY, ref double maxX, ref double maxY);

        /// <summary>
        /// Same eight outputs for the image form.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SurfaceGetImageInfo(IntPtr pView, long elementPtr, ref int numX, ref int numY, ref double dLocationX, ref double dLocationY, ref double dDeltX, ref double dDeltY, ref double maxX, ref double maxY);

        /// <summary>
        /// operationObjectKind, then four ANSI expressions for x, y, z and l.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Coordinate_ChangeByExpression(IntPtr pView, int operationObjectKind, string xExpression, string yExpression, string zExpression, string lExpression);

        /// <summary>
        /// Undo and redo each take an HDC; GeoSigma_CanUndo and GeoSigma_CanRedo return ints
        /// without one.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GeoSigma_Undo(IntPtr pView, IntPtr hdc);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GeoSigma_Redo(IntPtr pView, IntPtr hdc);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GeoSigma_CanUndo(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GeoSigma_CanRedo(IntPtr pView);

        /// <summary>
        /// bShow is an int, not a bool.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SigmaViewShowBKGrid(IntPtr pView, int bShow);

        /// <summary>
        /// option is one ANSI string.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void XyDeleteDupElements(IntPtr pView, string option);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void PointProcessSetIdea(IntPtr pView, int idea);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int PointProcessGetCount(IntPtr pView);

        /// <summary>
        /// Style buffer and length, with no flag.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void PointProcessSetStyle(IntPtr pView, IntPtr pBuff, int nLen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CurveProcessSetStyle(IntPtr pView, IntPtr pBuff, int nLen);

        /// <summary>
        /// The property text comes back through out IntPtr; ElementProperty_ReleaseString takes an
        /// IntPtr of that kind.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ElementProperty_GetSimpleProperty(IntPtr pView, out IntPtr pBuff);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ElementProperty_ReleaseString(IntPtr pBuff);

        /// <summary>
        /// enable crosses as a BOOL.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Sigma_LayerSort(IntPtr pView, bool enable);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FindReplacement_Start(IntPtr pView);

        /// <summary>
        /// bMatch and bCapitalLower are ints while onlyEditable is a BOOL, so the two kinds of flag
        /// marshal differently.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int FindReplacement_FindNext(IntPtr pView, string findContent, int bMatch, int bCapitalLower, int elementType, bool onlyEditable);

        /// <summary>
        /// position is written through ref long.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FindReplace_GetCurrentPostion(IntPtr pView, ref long position);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int FindReplacement_Draw(IntPtr pView, IntPtr hdc);

        /// <summary>
        /// The same int flags as FindNext, without the element type.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int FindReplacement_FindAll(IntPtr pView, string findContent, int bMatch, int bCapitalLower);

        /// <summary>
        /// Find and replace strings in ANSI, then the two int flags.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int FindReplacement_ReplaceAll(IntPtr pView, string strFind, string strReplace, int bMatch, int bCapitalLower);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int FindReplacement_Replace(IntPtr pView, string strFind, string strReplace, int bMatch, int bCapitalLower);

        /// <summary>
        /// value is an int passed after the name.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ActiveElementByName(IntPtr pView, string elementName, int value);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int FindReplacement_GetCountOfElement(IntPtr pView);

        /// <summary>
        /// ref ElementInfo is filled by the engine;
        /// FindReplacement_ReleaseNativeMemoryOfElementInfo takes the same struct type back by ref.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int FindReplacement_GetElementInfo(IntPtr pView, int index, ref ElementInfo eleInfoOut);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FindReplacement_ReleaseNativeMemoryOfElementInfo(ref ElementInfo eleInfo);

        /// <summary>
        /// The result buffer comes back through out IntPtr; Sigma_ReleaseNativeMemory takes an
        /// IntPtr named pBuff.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Sigma_MathFind(IntPtr pView, int operaKind, double step, double remainder, int start, out IntPtr pBuff);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Sigma_ReleaseNativeMemory(IntPtr pBuff);

        /// <summary>
        /// Name, x, y and layer identify the point; the position comes back through ref long.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FindPointByInfo(IntPtr pView, ref long position, string elementName, double x, double y, string layerName);

        /// <summary>
        /// No view handle; returns a double.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern double Global_GetExtendLength();

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Global_SetExtendLength(double len);

        /// <summary>
        /// Grid step through two ref doubles; SetGridStep takes the same pair.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetGridStep(IntPtr pView, ref double xStep, ref double yStep);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetGridStep(IntPtr pView, double xStep, double yStep);

        /// <summary>
        /// ref CutImageInfo passes the settings struct by pointer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GeoSigma_StartToCutImage(IntPtr pView, ref CutImageInfo ciInfo);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GeoSigma_StopCutImage(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GeoSigma_GetIndexOfFileByCutImage(IntPtr pView);

        /// <summary>
        /// ref FileTransformationInfo, with an int result.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GeoSigma_StartToFileTransformer(IntPtr pView, ref FileTransformationInfo ftInfo);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GeoSigma_StopFileTransformer(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GeoSigma_GetIndexOfFileByFileTransformer(IntPtr pView);

        /// <summary>
        /// Two buffers with their lengths plus a layer name; returns a 64-bit value.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern long SectionAddNew(IntPtr pView, IntPtr pBuff, int nLen, IntPtr valuesPtr, int length, string layerName);

        /// <summary>
        /// pos is 64-bit, with a BOOL result.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SectionDelete(IntPtr pView, long pos);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SectionDeleteAll(IntPtr pView, string layerName);

        /// <summary>
        /// position is a pinned long array read for length entries.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SigmaDeleteElementByPosition(IntPtr pView, long[] position, int length);

        /// <summary>
        /// Layer first, element name second.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SigmaDeleteElement(IntPtr pView, string layerName, string eleName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SigmaDeletePoint(IntPtr pView, string layerName, string eleName);

        /// <summary>
        /// Returns a 64-bit value of the same type CopyAsImagePolygon_SetSelectedPolygon accepts as
        /// polygonPosition.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern long SelectGetPolygon(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CopyAsImagePolygon_SetSelectedPolygon(IntPtr pView, long polygonPosition);

        /// <summary>
        /// statisticFile and faultLayer are ANSI, markType an int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CreateFaultStatistic(IntPtr pView, string statisticFile, string faultLayer, int markType);

        /// <summary>
        /// Returns a raw pointer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr StatiscResourceComment(IntPtr pView, string layerName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ReverseCurveAndMeshZValue(IntPtr pView);

        /// <summary>
        /// mergeIdea is an int and isDelete a BOOL.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetLinkCurveMergeMode(IntPtr pView, int mergeIdea, bool isDelete);

        /// <summary>
        /// op is an engine-defined int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool PolygonBooleanOperation(IntPtr pView, int op);

        /// <summary>
        /// Returns a raw mesh pointer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr SelectGetMesh(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddWellGroupSetWellPointZ(IntPtr pView, double z);

        /// <summary>
        /// x and y are written through ref doubles.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetWellGroupPointFromItem(IntPtr pView, ref double x, ref double y);

        /// <summary>
        /// Data buffer and length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AddWellGroupSetData(IntPtr pView, IntPtr pBuff, int nLen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddWellGroup_Update(IntPtr pView, IntPtr hdc);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddWellGroup_ApplyData(IntPtr pView);

        /// <summary>
        /// WellGroupEditSetData takes a buffer; WellGroupEditGetData returns one through a ref long
        /// and a length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int WellGroupEditSetData(IntPtr pView, IntPtr pBuff, int nLen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int WellGroupEditGetData(IntPtr pView, ref long pBuff, ref int nLen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int WellGroupEditMoveElement(IntPtr pView, long pos);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int WellGroupEditMoveElementS(IntPtr pView);

        /// <summary>
        /// curveLength is a double and pos a 64-bit position.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetBranchHorizonLength(IntPtr pView, double curveLength, long pos);

        /// <summary>
        /// BSTR return: the runtime copies it into a managed string and frees it with
        /// SysFreeString.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public static extern string WellGroupStatistic(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool WellGroupClone(IntPtr pView, long posSelect);

        /// <summary>
        /// No view handle: path is ANSI and notJudgeSamePath a BOOL.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool StyleLibraryInit(string path, bool notJudgeSamePath);

        /// <summary>
        /// The group list comes back as a raw pointer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr StyleLibraryListGroup();

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr StyleLibraryListStyle(string group);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void StyleLibraryAddNewGroup(string group);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void StyleLibraryRemoveAll();

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void StyleLibraryRemoveGroup(string group);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool StyleLibraryRenameGroup(string oldName, string newName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool StyleLibrarySaveAll();

        /// <summary>
        /// Group, style and target layer are three ANSI strings.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool StyleLibraryApplyStyleTo(IntPtr pView, string group, string style, string targetLayer);

        /// <summary>
        /// Same as StyleLibraryApplyStyleTo with a 64-bit element position instead of a layer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool StyleLibraryApplyStyleToElement(IntPtr pView, string group, string style, long posElement);

        /// <summary>
        /// Renders into an HDC at width by height without a view.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool StyleLibraryRenderStyle(string group, string style, IntPtr hdc, int width, int height);

        /// <summary>
        /// No view handle; filePath is ANSI.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SigmaDocBackupExists(string filePath);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SigmaDocEnableRecoverMode(IntPtr pView, bool enable);

        /// <summary>
        /// sceneParameter is a raw pointer of the same IntPtr type Vtk_GetSceneParameter returns.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Vtk_SetSceneParameter(IntPtr pView, IntPtr sceneParameter);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr Vtk_GetSceneParameter(IntPtr pView);

        /// <summary>
        /// ref KevVtkSceneParameter is filled by the engine.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool Vtk_GetSceneParameterDetails(IntPtr pView, ref KevVtkSceneParameter parameter);

        /// <summary>
        /// dirPath is ANSI and there is no view handle.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FileUtility_SetStartupDirectory(string dirPath);

        /// <summary>
        /// Position and width as doubles, rows as an int, and the layer names in one ANSI string.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void LegendAdd(IntPtr pView, double x, double y, double width, int rows, string layerNames);

        /// <summary>
        /// Layer name and a segment given as two points.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CreateCurveFillZ(IntPtr pView, string layerName, double x1, double y1, double x2, double y2);

        /// <summary>
        /// x and y as ints, angle as a double.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Coordinate_Rotation(IntPtr pView, int x, int y, double angle);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetMeasureInfo(IntPtr pView);

        /// <summary>
        /// Layer list and range list are each one ANSI string.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AddLayerMask(IntPtr pView, string layerList, string rangeList);

        /// <summary>
        /// The delegate becomes a native function pointer only while the delegate object is
        /// reachable; if the engine reports progress after this call returns, the caller has to
        /// keep the delegate in a field, or the runtime may collect it and the callback would jump
        /// into freed code. The returned IntPtr is the type StopDownloadMaplayer takes.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr DownloadSigmaViewItemMapView(IntPtr pView, int zoom, string mapUrlString, string layer, string dbPath, string strPath, int mapTransformType, MapDownloadProgressCallback progressCallback);

        /// <summary>
        /// layer is ANSI, with a BOOL result.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool IsSigmaViewMapView(IntPtr pView, string layer);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool AddSigmaViewItemMapImage(IntPtr pView, string layer, string strPath);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void StopDownloadMaplayer(IntPtr p_MapLayer);

        /// <summary>
        /// No view handle; three paths, grid settings and a progress delegate, with the same
        /// keep-alive rule as DownloadSigmaViewItemMapView; the returned IntPtr is the type
        /// StopGenerateFacies takes.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr KedCSVIDWGenerateFacies(string csvPath, string kevPath, string borderPath, double faciesGridInterval, int faciesSubBlockCount, int faciesIDWNeighbors, int faciesIDWPower, bool isFaciesBorder, FaciesProgressCallback faciesProgressCallback);

        /// <summary>
        /// Same shape with the NN parameters in place of the IDW ones.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr KedCSVNNGenerateFacies(string csvPath, string kevPath, string borderPath, double faciesGridInterval, double NNSigma, int NNOpenIter, int NNCloseIter, bool isFaciesBorder, FaciesProgressCallback faciesProgressCallback);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void StopGenerateFacies(IntPtr p_Facies);

        /// <summary>
        /// grdPath and kevPath are ANSI; the delegate follows the same lifetime rule.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr KedProcessExistingGrd(IntPtr pView, string grdPath, string kevPath, FaciesProgressCallback faciesProgressCallback);

        /// <summary>
        /// The map comes back as a raw pointer with its entry count in out count; FreeFaciesTypeMap
        /// takes a pointer and count of the same types.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetFaciesTypeMap(IntPtr p_Facies, out int count);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FreeFaciesTypeMap(IntPtr ptr, int count);

        /// <summary>
        /// Returns a pointer with the count through out int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr FindFaciesLegend(IntPtr pView, out int count);

        /// <summary>
        /// arrayPtr and count describe an array the caller prepares.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void XyFaciesLegendAdd(IntPtr pView, double width, IntPtr arrayPtr, int count);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FaciesEnableDrawRuler(IntPtr pView, bool state);

        /// <summary>
        /// layers is one ANSI string.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void MineralRightsUnclosedDetection(IntPtr pView, string layers);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void MineralRightsOverlapDetection(IntPtr pView, string layers);

        /// <summary>
        /// gap is a double.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void MineralRightsGapDetection(IntPtr pView, string layers, double gap);

        /// <summary>
        /// Four doubles follow the layer string.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void MineralRightsAutoFix(IntPtr pView, string layers, double gap, double degrees, double snapRadius, double maxExtension);

        /// <summary>
        /// Handles here are 64-bit ulongs rather than IntPtr, and the parent comes back through ref
        /// ulong.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetWellBaseObjectParent(ulong objHandle, ref ulong parentObj);

        /// <summary>
        /// x and y as ints.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ViewSetItemForSelectedElement(IntPtr pView, int x, int y);

        /// <summary>
        /// Name, top, bottom, ratio and a template path; returns a raw pointer.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateNewWell(IntPtr pView, string wellName, double top, double bottom, double ratio, string templatefile);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ViewExtendWidth(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ViewExtendCenter(IntPtr pView);

        /// <summary>
        /// mouseKind is written through ref int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SelectWellPoleSetCursor(IntPtr pView, int mouseX, int mouseY, ref int mouseKind);

        /// <summary>
        /// Same enum marshalling as SetViewOperationKind.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetWellPoleViewOperationKind(IntPtr pView, ViewOperationKind kind);

        /// <summary>
        /// lrEdge is an int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void InitWellPosition(IntPtr pView, int lrEdge);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool IsLockWellHead(IntPtr pView);

        /// <summary>
        /// block is a BOOL.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetLockWellHead(IntPtr pView, bool block);

        /// <summary>
        /// Flags, wheel delta and position as ints.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void MouseWheelForLockWellHead(IntPtr pView, int nFlags, int zDelta, int x, int y);

        /// <summary>
        /// Seven ints for the scroll state.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ScrollVForLockWellHead(IntPtr pView, int nFlags, int scrollValue, int pageSize, int lineSize, int scrollMin, int scrollMax);

        /// <summary>
        /// Range, page and value through ref ints.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void SetScrollBarVRangeForLockWellHead(IntPtr pView, ref int vrange, ref int page, ref int value);

        /// <summary>
        /// type, mtype and the object handle are all written through ref.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetSelectWellObject(IntPtr pView, ref int type, ref int mtype, ref ulong objHandle);

        /// <summary>
        /// No view handle: a type array and a name buffer come back with their lengths;
        /// FreeByteArray takes an IntPtr of that kind.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetWellTrackTypeInfo(ref IntPtr pTrackTypeArr, ref int num, ref IntPtr pTrackNameBuf, ref int TLen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void FreeByteArray(IntPtr pTrackTypeArr);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DeleteSelectedWellObject(IntPtr pView);

        /// <summary>
        /// trackTypes is pinned and read for trackNum entries; the new handles and types come back
        /// as two pointers with one count.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool AddTrackAfterSelectedWellObject(IntPtr pView, int[] trackTypes, int trackNum, ref IntPtr pTrackHandArr, ref IntPtr pTrackTypeArr, ref int count);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SelectedTrackCombineLeftTrack(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SelectedTrackCombineRightTrack(IntPtr pView);

        /// <summary>
        /// wellHandle is written through ref ulong.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetSelectedWell(IntPtr pView, ref ulong wellHandle);

        /// <summary>
        /// JSON comes back as a native buffer and length; the bytes are not decoded by the
        /// marshaller, so the caller decodes them with the encoding the engine uses.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetWellTrackDataJson(IntPtr pView, ulong trackHandle, ref IntPtr pJsonBuf, ref int datalen);

        /// <summary>
        /// jsonbuf is a managed byte array passed as a pointer, so the caller encodes the text
        /// itself and datalen gives its byte count.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetWellTrackDataJson(IntPtr pView, ulong trackHandle, byte[] jsonbuf, int datalen);

        /// <summary>
        /// filePath is ANSI.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetPictureInWellTrack(IntPtr pView, ulong tHandle, string filePath);

        /// <summary>
        /// Object handle, two type ints, and a JSON buffer out with its length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetWellObjectAttributesJson(IntPtr pView, ulong objHandle, int type, int ttype, ref IntPtr pJsonBuf, ref int datalen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetWellObjectAttributesJson(IntPtr pView, ulong objHandle, int type, int ttype, byte[] jsonbuf, int datalen);

        /// <summary>
        /// Symbol names come back as one buffer and length; GetDrawSymbolForResult draws one by
        /// name.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetSymbolNamesForResult(ref IntPtr pSymbolNameBuf, ref int namelen);

        /// <summary>
        /// Draws into a memory DC at width by height.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetDrawSymbolForResult(string symbolName, IntPtr hdcMem, int width, int height);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetSymbolNamesForLithology(ref IntPtr pSymbolNameBuf, ref int namelen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetDrawSymbolForLithology(string symbolName, IntPtr hdcMem, int width, int height);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetSymbolNamesForLithologyColor(ref IntPtr pSymbolNameBuf, ref int namelen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetDrawSymbolForLithologyColor(string symbolName, IntPtr hdcMem, int width, int height);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetSymbolNamesForLithOilGas(ref IntPtr pSymbolNameBuf, ref int namelen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetDrawSymbolForLithOilGas(string symbolName, IntPtr hdcMem, int width, int height);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetSymbolNamesForLithContent(ref IntPtr pSymbolNameBuf, ref int namelen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetDrawSymbolForLithContent(string symbolName, IntPtr hdcMem, int width, int height);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetSymbolNamesForLithFront(ref IntPtr pSymbolNameBuf, ref int namelen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetDrawSymbolForLithFront(string symbolName, IntPtr hdcMem, int width, int height);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetSymbolNamesForLithConstitution(ref IntPtr pSymbolNameBuf, ref int namelen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetDrawSymbolForLithConstitution(string symbolName, IntPtr hdcMem, int width, int height);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetNormalSymbolNames(ref IntPtr pSymbolNameBuf, ref int namelen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetDrawNormalSymbol(string symbolName, IntPtr hdcMem, int width, int height);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetCurveFillSymbolNames(ref IntPtr pSymbolNameBuf, ref int namelen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetDrawCurveFillSymbol(string symbolName, IntPtr hdcMem, int width, int height);

        /// <summary>
        /// Curve names for one well handle come back as a buffer and length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetWellAllCurveNames(IntPtr pView, ulong wellHandle, ref IntPtr pSymbolNameBuf, ref int namelen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetWellAllDiscreteNames(IntPtr pView, ulong wellHandle, ref IntPtr pSymbolNameBuf, ref int namelen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetWellFrameLineNames(ref IntPtr pSymbolNameBuf, ref int namelen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetWellCurveLineNames(ref IntPtr pSymbolNameBuf, ref int namelen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetDrawWellCurveLine(string lineName, IntPtr hdcMem, int width, int height);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetDrawWellFrameLine(string lineName, IntPtr hdcMem, int width, int height);

        /// <summary>
        /// No view handle; the XML comes back as a buffer and length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetWellObjectAttributesXml(ulong objHandle, int type, int ttype, ref IntPtr xmlBytesPtr, ref int datalen);

        /// <summary>
        /// The XML bytes go in as a pinned byte array with its length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetWellObjectAttributesXml(IntPtr pView, ulong objHandle, int type, int ttype, byte[] bytes, int length);

        /// <summary>
        /// Eleven arguments: handle and type arrays with a track count, then three more buffers
        /// each with its own length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetWellTracks(IntPtr pView, ulong wellHandle, ref IntPtr pHandles, ref IntPtr pTypes, ref int trackcount, ref IntPtr pDataRefBuf, ref int bufLen, ref IntPtr pNumberBuf, ref int tLen, ref IntPtr pRefTypeBuf, ref int numLen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetPerforationLayerType(ref IntPtr pBuf, ref int namelen);

        /// <summary>
        /// filePathName is ANSI, with a BOOL result.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SaveWellPoleTemplateFile(IntPtr pView, string filePathName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool ApplyingWellPoleTemplateFile(IntPtr pView, string filePathName);

        /// <summary>
        /// No view handle: trajectory JSON comes back as a buffer and length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetWellTrajectoryDatasJson(ulong wellHandle, ref IntPtr pResBuf, ref int resLen);

        /// <summary>
        /// The JSON goes in as bytes with its length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetWellTrajectoryDatasJson(ulong wellHandle, byte[] buffer, int length);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetWellStratificationJson(ulong wellHandle, byte[] buffer, int length);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetCurvePointSymbolNames(ref IntPtr pSymbolNameBuf, ref int namelen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetDrawCurvePointSymbol(string symbolName, IntPtr hdcMem, int width, int height);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetStratumLithNames(ref IntPtr pSymbolNameBuf, ref int namelen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetDrawStratumLith(string symbolName, IntPtr hdcMem, int width, int height);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetStratumDivisionJson(ulong wellHandle, byte[] buffer, int length);

        /// <summary>
        /// Track calls take the track handle alone.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool TrackReadWellTableData(ulong trackHandle);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool TrackIsWellTableDataSource(ulong trackHandle);

        /// <summary>
        /// Two buffers with their lengths, ids first and columns second.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool TrackGetDataSourceID(ulong trackHandle, ref IntPtr pIdBuff, ref int idlen, ref IntPtr pColBuff, ref int colen);

        /// <summary>
        /// Two byte arrays, each with its own length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool TrackSetDataRefID(ulong trackHandle, byte[] idBytes, int length1, byte[] cidBytes, int length2);

        /// <summary>
        /// bRefreshTracks is a BOOL after the JSON bytes.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetWellFaultDatasJson(ulong wellHandle, byte[] buffer, int length, bool bRefreshTracks);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetWellReservesLayersJson(ulong wellHandle, byte[] buffer, int length, bool bRefreshTracks);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetWellSandSetsJson(ulong wellHandle, byte[] buffer, int length, bool bRefreshTracks);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetWellUndoRedoAction(IntPtr pView);

        /// <summary>
        /// Class names come back through a buffer and length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetWellStratificationClasses(ulong wellHandle, ref IntPtr pBuf, ref int namelen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetWellStratumClasses(ulong wellHandle, ref IntPtr pBuf, ref int namelen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetAddFaultPoint(IntPtr pView);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool IsAddFaultPoint(IntPtr pView);

        /// <summary>
        /// cidBytes identifies the table; the JSON comes back through a buffer and length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetWellTableDatasJson(ulong wellHandle, byte[] cidBytes, int length, ref IntPtr pJsonBuf, ref int datalen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetFaciesNames(ref IntPtr pSymbolNameBuf, ref int namelen);

        /// <summary>
        /// The color comes back through ref uint.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetFaciesColor(byte[] bytes, int length, ref uint cref);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool RefreshAllInTrackObjsForOneWellTable(ulong wellHandle, byte[] cidBytes, int length);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetCurrentDrawItemType(IntPtr pView);

        /// <summary>
        /// The template path is ANSI; track types and references come back as buffers with counts.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool WellTempateGetTracksType(string tempfilePath, ref IntPtr pTypeBuf, ref int trackcount, ref IntPtr pRefBuf, ref int refLen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool MovingSelectedTrackInWell(IntPtr pView);

        /// <summary>
        /// Takes an HDC.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SetSelectedTrackInWellMovePicture(IntPtr pView, IntPtr hdc);

        /// <summary>
        /// The object's screen range through four ref ints.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetSelectedWellObjectScreenRange(IntPtr pView, ulong objHandle, ref int left, ref int top, ref int right, ref int bottom);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetStratumBendStyleNames(ref IntPtr pSymbolNameBuf, ref int namelen);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetDrawSymbolBendStyle(string symbolName, IntPtr hdcMem, int width, int height);

        /// <summary>
        /// X and Y as ints; the tip text comes back as a buffer and length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool WellPoleGetToolTipInfo(IntPtr pView, int X, int Y, ref IntPtr pSymbolNameBuf, ref int namelen);
    }
}
