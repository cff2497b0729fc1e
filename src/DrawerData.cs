/*
 * Wraps a native drawing library that keeps a map document behind an opaque handle, pXy, and
 * exposes it to managed callers. A DrawerData either creates that handle itself, owns it and
 * destroys it on Dispose or finalization, or adopts a handle passed in, which it then never
 * destroys. Instance methods check their arguments, pass pXy and the arguments to the matching
 * P/Invoke declaration, and convert the result. Native strings and buffers are copied into managed
 * strings and, in many methods, released through GeoSigmaLib or Marshal. Comma-separated element
 * positions become long arrays or lists. A document must be loaded through OpenFile, a path-taking
 * draw or bitmap method, or an adopted handle before most calls mean anything, because all of them
 * act on whatever pXy holds.
 */
namespace GeoSigmaDrawLib
{
    using GeoSigma;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Deriving from MarshalByRefObject lets an instance be used by reference from another
    /// application domain instead of being copied. IDisposable releases the native document when
    /// this object owns it.
    /// </summary>
    public class DrawerData : MarshalByRefObject, IDisposable
    {
        private const string PositionMessage = "position 不能 <= 0";
        /// <summary>
        /// Every DllImport in the class resolves its entry point from this one library file name
        /// when that import is first called, so the library has to be loadable by this name.
        /// </summary>
        private const string SIGMALIB = "GeoSigmaDraw.dll";

        /// <summary>
        /// Read by OpenFile on every call and passed to XyOpenFile as realTimeDraw, so changing it
        /// only affects files opened afterwards.
        /// </summary>
        public bool OpenWithDraw { get; set; }

        /// <summary>
        /// Native document handle that every instance method passes as its first argument;
        /// IntPtr.Zero means no document. The public setter replaces the handle without changing
        /// OwnXy, so whether Dispose destroys the new value still depends on how the object was
        /// created.
        /// </summary>
        public IntPtr pXy { get; set; } = IntPtr.Zero;

        /// <summary>
        /// True only while the handle came from XyCreate in the parameterless constructor. OpenXy
        /// sets it to false, and from then on Dispose leaves the handle alive for whoever supplied
        /// it.
        /// </summary>
        public bool OwnXy { get; private set; } = true;

        /// <summary>
        ///  网格值范围的处理方式
        /// </summary>
        public enum MeshOperatoionMode
        {
            /// <summary> 挖空 </summary>
            Invalidate = 0,

            /// <summary> 压平 </summary>
            Flatten = 1
        }

        /// <summary>
        /// Allocates a new, empty native document; the parameterless constructor stores the result
        /// in pXy.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr XyCreate();

        /// <summary>
        /// Frees a native document. Dispose and OpenXy call it only for a handle this object owns.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DestroyXy(IntPtr pXy);

        /// <summary>
        /// Loads a file into an existing document. OpenFile passes OpenWithDraw as realTimeDraw.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyOpenFile(IntPtr pXy, string filePath, bool realTimeDraw);

        /// <summary>
        /// CharSet.Unicode marshals each layer name in the array as a UTF-16 string. The wrapper
        /// always passes 0 for surfaceType and releases the returned pointer with Marshal.FreeBSTR,
        /// so the result is handled as a BSTR.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr StatisticCsv(IntPtr pView,
                                                 [MarshalAs(UnmanagedType.LPArray)] string[] layers,
                                                 int layerCount,
                                                 bool childNode,
                                                 int nStatMode,
                                                 int surfaceType);

        /// <summary>
        /// Renders the open document into the given device context at the given rectangle. DrawFile
        /// opens the file first and calls this only if the open succeeded.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyDrawFile(IntPtr pXy, IntPtr hdcMem, int left, int top, int width, int height);

        /// <summary>
        /// Returns a GDI bitmap handle that the caller has to release with DeleteHBITMAP. The
        /// managed GetBitmap does this as soon as the pixels have been copied into a
        /// System.Drawing.Bitmap.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr GetBitmap(IntPtr pXy, int width, int height, int inflate);

        /// <summary>
        /// Fills the extent of the map. GetBitmap reads it when autoClip is set, so that the output
        /// keeps the map's width-to-height ratio.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetMapSize(IntPtr pXy, ref double xMin, ref double yMin, ref double xMax, ref double yMax);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void DeleteHBITMAP(IntPtr hBmp);

        /// <summary>
        /// pos is an element position, the same long value that the search and list methods return.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyInsertFileAfter(IntPtr pXy, string mergeFile, long pos);

        /// <summary>
        /// Takes a raw byte buffer and its length instead of a string. The instance overload builds
        /// an ANSI copy of the text and passes its byte count.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyInsertDataBottom(IntPtr pXy, IntPtr data, int dataLen, string newLayer);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyMerge(IntPtr pXy, string mergeFile);

        /// <summary>
        /// SaveAs passes version unchanged, including its default of -1.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XySaveAs(IntPtr pxy, string saveFile, int version);

        /// <summary>
        /// GetBitmap turns this on right before rendering, on every call and regardless of
        /// autoClip.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void XyEnableMeshPackage(IntPtr pXy, bool enable);

        /// <summary> 获取图层下所有曲线数据
        /// <para> 返回曲线个数，如出错返回 0 </para>
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "XyLayer_GetCurves")]
        public static extern int Layer_GetCurves(IntPtr pXy, string layerName, ref IntPtr buffElement, ref int buffLen, bool withChild = true);

        /// <summary>
        /// 追加构建缓存数据
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int XyAddBufferData(IntPtr pXy, string data);

        /// <summary>
        /// Takes a native polygon-tree pointer as it is, plus an ANSI layer name, and returns an
        /// int status.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int XyAddPolygonTree(IntPtr pXy, IntPtr pPolygonTree, string layerName);

        /// <summary>
        /// The instance wrapper AddDataAsSymble forwards its overwrite argument, which defaults to
        /// false, as bOverwrite.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int XyAddDataAsSymble(IntPtr pXy, string data, string symbolName, bool bOverwrite);

        /// <summary>
        /// The ANSI string this returns is released by ExportFileData with
        /// GeoSigmaLib.PointerArrayDelete rather than with PointerFree.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern IntPtr XyExportFileData(IntPtr pxy, bool withLine, bool withPoint);

        /// <summary> 按轮廓图裁剪文件的数据
        /// <para> rangeFile :  裁剪线文件路径 </para>
        /// <para> sourceFile: 源文件路径 </para>
        /// <para> destFile: 目标文件路径 </para>
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CutOutFile(string rangeFile, string sourceFile, string destFile);

        /// <summary> 按曲线裁剪文件的数据
        ///  pBuffer : 曲线数据，曲线数据必须带一个可见的圈
        ///  dataLength: 数据长度
        ///  sourceFile: 源文件路径
        ///  destFile: 目标文件路径
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CutOutFileByLine(IntPtr pBuffer, int dataLength, string sourceFile, string destFile);

        /// <summary> 根据名称搜索点的绘图数据
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "XyFindPointByName")]
        public static extern bool FindPointByName(IntPtr pxy, string elementName, ref IntPtr dataBuffer, ref int dataLen);

        /// <summary>
        /// The position of a matching point is written through pos. The wrapper ignores the bool
        /// result and returns whatever pos holds afterwards; pos starts at 0.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "XyFindPointByInfo")]
        public static extern bool FindPointByInfo(IntPtr pxy, ref long pos, string elementName, double x, double y, string layerName);

        /// <summary>
        /// The buffer address comes back as a long through a ref parameter. The wrapper casts it to
        /// IntPtr, decodes buffLength bytes and frees the buffer with GeoSigmaLib.PointerFree.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "XyGetElementByPosition")]
        public static extern bool GetElementByPosition(IntPtr pxy, ref long bufferElement, ref int buffLength, long position);

        /// <summary> 刷新图形元素
        ///  buffElement:  数据
        ///  buffLen: 数据长度
        ///  position: 要修改图形元素的位置
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "XySetElement")]
        public static extern bool SetElement(IntPtr pxy, IntPtr buffElement, int buffLen, long position);
        /// <summary>
        /// The block line is passed as drawing-data text, and the area comes back directly as a
        /// double.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern double StaticTradeArea(IntPtr pXy, string blockLine);
        /// <summary>
        /// Same text input as StaticTradeArea, plus the names of the contour and fault layers the
        /// native side works from. The wrapper returns 0 for null block data instead of calling
        /// this.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern double StaticTradeAreaByContour(IntPtr pXy, string blockLine, string contourLayer, string faultLayer);

        // 计算体积
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern double CaculateVolume(IntPtr pXy, string blockLine);
        /// <summary>
        /// Both Mesh_GetZ and Mesh_GetZ1 take a map coordinate and return a double directly; their
        /// wrappers add no checks.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern double Mesh_GetZ(IntPtr pXy, double ptX, double ptY);
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern double Mesh_GetZ1(IntPtr pXy, double ptX, double ptY);
        // 计算 Z
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr StaticWellsZ(IntPtr pXy, string blockLine);
        /// <summary>
        /// The returned pointer is read through MarshalHelper.GetString by CreateVoronoi.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CreateVoronoi(IntPtr pXy, string borderLine, string points);
        /// <summary>
        /// EntryPoint maps this name onto the native ConnectPolygons export. No document handle is
        /// passed, so the result depends only on the text given.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl, EntryPoint = "ConnectPolygons")]
        public static extern IntPtr DrawerConnectPolygons(string blockLine);

        /// <summary>
        /// 按值范围过滤图层中的等值线
        /// </summary>
        /// <param name="layerName">图层名称</param>
        /// <param name="minValue">最小值</param>
        /// <param name="maxValue">最大值</param>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void XyFilterContourLines(IntPtr pXy, string layerName, double minValue, double maxValue);

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pXy"></param>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        /// <param name="mode">1 挖空，2 压平</param>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void XyMapMeshValueRange(IntPtr pXy, double minValue, double maxValue, int mode);

        /// <summary> 
        /// 返回点所在的位置，如果不存在，返回 nullptr </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr XYFindPoint(IntPtr pXy, string pointName, bool needZ);
        /// <summary>
        /// 搜索在剖面线范围内的井
        /// </summary>
        /// <param name="blockLines">剖面线数据</param>
        /// <returns>符合要求的井通过逗号分开</returns>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr XYStaticBlockWells(IntPtr pXy, string blockLines);
        /// <summary>
        /// type carries a CurveStyleType cast to int. Style data arrives as a pointer and a byte
        /// length that MarshalHelper.Call supplies.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyCreateLayerCurveStyle(IntPtr pXy, string layerName, int type, IntPtr buffer, int bufferLen);

        /// <summary>
        /// 设置下某一层的某一个样式
        /// </summary>
        /// <param name="pXy">地图坐标</param>
        /// <param name="layerName">图层名称</param>
        /// <param name="buffer">数据</param>
        /// <param name="bufferLen">数据长度</param>
        /// <param name="index">样式Index</param>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XySetLayerHowtoViewCurve(IntPtr pXy, string layerName, IntPtr buffer, int bufferLen, int index);

        /// <summary>
        /// Returns two independent buffers, for curve styles and point styles, each as a long
        /// address with its own length. GetLayerStyleData decodes each with Encoding.Default.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyGetLayerStyleData(IntPtr pView, string layerName, ref long bufferCurve, ref int lenCurve, ref long bufferPoint, ref int lenPoint);
        /// <summary>
        /// 添加图层
        /// </summary>
        /// <param name="pXy"></param>
        /// <param name="layer">图层,用 / 分割</param>
        /// <returns></returns>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyAddLayer(IntPtr pXy, string layer);

        /// <summary>
        /// 获取所有图层的 Csv 格式字符串
        /// </summary>
        /// <param name="pXy"></param>
        /// <param name="dataBuff">图层名称，通过 utf-8 编码；string data = Encoding.Utf8.GetString((byte*)dataBuff, destLen); </param>
        /// <param name="destLen">图层名称长度</param>
        /// <param name="withStatus">是否需要获取状态</param>
        /// <returns>true 成功</returns>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyGetLayers(IntPtr pXy, ref long dataBuff, ref int destLen, bool withStatus);

        /// <summary>
        /// 删除图层 变化函数参数的类型
        /// </summary>
        /// <param name="pXy"></param>
        /// <param name="layers"> 要删除的图层数组</param>
        /// <param name="length"> 要删除的图层数</param>
        /// <param name="withSublayer">是否包含子层，默认需要包含子层 </param>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void XyDeleteLayer(IntPtr pXy, [MarshalAs(UnmanagedType.LPArray)] string[] layers, int length, bool withSublayer);

        /// <summary>
        /// 移动图层
        /// </summary>
        /// <param name="pXy"></param>
        /// <param name="layer">需要移动的子层 </param>
        /// <param name="parentLayer">父层，此参数值可以为空字符串，如果为空字符串则为 layer 移动到根目录下 </param>
        /// <returns>true 成功</returns>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyMoveLayerUnderTargetLayer(IntPtr pXy, string layer, string parentLayer);

        /// <summary>
        /// 删除该图层下的所有子图层
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void XyDeleteLayerElement(IntPtr pXy, string layers, bool withSublayer);

        /// <summary>
        /// 根据断层统计数据创建断层数据文件
        /// </summary>
        /// <param name="pXy"></param>
        /// <param name="statisticFile">断层统计数据文件路径</param>
        /// <param name="faultLayer">断层图层名称</param>
        /// <param name="markType">标记类型，0：标记交点，1：标记断层编号，其它类型（或交点类型）不标记</param>
        /// <returns>true 创建成功</returns>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyCreateFaultStatistic(IntPtr pXy, string statisticFile, string faultLayer, int markType);


        /// <summary>
        /// 创建断层分区
        /// </summary>
        /// <param name="pXy"></param>
        /// <param name="faultLayer">图层名字，数据从该图层读取</param>
        /// <param name="classStart">分段起始数组</param>
        /// <param name="classEnd">分段结束数组</param>
        /// <param name="classCount">分段数组长度</param>
        /// <returns>true 创建成功</returns>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyCreateFaultDelimit(IntPtr pXy, string faultLayer, double[] classStart, double[] classEnd, int classCount);

        /// <summary>
        /// Same parameters as XyCreateFaultDelimit. The instance overload with the same name passes
        /// classStart.Length as classCount.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyCreateFaultDelimitByAngle(IntPtr pXy, string faultLayer, double[] classStart, double[] classEnd, int classCount);

        /// <summary>
        /// Same parameters and the same count rule as the ByAngle variant.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyCreateFaultDelimitByLength(IntPtr pXy, string faultLayer, double[] classStart, double[] classEnd, int classCount);

        /// <summary>
        /// Called directly with a document handle; returns an int.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int XyBorderCount(IntPtr pXy);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int XyCreateDefaultBorder(IntPtr pXy);

        /// <summary>
        /// Bounds of one element by position. The instance GetRange(long) instead goes through
        /// XyGetElementsRange with a one-element array.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyGetRange(IntPtr pXy, long pos, ref double left, ref double top, ref double right, ref double bottom);

        /// <summary> 获取一个或多个绘图元素的边界 </summary>
        /// <param name="pXy"> 绘图地图 </param>
        /// <param name="posArray"> 元素位置数组 </param>
        /// <param name="elementCount"> 元素数量 </param>
        /// <param name="minX"> </param>
        /// <param name="minY"></param>
        /// <param name="maxX"></param>
        /// <param name="maxY"></param>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyGetElementsRange(IntPtr pXy, long[] posArray, int elementCount, ref double minX, ref double minY, ref double maxX, ref double maxY);

        /// <summary>
        /// 获取曲线的长度
        /// </summary>
        /// <param name="pXy">地图</param>
        /// <param name="pos">曲线位置</param>
        /// <returns>曲线长度</returns>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern double XyGetCurveLength(IntPtr pXy, long pos);

        /// <summary> 搜索指定的文本元素 </summary>
        /// <param name="pXy">绘图地图</param>
        /// <param name="searchText">搜索的字符串</param>
        /// <param name="ignoreCase">如果忽略大小为 true，否则为 false</param>
        /// <param name="matchWholeWord">如果匹配单词为 true，否则为 false</param>
        /// <returns>符合条件的元素位置字符串 Csv 格式，如果没有，为空字符串，元素数据之间用逗号分开，最后返回的字符串以换行符结尾</returns>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr XySearchElement(IntPtr pXy, string searchText, bool ignoreCase, bool matchWholeWord);

        /// <summary>
        /// On success, arr points to size native long values. The wrapper copies exactly size of
        /// them into a new managed array.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XySearchElementByType(IntPtr pXy, int elementType, out IntPtr arr, out int size);

        /// <summary>
        /// elementTypes lists the types to leave out, and elementTypeLength is its length.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XySearchElementExcludingType(IntPtr pXy, int[] elementTypes, int elementTypeLength, out IntPtr arr, out int size);

        /// <summary>
        /// Same output shape as XySearchElementByType, filtered by layer name.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XySearchElementByLayer(IntPtr pXy, string layerName, out IntPtr arr, out int size);

        /// <summary>
        /// 根据图层获取
        /// </summary>
        /// <param name="pXy"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern string XyGetElementByFilter(IntPtr pXy, string filter);

        /// <summary>
        ///  XY 获取网格数据
        ///  调用该函数变量 x, y, z 用完之后 需要 delete 掉指针内存数据
        ///  该函数在内存中分配了 三个 double Array 数据请用户使用完之后一定要
        ///  释放内存
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool XyGetMesh(IntPtr pXy, ref MeshMetadata metadata, out IntPtr x, out IntPtr y, out IntPtr z);

        /// <summary>
        /// The one-byte return marshaling reads the native bool as a single byte. The metadata is
        /// passed as an unmanaged pointer that AddMesh fills from the managed struct, while the
        /// value arrays go directly as double arrays.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool XyAddMesh(IntPtr pXy, string layerName, IntPtr metadata, double[] x, double[] y, double[] z);

        /// <summary>
        /// Returns the new mesh's position as a long. XyMeshSmooth and XyCreateContour take that
        /// value as posMesh.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern long XyCreateMesh(IntPtr pXy, string layerName, IntPtr values, double xMin, double yMin, int xCount, int yCount, double stepX, double stepY, double zMin, double zMax);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void XyCreateContour(IntPtr pXy, long posMesh, double contourStep, int contourMarkStep);

        /// <summary>
        /// smoothTimes defaults to 2 here and in the MeshSmooth wrapper.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void XyMeshSmooth(IntPtr pXy, long posMesh, double smoothFactor, int smoothTimes = 2);

        /// <summary>
        /// Buffer address returned as a long with its byte length. XyGetMeshInfo decodes it with
        /// Encoding.Default and frees it with PointerFree.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyGetMeshInfo(IntPtr pXy, ref long infoData, ref int buffLength);

        /// <summary>
        /// LPStr sends infoData as a null-terminated ANSI string.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XySetMeshInfo(IntPtr pXy, [MarshalAs(UnmanagedType.LPStr)] string infoData);

        /// <summary>
        /// pValue receives the address of the grid values as a long. The other ref parameters
        /// receive the grid origin, cell counts, steps and z range.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyGetMeshData(IntPtr pXy, ref double xMin, ref double yMin,
            ref int xNum, ref int yNum, ref double xStep, ref double yStep,
            ref long pValue, ref double zMin, ref double zMax);

        /// <summary>
        /// Blittable double arrays are pinned rather than copied during the call, so any values the
        /// native side writes into z are visible to the caller afterwards.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool XyGetMeshZValue(IntPtr pXy, double[] x, double[] y, double[] z, int size);

        /// <summary>
        /// 设置点样式
        /// </summary>
        /// <param name="pXy">地图</param>
        /// <param name="buffCurve">数据</param>
        /// <param name="bufLen">数据长度</param>
        /// <param name="replace">是否替换</param>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XySetLayerHowtoViewPoint(IntPtr pXy, string layerName, IntPtr buffCurve, int bufLen, bool replace);

        /// <summary>
        /// The four element-order imports share this shape. CharSet.Unicode sends the layer name as
        /// UTF-16, and withSubLayer extends the move to sublayers.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void XyLayerElementOrderTop(IntPtr pXy, string layer, bool withSubLayer);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void XyLayerElementOrderBottom(IntPtr pXy, string layer, bool withSubLayer);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void XyLayerElementOrderUp(IntPtr pXy, string layer, bool withSubLayer);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern void XyLayerElementOrderDown(IntPtr pXy, string layer, bool withSubLayer);

        /// <summary>
        /// 列出所有矢量图数据 为 position
        /// </summary>
        /// <param name="pXy">矢量图</param>
        /// <returns> 返回每一个 buffer 都是一个 long 类型，多个通过 , 分割开</returns>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern IntPtr XyListAllElements(IntPtr pXy);

        /// <summary>
        /// 按指定样式应用到文件
        /// </summary>
        /// <param name="pXy">矢量图</param>
        /// <param name="targetFilePath">目标文件路径</param>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void XyApplyStyleToFile(IntPtr pXy, string targetFilePath);

        /// <summary>
        /// The element data is returned as a long address plus length. The wrapper ignores the bool
        /// result and treats a zero length as no data.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyGetElementsByRange(IntPtr pXy, long borderPos, string layerName, int elementType, ref long bufferElement, ref int buffLengt);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void XyLegendAdd(IntPtr pXy, double x, double y, double width, int rows, string layerNames);

        /// <summary>
        /// The wrapper splits the returned string on commas and reads the second field as the
        /// legend height.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr XyLegendMeasure(IntPtr pXy, double width, int rows, string layerNames);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void XyBorderAdd(IntPtr pXy, string layerName, double clip);

        /// <summary>
        /// x, y and z are parallel arrays of pointCount entries. AddCurve passes an empty z with
        /// hasZ false when no point has a Z value.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyCurveAdd(IntPtr pXy, string layerName, string curveName, double[] x, double[] y, double[] z, bool hasZ, int pointCount);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyAddPoint(IntPtr pXy, string layerName, string pointName, double x, double y, double z);

        /// <summary>
        /// 添加井组信息
        /// </summary>
        /// <param name="pXy"></param>
        /// <param name="layerName">图层名称</param>
        /// <param name="byteBuffer">wellgroup 数据地址，通过 XyAddDataAsSymble 返回的信息；sourceIndex=0:2191;x=378.75;y=595.33;targetIndex:0;colorIndex=0;angle=0.0;sourceRow=1;sourceCol=1;targetRow=1;targetCol=1;sourceRow;sourceCol;targetRow;targetCol;井名1;井名2;0;#2191</param>
        /// <param name="len">wellGroupData 长度</param>
        /// <returns>返回 geo 文档的 position 地址</returns>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int XyWellGroupAdd(IntPtr pXy, string layerName, IntPtr byteBuffer, int len);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyCreateCurveFillZ(IntPtr pXy, string layerName, double x1, double y1, double x2, double y2);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XySaveLayer(IntPtr pXy, string filePath, string layerName);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr XyToDfdString(IntPtr pXy);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyMergeSymbol(IntPtr pXy, string filePath);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool XyCurveMappingRandColor(IntPtr pXy, string layerName, bool includeSubLayer);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void XySaveElementsEmbellish(IntPtr pXy, string layerName, bool includeSubLayer);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void XyRestoreElementsEmbellish(IntPtr pXy);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern void XyClearLayerElementsEmbellish(IntPtr pXy, string layerName, bool includeSubLayer);

        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool SavePDFFile(IntPtr pXy, string filePath, int paperType, int cType, int dType, double left,
            double right, double top, double bottom, int num);

        /// <summary>
        /// Static, with no document handle. CharSet.Unicode marshals the path list and the output
        /// path as UTF-16.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern bool MergePDFFiles([MarshalAs(UnmanagedType.LPArray)] string[] list, int count, string filePath);

        /// <summary>
        /// Two documents take part: the wrapper passes its own pXy as the source and the caller's
        /// handle as the target.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern int XyCreateFavorableArea(IntPtr pSourceXy, IntPtr pTargetXy, string layerName, double zMin, double zMax);

        /// <summary>
        /// The returned text is a comma-separated list of element positions. GetElement parses it
        /// leniently.
        /// </summary>
        [DllImport(SIGMALIB, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr XyGetElement(IntPtr pXy, string filterXml);

        /// <summary>
        /// Creates a fresh native document. OwnXy keeps its initial true value, so Dispose or the
        /// finalizer destroys it.
        /// </summary>
        public DrawerData()
        {
            this.pXy = XyCreate();
        }

        /// <summary>
        /// Adopts an existing native document. It sets the native startup directory first when a
        /// startup path is configured, then hands the handle to OpenXy, which clears OwnXy so this
        /// object never destroys it.
        /// </summary>
        public DrawerData(IntPtr pXy)
        {
            // A null, empty or whitespace-only startup path skips the directory call entirely.
            if (!string.IsNullOrWhiteSpace(GeoSigma.SigmaDrawerUtil.DrawerConfig.StartupPath))
            {
                GeoSigmaXY.FileUtility_SetStartupDirectory(GeoSigma.SigmaDrawerUtil.DrawerConfig.StartupPath);
            }

            this.OpenXy(pXy);
        }

        /// <summary>
        /// Runs when the object is collected without an explicit Dispose, so an owned handle is
        /// still destroyed.
        /// </summary>
        ~DrawerData()
        {
            this.Dispose();
        }

        /// <summary>
        /// The disposing flag has no effect. Destruction happens only for an owned, non-zero
        /// handle, and resetting pXy to Zero makes any later call, including the finalizer after an
        /// explicit Dispose, do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.pXy != IntPtr.Zero && this.OwnXy)
            {
                DestroyXy(this.pXy);
                this.pXy = IntPtr.Zero;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Loads filePath into the current handle. The result is XyOpenFile's bool, and
        /// OpenWithDraw is passed as the real-time-draw flag.
        /// </summary>
        public bool OpenFile(string filePath)
        {
            System.Diagnostics.Trace.WriteLine(filePath);
            if (filePath == null)
            {
                throw new ArgumentNullException(nameof(filePath));
            }

            System.Diagnostics.Trace.WriteLine("Begin");

            return XyOpenFile(this.pXy, filePath, this.OpenWithDraw);
        }

        /// <summary>
        /// 添加存在的 xy 结构，不需要构造 DrawerData
        /// </summary>
        /// <param name="pXy"></param>
        public void OpenXy(IntPtr pXy)
        {
            if (pXy == IntPtr.Zero)
            {
                throw new ArgumentException("pXy 不能为 IntPtr.Zero");
            }

            // A handle this object owned is destroyed before the adopted one replaces it.
            if (this.OwnXy && this.pXy != IntPtr.Zero && this.pXy != pXy)
            {
                DestroyXy(this.pXy);
            }

            // pXy is stored before ownership is dropped. Passing the same handle that is already
            // held skips DestroyXy but still clears OwnXy, so that handle is no longer destroyed
            // by Dispose.
            this.pXy = pXy;
            this.OwnXy = false;
        }

        /// <summary>
        /// Opens filePath into this document and then draws it. If opening fails it returns false
        /// without drawing, and hdcMem has to be a real device context because Zero is rejected.
        /// </summary>
        public bool DrawFile(string filePath, IntPtr hdcMem, int left, int top, int width, int height)
        {
            if (filePath == null)
            {
                throw new ArgumentNullException(nameof(filePath));
            }

            if (hdcMem == IntPtr.Zero)
            {
                throw new ArgumentException("参数不能为 IntPtr.Zero", nameof(hdcMem));
            }

            if (!this.OpenFile(filePath))
            {
                return false;
            }

            return XyDrawFile(this.pXy, hdcMem, left, top, width, height);
        }

        /// <summary>
        /// Saves the open document. Throws XyNotOpenException when there is no handle, and version
        /// defaults to -1, which is passed through unchanged.
        /// </summary>
        public bool SaveAs(string fileName, int version = -1)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            if (this.pXy == IntPtr.Zero)
            {
                throw new XyNotOpenException(nameof(this.pXy));
            }

            return XySaveAs(this.pXy, fileName, version);
        }

        /// <summary>
        /// Merges fileName into the open document. It checks for null and for a missing handle
        /// before calling the native merge.
        /// </summary>
        public bool MergeFile(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            if (this.pXy == IntPtr.Zero)
            {
                throw new XyNotOpenException(nameof(this.pXy));
            }

            return XyMerge(this.pXy, fileName);
        }

        /// <summary>
        /// Forwards without any checks. pos is the element after which the file's contents are
        /// inserted.
        /// </summary>
        public bool InsertFileAfter(string fileName, long pos)
        {
            return XyInsertFileAfter(this.pXy, fileName, pos);
        }

        /// <summary>
        /// 成功返回true，否则返回false
        /// <para><see cref="May throw exceptions"/></para>
        /// </summary>
        public bool XyInsertDataBottom(string drawData, string newLayer)
        {
            // StringToHGlobalAnsi allocates an unmanaged ANSI copy that ends with a null
            // character. len counts only the bytes of the text under Encoding.Default, so the
            // terminator is not included.
            IntPtr pStrBuffer = Marshal.StringToHGlobalAnsi(drawData);
            int len = Encoding.Default.GetByteCount(drawData);
            bool ret = XyInsertDataBottom(this.pXy, pStrBuffer, len, newLayer);
            // The unmanaged copy belongs to this method and is freed once the native call has
            // returned.
            Marshal.FreeHGlobal(pStrBuffer);
            return ret;
        }

        /// <summary>
        /// 在文件末尾插入数据
        /// </summary>
        /// <param name="sourceFile">源文件</param>
        /// <param name="mergeFile">带插入文件</param>
        /// <param name="destFile">目标问题，可以为 null</param>
        public static bool MergeFile(string sourceFile, string mergeFile, string destFile = null)
        {
            if (sourceFile == null)
            {
                throw new ArgumentNullException(nameof(sourceFile));
            }

            if (mergeFile == null)
            {
                throw new ArgumentNullException(nameof(mergeFile));
            }

            var newFile = destFile;
            if (string.IsNullOrEmpty(destFile))
            {
                newFile = sourceFile;
            }

            var ret = false;

            var draw = new DrawerData();
            // Short-circuiting means the merge runs only after a successful open, and SaveAs runs
            // only if both succeed. Otherwise ret stays false and nothing is written.
            if (draw.OpenFile(sourceFile)
                && draw.MergeFile(mergeFile))
            {
                ret = draw.SaveAs(newFile);
            }

            // Disposing the temporary document destroys its native handle, because the
            // parameterless constructor made it the owner.
            draw.Dispose();
            return ret;
        }

        /// <summary>
        /// Opens filePath into this document and returns a raw bitmap handle that the caller
        /// releases with DeleteHbmp. Returns Zero if the file does not open.
        /// </summary>
        public IntPtr GetBitmapHandle(string filePath, int width, int height, int inflate = 0)
        {
            if (filePath == null)
            {
                throw new ArgumentNullException(nameof(filePath));
            }

            if (width <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(width));
            }

            if (height <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(height));
            }

            if (!this.OpenFile(filePath))
            {
                return IntPtr.Zero;
            }

            return GetBitmap(this.pXy, width, height, inflate);
        }

        /// <summary>
        /// Renders the document already loaded, at exactly width by height pixels with no aspect
        /// correction. The handle has to be released with DeleteHbmp.
        /// </summary>
        public IntPtr GetBitmapHandle(int width, int height, int inflate = 0)
        {
            if (this.pXy == IntPtr.Zero)
            {
                throw new ArgumentException("参数不能为 IntPtr.Zero", nameof(this.pXy));
            }

            if (width <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(width));
            }

            if (height <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(height));
            }

            return GetBitmap(this.pXy, width, height, inflate);
        }

        /// <summary>
        /// 删除 GetBitmapHandle 返回的句柄
        /// </summary>
        /// <param name="hBmp"></param>
        public void DeleteHbmp(IntPtr hBmp)
        {
            if (hBmp == IntPtr.Zero)
            {
                throw new ArgumentException("参数不能为 IntPtr.Zero", nameof(hBmp));
            }

            DeleteHBITMAP(hBmp);
        }

        /// <summary>
        /// Returns null when the file does not open; otherwise renders it through the sizing logic
        /// of the other overload.
        /// </summary>
        public Bitmap GetBitmap(string sourceFile, int width, int height, int inflate = 0, bool autoClip = true)
        {
            if (sourceFile == null)
            {
                throw new ArgumentNullException(nameof(sourceFile));
            }

            if (!this.OpenFile(sourceFile))
            {
                return null;
            }

            return this.GetBitmap(width, height, inflate, autoClip);
        }

        /// <summary>
        /// With autoClip, the requested box is treated as a maximum and one side shrinks to match
        /// the map's proportions. A 2000 by 1000 map in 400 by 400 gives xScale 5 and yScale 2.5,
        /// so scale is 5 and the bitmap is 400 by 200. A 1000 by 2000 map gives 200 by 400 instead.
        /// </summary>
        public Bitmap GetBitmap(int width, int height, int inflate = 0, bool autoClip = true)
        {
            int w = width;
            int h = height;

            if (autoClip)
            {
                double xMin = 0;
                double yMin = 0;
                double xMax = 0;
                double yMax = 0;
                GetMapSize(this.pXy, ref xMin, ref yMin, ref xMax, ref yMax);
                var x = xMax - xMin;
                var y = yMax - yMin;

                double xScale = x / width;
                double yScale = y / height;
                double scale = xScale;

                // Both ratios at or below zero means the map has no positive width and no positive
                // height, and a 0 by 0 size is requested.
                if (xScale <= 0 && yScale <= 0)
                {
                    w = 0;
                    h = 0;
                }
                else if (xScale >= yScale)
                {
                    w = (int)Math.Round(x / scale);
                    h = (int)Math.Ceiling(y / scale);
                }
                else
                {
                    scale = yScale;
                    w = (int)Math.Ceiling(x / scale);
                    h = (int)Math.Round(y / scale);
                }
            }

            // 将图片导出为 bitmap
            XyEnableMeshPackage(this.pXy, true);
            // Image.FromHbitmap copies the pixels into a managed Bitmap, which is why the native
            // handle can be deleted right after and the Bitmap stays usable.
            IntPtr hBmp = GetBitmap(this.pXy, w, h, inflate);
            Bitmap image = Image.FromHbitmap(hBmp);
            DeleteHBITMAP(hBmp);

            return image;
        }

        /// <summary>
        ///  导出图层下面的曲线数据
        /// </summary>
        /// <param name="layerName">图层名称</param>
        /// <param name="curveData">curveData 返回的曲线数据</param>
        /// <param name="withChild">字图层</param>
        /// <returns></returns>
        public int LayerGetCurves(string layerName, ref string curveData, bool withChild = true)
        {
            if (layerName == null)
            {
                throw new ArgumentNullException(nameof(layerName));
            }

            IntPtr buff = IntPtr.Zero;
            int dataLen = 0;
            int curveCount = Layer_GetCurves(this.pXy, layerName, ref buff, ref dataLen, withChild);
            // All three values have to indicate data: a nonzero count, a non-null buffer and a
            // nonzero length. Any one missing returns 0.
            if (curveCount == 0 || buff == IntPtr.Zero || dataLen == 0)
            {
                return 0;
            }

            // PtrToStringAnsi reads exactly dataLen bytes, so the text does not depend on a
            // terminating null. The buffer is then released with GeoSigmaLib.PointerFree.
            curveData = Marshal.PtrToStringAnsi(buff, dataLen);
            GeoSigmaLib.PointerFree(buff);
            return curveCount;
        }

        /// <summary>
        /// 导出成 Csv 格式数据
        /// </summary>
        /// <param name="withLine"></param>
        /// <param name="withPoint"></param>
        /// <returns></returns>
        public string ExportFileData(bool withLine, bool withPoint)
        {
            IntPtr ptr = XyExportFileData(this.pXy, withLine, withPoint);
            if (ptr == IntPtr.Zero)
            {
                return null;
            }

            string result = Marshal.PtrToStringAnsi(ptr);
            GeoSigmaLib.PointerArrayDelete(ptr);
            return result;
        }

        /// <summary>
        /// 列出所有矢量图数据
        /// </summary>
        public long[] ListAllElements()
        {
            string s = MarshalHelper.GetString(XyListAllElements(this.pXy));
            if (string.IsNullOrWhiteSpace(s))
            {
                return Array.Empty<long>();
            }

            return s.Split(',').Select(long.Parse).ToArray();
        }

        /// <summary>
        /// 添加绘图数据
        /// </summary>
        /// <param name="data">mapStrall 开头爆图数据</param>
        /// <returns></returns>
        public int AddBufferData(string data)
        {
            if (data == null)
            {
                return 0;
            }

            if (this.pXy == IntPtr.Zero)
            {
                return -1;
            }

            return XyAddBufferData(this.pXy, data);
        }

        /// <summary>
        /// 添加曲线数据
        /// </summary>
        /// <param name="layerName">图层</param>
        /// <param name="curve">曲线数据</param>
        /// <returns>true 成功，false 失败</returns>
        public bool AddCurve(string layerName, CurveData curve)
        {
            if (layerName == null)
            {
                throw new ArgumentNullException(nameof(layerName));
            }

            if (curve == null)
            {
                throw new ArgumentNullException(nameof(curve));
            }

            var xlist = new List<double>();
            var ylist = new List<double>();
            var zlist = new List<double>();
            foreach (var point in curve.Points)
            {
                xlist.Add(point.X);
                ylist.Add(point.Y);
                if (point.Z != null)
                {
                    zlist.Add(point.Z.Value);
                }
            }

            if (zlist.Count != 0 && zlist.Count != xlist.Count)
            {
                throw new InvalidOperationException("z 值要么没有，要么必须和 x y 数量一样");
            }

            bool haveZ = zlist.Count() > 0;

            return XyCurveAdd(this.pXy, layerName, curve.Name, xlist.ToArray(), ylist.ToArray(),
                zlist.ToArray(), haveZ, xlist.Count);
        }

        /// <summary>
        /// 添加井数据
        /// </summary>
        public bool AddPoint(string layerName, PointData point)
        {
            if (layerName == null)
            {
                throw new ArgumentNullException(nameof(layerName));
            }

            return XyAddPoint(this.pXy, layerName, point.Name, point.X, point.Y, point.Z);
        }

        public int AddDataAsSymble(string data, string symbolName, bool overwrite = false)
        {
            return XyAddDataAsSymble(this.pXy, data, symbolName, overwrite);
        }

        /// <summary>
        /// statisticType is cast to its int value for nStatMode. When resultFile is given, the text
        /// is written there with Encoding.Default before the native string is released with
        /// FreeBSTR.
        /// </summary>
        public string StatisticCsv(string[] layers, bool childNode, StatisticType statisticType, string resultFile = null)
        {
            var ptr = StatisticCsv(this.pXy, layers, layers.Length, childNode, (int)statisticType, 0);
            var result = MarshalHelper.GetString(ptr);
            if (!string.IsNullOrEmpty(resultFile))
            {
                File.WriteAllText(resultFile, result, Encoding.Default);
            }

            Marshal.FreeBSTR(ptr);
            return result;
        }

        /// <summary>
        /// 计算区域的面积
        /// </summary>
        public double StaticTradeArea(string blockData)
        {
            if (blockData == null)
            {
                throw new ArgumentNullException(nameof(blockData));
            }

            return StaticTradeArea(this.pXy, blockData);
        }

        /// <summary>
        /// Unlike StaticTradeArea, null block data returns 0 instead of throwing, and the two layer
        /// names are not checked.
        /// </summary>
        public double StaticTradeAreaByContour(string blockData, string controuLayer, string faultLayer)
        {
            if (blockData == null)
            {
                return 0;
            }

            return StaticTradeAreaByContour(this.pXy, blockData, controuLayer, faultLayer);
        }

        /// <summary>
        /// 计算区域的体积
        /// </summary>
        public double CaculateVolume(string blockData)
        {
            if (blockData == null)
            {
                throw new ArgumentNullException(nameof(blockData));
            }

            return CaculateVolume(this.pXy, blockData);
        }

        public double MeshGetZ(double ptX, double ptY)
        {
            return Mesh_GetZ(this.pXy, ptX, ptY);
        }

        public double MeshGetZ1(double ptX, double ptY)
        {
            return Mesh_GetZ1(this.pXy, ptX, ptY);
        }

        /// <summary>
        /// Returns the native result text, read through MarshalHelper.GetString.
        /// </summary>
        public string StaticWellsZ(string blockLine)
        {
            if (blockLine == null)
            {
                throw new ArgumentNullException(nameof(blockLine));
            }

            return MarshalHelper.GetString(StaticWellsZ(this.pXy, blockLine));
        }

        /// <summary>
        /// Although this is an instance method, the native call receives no document handle, so the
        /// result depends only on blockLines.
        /// </summary>
        public string ConnectPolygons(string blockLines)
        {
            if (blockLines == null)
            {
                throw new ArgumentNullException(nameof(blockLines));
            }

            return MarshalHelper.GetString(DrawerConnectPolygons(blockLines));
        }

        /// <summary>
        /// Both the border line and the points are passed as text, and the result comes back as a
        /// string.
        /// </summary>
        public string CreateVoronoi(string borderLine, string points)
        {
            if (borderLine == null)
            {
                throw new ArgumentNullException(nameof(borderLine));
            }

            if (points == null)
            {
                throw new ArgumentNullException(nameof(points));
            }

            return MarshalHelper.GetString(CreateVoronoi(this.pXy, borderLine, points));
        }

        /// <summary> 按剖面线裁剪文件的数据
        /// </summary>
        public static int CutOutFileByLine(string curveData, string sourceFile, string destFile)
        {
            if (curveData == null)
            {
                throw new ArgumentNullException(nameof(curveData));
            }

            if (sourceFile == null)
            {
                throw new ArgumentNullException(nameof(sourceFile));
            }

            if (destFile == null)
            {
                throw new ArgumentNullException(nameof(destFile));
            }

            return MarshalHelper.Call(curveData, (pBuff, nLen) =>
            {
                return CutOutFileByLine(pBuff, nLen, sourceFile, destFile);
            });
        }

        /// <summary>
        /// 根据名称搜索点
        /// </summary>
        public string FindPointByName(string eleName)
        {
            if (eleName == null)
            {
                throw new ArgumentNullException(nameof(eleName));
            }

            string result = string.Empty;
            IntPtr buff = IntPtr.Zero;
            int len = 0;
            if (FindPointByName(this.pXy, eleName, ref buff, ref len) && len > 0)
            {
                byte[] btBuff = new byte[len];
                Marshal.Copy(buff, btBuff, 0, len);
                result = Encoding.Default.GetString(btBuff);
                GeoSigmaLib.PointerFree(buff);
            }

            return result;
        }

        /// <summary>
        /// The native bool is ignored; a zero buffLen alone decides that there is no data.
        /// Otherwise the bytes are copied, decoded with Encoding.Default and the buffer freed.
        /// </summary>
        public string GetElementsByRange(long borderPos, string layerName, int elementType)
        {
            long hBuff = 0;
            int buffLen = 0;

            XyGetElementsByRange(this.pXy, borderPos, layerName, elementType, ref hBuff, ref buffLen);
            if (buffLen == 0)
            {
                return string.Empty;
            }

            byte[] btBuff = new byte[buffLen];
            Marshal.Copy((IntPtr)hBuff, btBuff, 0, buffLen);
            string result = Encoding.Default.GetString(btBuff);
            GeoSigmaLib.PointerFree((IntPtr)hBuff);
            return result;
        }

        /// <summary>
        /// Positions are always positive here, so 0 and negative values throw before any native
        /// call. A failed lookup, or a buffer address that is not positive, gives an empty string.
        /// </summary>
        public string GetElementByPosition(long position)
        {
            if (position <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(position));
            }

            string result = string.Empty;

            long hBuff = 0;
            int buffLength = 0;
            if (!GetElementByPosition(this.pXy, ref hBuff, ref buffLength, position))
            {
                return string.Empty;
            }

            if (hBuff > 0)
            {
                result = MarshalHelper.PtrToCharsetString((IntPtr)hBuff, buffLength);
                GeoSigmaLib.PointerFree((IntPtr)hBuff);
            }

            return result;
        }

        /// <summary>
        /// Returns the found element's position, or whatever the native side left in the variable,
        /// which starts at 0.
        /// </summary>
        public long FindPointByInfo(string elementName, double x, double y, string layerName)
        {
            if (elementName == null)
            {
                throw new ArgumentNullException(nameof(elementName));
            }

            if (layerName == null)
            {
                throw new ArgumentNullException(nameof(layerName));
            }

            long position = default(long);
            FindPointByInfo(this.pXy, ref position, elementName, x, y, layerName);
            return position;
        }

        /// <summary>
        /// 设置图形元素
        /// </summary>
        /// <param name="elementData">图形元素数据</param>
        /// <param name="position"></param>
        /// <returns></returns>
        public bool SetElementData(string elementData, long position)
        {
            if (elementData == null)
            {
                throw new ArgumentNullException(nameof(elementData));
            }

            if (position <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(position));
            }

            return MarshalHelper.Call(elementData, (pBuff, nLen) =>
             {
                 return SetElement(this.pXy, pBuff, nLen, position);
             });
        }

        /// <summary>
        /// 如何对 z 值过滤的话，请设置这两个值
        /// </summary>
        public void FilterContourLines(string layer, double minValue = -1.23e+300, double maxValue = 1.23e+300)
        {
            if (maxValue < minValue)
            {
                throw new ArgumentOutOfRangeException(nameof(maxValue), "maxValue should be greater than minValue.");
            }

            if (layer == null)
            {
                throw new ArgumentNullException(nameof(layer));
            }

            XyFilterContourLines(this.pXy, layer, minValue, maxValue);
        }

        /// <summary>
        /// Equal bounds are allowed. The enum values 0 and 1 do not match the native codes, so
        /// Invalidate becomes 1 and Flatten becomes 2.
        /// </summary>
        public void MapMeshValueRange(double minValue, double maxValue, MeshOperatoionMode mode)
        {
            if (maxValue < minValue)
            {
                throw new ArgumentOutOfRangeException(nameof(maxValue), "maxValue 应该大于 minValue.");
            }

            int m = (mode == MeshOperatoionMode.Invalidate) ? 1 : 2;
            XyMapMeshValueRange(this.pXy, minValue, maxValue, m);
        }

        /// <summary>
        /// The native result is a BSTR: it is copied and then freed. A Zero pointer, meaning no
        /// such point, returns an empty string.
        /// </summary>
        public string FindPoint(string pointName, bool needZ = false)
        {
            var ptr = XYFindPoint(this.pXy, pointName, needZ);
            if (ptr == IntPtr.Zero)
            {
                return string.Empty;
            }

            string ret = Marshal.PtrToStringBSTR(ptr);
            Marshal.FreeBSTR(ptr);
            return ret;
        }

        /// <summary>
        /// Same BSTR handling as FindPoint. The returned text names the wells in the block,
        /// separated by commas.
        /// </summary>
        public string StaticBlockWells(string blockLine)
        {
            if (blockLine == null)
            {
                throw new ArgumentNullException(nameof(blockLine));
            }

            var ptr = XYStaticBlockWells(this.pXy, blockLine);
            if (ptr == IntPtr.Zero)
            {
                return string.Empty;
            }

            string ret = Marshal.PtrToStringBSTR(ptr);
            Marshal.FreeBSTR(ptr);
            return ret;
        }

        /// <summary>
        /// The style text goes to the native side as a buffer and length through
        /// MarshalHelper.Call. Both layerName and data are required.
        /// </summary>
        public bool CreateLayerCurveStyle(string layerName, CurveStyleType type, string data)
        {
            if (layerName == null)
            {
                throw new ArgumentNullException(nameof(layerName));
            }

            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            return MarshalHelper.Call(data, (pBuff, nLen) =>
            {
                return XyCreateLayerCurveStyle(this.pXy, layerName, (int)type, pBuff, nLen);
            });
        }

        /// <summary>
        /// 设置样式
        /// </summary>
        /// <param name="layerName"></param>
        /// <param name="data"></param>
        /// <param name="index"> 样式 index</param>
        public bool SetLayerHowtoViewCurve(string layerName, string data, int index)
        {
            if (layerName == null)
            {
                throw new ArgumentNullException(nameof(layerName));
            }

            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            return MarshalHelper.Call(data, (pBuff, nLen) =>
            {
                return XySetLayerHowtoViewCurve(this.pXy, layerName, pBuff, nLen, index);
            });
        }

        /// <summary>
        /// Returns false and leaves both ref strings untouched when the native call fails. On
        /// success each part is decoded on its own with Encoding.Default, and a zero length gives
        /// an empty string for that part only.
        /// </summary>
        public bool GetLayerStyleData(string layerName, ref string curveStyle, ref string pointStyle)
        {
            long curveBuff = 0;
            long pointBuff = 0;
            int curveLen = 0;
            int pointLen = 0;
            if (!XyGetLayerStyleData(this.pXy, layerName, ref curveBuff, ref curveLen, ref pointBuff, ref pointLen))
            {
                return false;
            }

            if (curveLen == 0)
            {
                curveStyle = "";
            }
            else
            {
                byte[] btBuff = new byte[curveLen];
                Marshal.Copy((IntPtr)curveBuff, btBuff, 0, curveLen);
                curveStyle = Encoding.Default.GetString(btBuff);
            }

            if (pointLen == 0)
            {
                pointStyle = "";
            }
            else
            {
                byte[] btBuff = new byte[pointLen];
                Marshal.Copy((IntPtr)pointBuff, btBuff, 0, pointLen);
                pointStyle = Encoding.Default.GetString(btBuff);
            }

            return true;
        }

        /// <summary>
        /// No argument checks. replace is forwarded to choose between replacing and adding the
        /// point style.
        /// </summary>
        public bool SetLayerHowtoViewPoint(string layerName, string styleData, bool replace)
        {
            return MarshalHelper.Call(styleData, (pBuff, nLen) =>
            {
                return XySetLayerHowtoViewPoint(this.pXy, layerName, pBuff, nLen, replace);
            });
        }

        /// <summary>
        /// 添加图层
        /// </summary>
        public bool AddLayer(string layer)
        {
            if (layer == null)
            {
                throw new ArgumentNullException(nameof(layer));
            }

            return XyAddLayer(this.pXy, layer);
        }

        /// <summary>
        /// 获取所有图层信息
        /// </summary>
        /// <param name="withStatus">是否包含状态 比如点不可见</param>
        /// <returns>成功返回图层数据，失败返回 null</returns>
        public string GetLayers(bool withStatus = false)
        {
            long dataBuff = 0;
            int destLen = 0;
            XyGetLayers(this.pXy, ref dataBuff, ref destLen, withStatus);
            if (destLen == 0)
            {
                return null;
            }

            string result = MarshalHelper.GetUtf8String((IntPtr)dataBuff, destLen);
            GeoSigmaLib.PointerArrayDelete((IntPtr)dataBuff);
            return result;
        }

        /// <summary>
        /// 删除图层
        /// </summary>
        /// <param name="layers">要删除的图层数</param>
        /// <param name="withSublayer">是否包含子层，默认需要包含子层</param>
        public void DeleteLayer(string[] layers, bool withSublayer = true)
        {
            XyDeleteLayer(this.pXy, layers, layers.Length, withSublayer);
        }

        /// <summary>
        /// 移动图层
        /// </summary>
        /// <param name="layer">需要移动的子图层</param>
        /// <param name="parentLayer">父图层，此参数值可以为空字符串, 如果为空字符串，则 layer 移动到根目录下；</param>
        /// <returns>true: 成功</returns>
        public bool MoveLayerUnderTargetLayer(string layer, string parentLayer)
        {
            if (layer == null)
            {
                throw new ArgumentNullException(nameof(layer));
            }

            if (parentLayer == null)
            {
                throw new ArgumentNullException(nameof(parentLayer));
            }

            if (this.pXy == IntPtr.Zero)
            {
                throw new Exception($"{nameof(this.pXy)} 不能为 IntPtr.Zero");
            }

            return XyMoveLayerUnderTargetLayer(this.pXy, layer, parentLayer);
        }

        public void DeleteLayerElement(string layer, bool withSublayer = true)
        {
            XyDeleteLayerElement(this.pXy, layer, withSublayer);
        }

        public bool CreateFaultStatistic(string statisticFile, string faultLayer, int markType)
        {
            if (statisticFile == null)
            {
                throw new ArgumentNullException(nameof(statisticFile));
            }

            if (faultLayer == null)
            {
                throw new ArgumentNullException(nameof(faultLayer));
            }

            return XyCreateFaultStatistic(this.pXy, statisticFile, faultLayer, markType);
        }

        /// <summary>
        /// The ranges pair by index, classStart[i] with classEnd[i], and the count is
        /// classStart.Length. Starts {0, 10} with ends {10, 20} define two classes.
        /// </summary>
        public bool CreateFaultDelimit(string faultLayer, double[] classStart, double[] classEnd)
        {
            return XyCreateFaultDelimit(this.pXy, faultLayer, classStart, classEnd, classStart.Length);
        }

        /// <summary>
        /// Instance counterpart of the static import with the same name; overload resolution picks
        /// the import because of the extra handle and count arguments.
        /// </summary>
        public bool XyCreateFaultDelimitByAngle(string faultLayer, double[] classStart, double[] classEnd)
        {
            return XyCreateFaultDelimitByAngle(this.pXy, faultLayer, classStart, classEnd, classStart.Length);
        }

        public bool XyCreateFaultDelimitByLength(string faultLayer, double[] classStart, double[] classEnd)
        {
            return XyCreateFaultDelimitByLength(this.pXy, faultLayer, classStart, classEnd, classStart.Length);
        }

        /// <summary>
        /// 获取当前所有绘图元素的边界
        /// </summary>
        public RectangleD GetRange()
        {
            long[] arrayPos = this.ListAllElements();

            return this.GetRange(arrayPos);
        }

        public RectangleD GetRange(long pos)
        {
            return this.GetRange(new long[] { pos });
        }

        /// <summary>
        /// 获取指定数组中的 pos 的边界
        /// </summary>
        /// <param name="arrayPos"></param>
        /// <returns></returns>
        public RectangleD GetRange(long[] arrayPos)
        {
            double left = 0, bottom = 0, right = 0, top = 0;
            if (XyGetElementsRange(this.pXy, arrayPos, arrayPos.Length, ref left, ref bottom, ref right, ref top))
            {
                return RectangleD.FromLTRB(left, bottom, right, top);
            }

            return default(RectangleD);
        }

        public bool MergeSymbol(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            return XyMergeSymbol(this.pXy, fileName);
        }

        public bool CurveMappingRandColor(string layerName, bool includeSubLayer)
        {
            if (layerName == null)
            {
                throw new ArgumentNullException(nameof(layerName));
            }

            return XyCurveMappingRandColor(this.pXy, layerName, includeSubLayer);
        }

        /// <summary>
        /// Forwards the layer and sublayer flag after a null check. The save, restore and clear
        /// embellish calls differ only in the native function and in whether a layer is given.
        /// </summary>
        public void SaveElementsEmbellish(string layerName, bool includeSubLayer)
        {
            if (layerName == null)
            {
                throw new ArgumentNullException(nameof(layerName));
            }

            XySaveElementsEmbellish(this.pXy, layerName, includeSubLayer);
        }

        public void RestoreElementsEmbellish()
        {
            XyRestoreElementsEmbellish(this.pXy);
        }

        public void ClearLayerElementsEmbellish(string layerName, bool includeSubLayer)
        {
            if (layerName == null)
            {
                throw new ArgumentNullException(nameof(layerName));
            }

            XyClearLayerElementsEmbellish(this.pXy, layerName, includeSubLayer);
        }

        /// <summary>
        /// 获取一个或多个绘图元素的边界
        /// </summary>
        /// <param name="arrayPos">元素位置数组</param>
        public bool GetElementsRange(long[] arrayPos, ref double left, ref double bottom, ref double right, ref double top)
        {
            return XyGetElementsRange(this.pXy, arrayPos, arrayPos.Length, ref left, ref bottom, ref right, ref top);
        }

        /// <summary>
        /// 获取曲线的长度
        /// </summary>
        /// <param name="pos">曲线位置</param>
        public double XyGetCurveLength(long pos)
        {
            return XyGetCurveLength(this.pXy, pos);
        }

        /// <summary>
        /// 搜索指定的文本元素
        /// </summary>
        /// <param name="searchText">搜索的字符串</param>
        /// <param name="ignoreCase">如果忽略大小为 true，否则为 false</param>
        /// <param name="matchWholeWord">如果匹配单词为 true，否则为 false</param>
        /// <returns>符合条件的元素位置字符串 Csv 格式，如果没有，为空字符串，元素数据之间用逗号分开，最后返回的字符串以换行符结尾</returns>
        public List<long> SearchElement(string searchText, bool ignoreCase, bool matchWholeWord)
        {
            var ptr = XySearchElement(this.pXy, searchText, ignoreCase, matchWholeWord);
            string result = MarshalHelper.GetString(ptr);
            Marshal.FreeBSTR(ptr);
            return this.CsvPositionToList(result);
        }

        /// <summary>
        /// Returns null when the native search fails. Otherwise exactly size longs are copied from
        /// the native array.
        /// </summary>
        public long[] SearchElementByType(int elementType)
        {
            IntPtr arr;
            int size;
            if (!XySearchElementByType(this.pXy, elementType, out arr, out size))
            {
                return null;
            }

            long[] longArray = new long[size];
            Marshal.Copy(arr, longArray, 0, size);
            return longArray;
        }

        /// <summary>
        /// On failure this returns an empty array, while SearchElementByType and
        /// SearchElementByLayer return null.
        /// </summary>
        public long[] SearchElementExcludingType(int[] elementType)
        {
            IntPtr arr;
            int size;
            if (!XySearchElementExcludingType(this.pXy, elementType, elementType.Length, out arr, out size))
            {
                return new long[0];
            }

            long[] longArray = new long[size];
            Marshal.Copy(arr, longArray, 0, size);
            return longArray;
        }

        public long[] SearchElementByLayer(string layerName)
        {
            IntPtr arr;
            int size;
            if (!XySearchElementByLayer(this.pXy, layerName, out arr, out size))
            {
                return null;
            }

            long[] longArray = new long[size];
            Marshal.Copy(arr, longArray, 0, size);
            return longArray;
        }

        /// <summary>
        /// 返回 xy 中第一个 mesh 数据
        /// </summary>
        public MeshGridData GetMesh()
        {
            var metaData = default(MeshMetadata);

            if (XyGetMesh(this.pXy, ref metaData, out var ptrX, out var ptrY, out var ptrZ))
            {
                int num = metaData.Rows * metaData.Columns;
                double[] xValues = MarshalHelper.ToDoubleArray(ptrX, metaData.Rows);
                double[] yValues = MarshalHelper.ToDoubleArray(ptrY, metaData.Columns);
                double[] zValues = MarshalHelper.ToDoubleArray(ptrZ, num);
                return new MeshGridData(metaData, xValues, yValues, zValues);
            }

            return null;
        }

        /// <summary>
        /// Returns an empty string on failure. Otherwise buffLength bytes are decoded with
        /// Encoding.Default and the native buffer is freed with PointerFree.
        /// </summary>
        public string XyGetMeshInfo()
        {
            long infoData = 0;
            int buffLength = 0;

            if (!XyGetMeshInfo(this.pXy, ref infoData, ref buffLength))
            {
                return string.Empty;
            }

            byte[] btBuff = new byte[buffLength];
            Marshal.Copy((IntPtr)infoData, btBuff, 0, buffLength);
            string result = Encoding.Default.GetString(btBuff);
            GeoSigmaLib.PointerFree((IntPtr)infoData);
            return result;
        }

        /// <summary>
        /// 设置 mesh 的相关信息
        /// </summary>
        /// <param name="infoData">要设置的对象信息</param>
        /// <returns></returns>
        public bool XySetMeshInfo(string infoData)
        {
            return XySetMeshInfo(this.pXy, infoData);
        }

        /// <summary>
        /// Instance overload that only adds pXy. pValue receives the address of the grid values.
        /// </summary>
        public bool XyGetMeshData(ref double xMin, ref double yMin,
            ref int xNum, ref int yNum, ref double xStep, ref double yStep,
            ref long pValue, ref double zMin, ref double zMax)
        {
            return XyGetMeshData(this.pXy, ref xMin, ref yMin, ref xNum, ref yNum, ref xStep, ref yStep, ref pValue, ref zMin, ref zMax);
        }

        /// <summary>
        /// 将三个数组的数据依次对号入座
        /// </summary>
        public bool GetMeshZValue(double[] x, double[] y, double[] z)
        {
            if (x.Length != y.Length)
            {
                throw new ArgumentException("x y 数组长度必须一致");
            }

            if (x.Length != z.Length)
            {
                throw new ArgumentException("x z 数组长度必须一致");
            }

            return XyGetMeshZValue(this.pXy, x, y, z, x.Length);
        }

        /// <summary>
        /// 添加 Mesh
        /// </summary>
        /// <param name="layerName">图层</param>
        /// <param name="meshGrid"></param>
        public bool AddMesh(string layerName, MeshGridData meshGrid)
        {
            if (layerName == null)
            {
                throw new ArgumentNullException(nameof(layerName));
            }

            if (meshGrid == null)
            {
                throw new ArgumentNullException(nameof(meshGrid));
            }

            var meta = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MeshMetadata)));
            try
            {
                // fDeleteOld is false because the memory was just allocated and holds no structure
                // to clean up first.
                Marshal.StructureToPtr(meshGrid.Metadata, meta, false);
                return XyAddMesh(this.pXy, layerName, meta, meshGrid.XValues, meshGrid.YValues, meshGrid.ZValues);
            }
            finally
            {
                // 释放分配的内存
                Marshal.FreeHGlobal(meta);
            }
        }

        /// <summary>
        /// Returns the new mesh's position; that value is what MeshSmooth and CreateContour take as
        /// posMesh.
        /// </summary>
        public long CreateMesh(string layerName, IntPtr values, double xMin, double yMin,
            int xCount, int yCount, double stepX, double stepY,
            double zMin, double zMax)
        {
            return XyCreateMesh(this.pXy, layerName, values, xMin, yMin, xCount, yCount, stepX, stepY, zMin, zMax);
        }

        public void MeshSmooth(long posMesh, double smoothFactor, int smoothTimes = 2)
        {
            XyMeshSmooth(this.pXy, posMesh, smoothFactor, smoothTimes);
        }

        /// <summary>
        /// contourMarkSpace is forwarded as the native contourMarkStep.
        /// </summary>
        public void CreateContour(long posMesh, double contourStep, int contourMarkSpace)
        {
            XyCreateContour(this.pXy, posMesh, contourStep, contourMarkSpace);
        }

        /// <summary> 转换成 long 类型
        /// <para>csvPosition 长度小于 2 没有元素的 <see cref="Null"/>. 其它返回 <see cref="List{long}"/> </para>
        /// </summary>
        private List<long> CsvPositionToList(string positions)
        {
            if (positions == null || positions.Length < 2)
            {
                return null;
            }

            return positions.Split(',').Select(text => long.Parse(text)).ToList();
        }

        /// <summary>
        /// The four order methods forward the layer as they are, and withSubLayer defaults to true.
        /// </summary>
        public void LayerElementOrderTop(string layer, bool withSubLayer = true)
        {
            XyLayerElementOrderTop(this.pXy, layer, withSubLayer);
        }

        public void LayerElementOrderBottom(string layer, bool withSubLayer = true)
        {
            XyLayerElementOrderBottom(this.pXy, layer, withSubLayer);
        }

        public void LayerElementOrderUp(string layer, bool withSubLayer = true)
        {
            XyLayerElementOrderUp(this.pXy, layer, withSubLayer);
        }

        public void LayerElementOrderDown(string layer, bool withSubLayer = true)
        {
            XyLayerElementOrderDown(this.pXy, layer, withSubLayer);
        }

        /// <summary>
        /// A null, empty or whitespace-only path throws before any native call.
        /// </summary>
        public void ApplyStyleTo(string targetFilePath)
        {
            if (string.IsNullOrWhiteSpace(targetFilePath))
            {
                throw new ArgumentException($"{nameof(targetFilePath)} 不能是 null 或空白字符");
            }

            XyApplyStyleToFile(this.pXy, targetFilePath);
        }

        public void LegendAdd(double x, double y, double width, int rows, string layerNames)
        {
            XyLegendAdd(this.pXy, x, y, width, rows, layerNames);
        }

        /// <summary>
        /// The native text is split on commas and the second field becomes height, so "120.5,48.2"
        /// gives 48.2. Fewer than two fields throws.
        /// </summary>
        public void LegendMeasure(double width, int rows, string layerNames, out double height)
        {
            var ptr = XyLegendMeasure(this.pXy, width, rows, layerNames);
            string str = MarshalHelper.GetString(ptr);
            string[] size = str.Split(',');
            if (size.Length < 2)
            {
                throw new Exception("XyLegend_Measure 返回值有误，该函数有 bug");
            }

            height = double.Parse(size[1]);
        }

        public void BorderAdd(string layerName, double clip)
        {
            if (layerName == null)
            {
                throw new ArgumentNullException(nameof(layerName));
            }

            XyBorderAdd(this.pXy, layerName, clip);
        }

        /// <summary>
        /// Uses the same ANSI buffer pattern as XyInsertDataBottom. An empty layer name also throws
        /// ArgumentNullException, not only a null one.
        /// </summary>
        public int AddWellGroup(string layerName, string wellGroupData)
        {
            if (string.IsNullOrEmpty(layerName))
            {
                throw new ArgumentNullException(nameof(layerName));
            }

            IntPtr pStrBuffer = Marshal.StringToHGlobalAnsi(wellGroupData);
            int len = Encoding.Default.GetByteCount(wellGroupData);
            int ret = XyWellGroupAdd(this.pXy, layerName, pStrBuffer, len);
            Marshal.FreeHGlobal(pStrBuffer);
            return ret;
        }

        public bool CreateCurveFillZ(string layerName, double x1, double y1, double x2, double y2)
        {
            if (layerName == null)
            {
                throw new ArgumentNullException(nameof(layerName));
            }

            return XyCreateCurveFillZ(this.pXy, layerName, x1, y1, x2, y2);
        }

        public bool SaveLayer(string filePath, string layerName)
        {
            if (filePath == null)
            {
                throw new ArgumentNullException(nameof(filePath));
            }

            if (layerName == null)
            {
                throw new ArgumentNullException(nameof(layerName));
            }

            return XySaveLayer(this.pXy, filePath, layerName);
        }

        /// <summary>
        /// 导出 ToDfd 数据
        /// <para><see cref="May throw exceptions"/></para>
        /// </summary>
        public string ToDfdString()
        {
            if (this.pXy == IntPtr.Zero)
            {
                throw new Exception($"{nameof(this.pXy)} 不能为 null");
            }

            return MarshalHelper.GetString(XyToDfdString(this.pXy));
        }

        /// <summary>
        /// sourceFile is what the native call receives as filePath. The remaining paper, margin and
        /// count values go through unchanged.
        /// </summary>
        public bool SavePDFFile(string sourceFile, int paperType, int cType, int dType, double left, double right, double top, double bottom, int num)
        {
            if (sourceFile == null)
            {
                throw new ArgumentNullException(nameof(sourceFile));
            }

            return SavePDFFile(this.pXy, sourceFile, paperType, cType, dType, left,
                right, top, bottom, num);
        }

        /// <summary>
        /// The document handle is not used; count is passed separately from list.Length.
        /// </summary>
        public bool MergePDFs(string[] list, int count, string filePath)
        {
            return MergePDFFiles(list, count, filePath);
        }

        /// <summary>
        /// This document is the source and pTargetXy the target. zMin equal to zMax is allowed, and
        /// zMin above zMax throws.
        /// </summary>
        public int CreateFavorableArea(IntPtr pTargetXy, string layerName, double zMin, double zMax)
        {
            if (layerName == null)
            {
                throw new ArgumentNullException(nameof(layerName));
            }

            if (zMin > zMax)
            {
                throw new ArgumentOutOfRangeException(nameof(zMin));
            }

            return XyCreateFavorableArea(this.pXy, pTargetXy, layerName, zMin, zMax);
        }

        /// <summary>
        /// 获取 xy 里的 filter 数据
        /// </summary>
        /// <param name="filterXml"></param>
        /// <returns></returns>
        public long[] GetElement(string filterXml)
        {
            if (filterXml == null)
            {
                throw new ArgumentNullException(nameof(filterXml));
            }

            var str = MarshalHelper.GetString(XyGetElement(this.pXy, filterXml));
            return str.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Trim())
                .Where(s =>
                {
                    long v;
                    return long.TryParse(s, out v);
                })
                .Select(long.Parse).ToArray();
        }
    }
}
