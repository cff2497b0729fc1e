using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace GeoSigmaDrawLib
{
    /// <summary>
    /// Implements IDisposable so the native view is destroyed deterministically, and ICloneable so
    /// another thread can get a wrapper that shares pView but never releases it.
    /// </summary>
    public class GeoSigmaXY : IDisposable, ICloneable
    {
        /// <summary>
        /// Selects the native factory in the first constructor: plane calls CreateView, wellpole
        /// calls CreateWellPoleView and wellsection calls CreateWellSectionView; a value outside
        /// these three matches no branch and leaves pView at zero, which is how Clone avoids
        /// creating a view of its own.
        /// </summary>
        public enum eViewType
        {
            plane, wellpole, wellsection
        };

        /// <summary>
        /// Set by the first constructor and by Clone; the other constructors leave it at the enum
        /// default, which is plane because plane is the first member and so has value 0.
        /// </summary>
        protected eViewType mViewType;
        public eViewType GetViewType()
        {
            return mViewType;
        }

        /// <summary>
        /// Native view handle that nearly every instance method passes to GeoSigmaLib; zero means
        /// no view, and only a few methods (DrawImg, SetScrollBar, Proportion_ChangeNumber, the
        /// grid step getters, Text_SetFont, SelectGetHandle and the two that throw) test for zero
        /// before calling.
        /// </summary>
        protected IntPtr pView = IntPtr.Zero;        
        /// <summary>
        /// When false, Dispose leaves pView alive; Clone sets it to false so the copy and the
        /// original do not both destroy the same native view.
        /// </summary>
        public bool AutoReleaseView { get; set; } = true;

        /// <summary>
        /// Holds the listener passed to RegisterListener, so the object handed to native code stays
        /// referenced for as long as this wrapper is; registering again replaces it.
        /// </summary>
        private Listener listener;
        /// <summary>
        /// Handle returned by the latest DownloadSigmaViewItemMapView; StopDownloadMaplayer passes
        /// it back, and it is zero until a download has been started on this instance.
        /// </summary>
        private IntPtr p_MapLayer;
        /// <summary>
        /// Progress of the running map download or facies job, written by ProgressCallback as a
        /// percentage, or as the raw negative value the native side reports; each start method
        /// resets it to 0, and both kinds of job share this one field.
        /// </summary>
        public int downloadProgress;
        /// <summary>
        /// Kept in a field so the delegate handed to native code stays reachable while the download
        /// reports progress. Each instance keeps the delegate of its latest download.
        /// </summary>
        private GeoSigmaLib.MapDownloadProgressCallback _progressCallback;
        /// <summary>
        /// Handle of the latest facies job; StopGenerateFacies and GetFaciesMap read it, so calling
        /// them before any Ked...Facies method passes zero.
        /// </summary>
        private IntPtr p_Facies;
        /// <summary>
        /// Same role as _progressCallback for the facies jobs: the delegate stays reachable while
        /// native code may still call it, and each new job replaces it.
        /// </summary>
        private GeoSigmaLib.FaciesProgressCallback _faciesProgressCallback;

        /// <summary>
        /// Tile address template passed unchanged to DownloadSigmaViewItemMapView; the {x}, {y} and
        /// {z} placeholders are left for the native side to fill in.
        /// </summary>
        public string MapUrlString { get; set; } = "https://wprd02.is.autonavi.com/appmaptile?style=6&x={x}&y={y}&z={z}&scl=2";
        /// <summary>
        /// Raw layer path for map tiles; DownloadSigmaViewItemMapView and AddSigmaViewMapImage drop
        /// its first three characters and prefix "Layer:\", and a value of three characters or
        /// fewer, or null, becomes an empty layer.
        /// </summary>
        public string MapBorderLayer { get; set; } = "";
        /// <summary>
        /// Passed as the transform mode argument of each map download; the wrapper does not
        /// interpret it.
        /// </summary>
        public int MapTransformType = 1;
        public string MapDBName = "GaodeSat.db";
        public string FaicesBorderLayer { get; set; } = "";
        /// <summary>
        /// Facies name-to-id table; GetFaciesMap and GetFaciesLegendMap replace it with a new
        /// dictionary, and callers pass it to KedXyFaciesLegendAdd.
        /// </summary>
        public Dictionary<string, int> FaciesMap = new Dictionary<string, int>();

        /// <summary>
        /// Builds the view from vType, then tries to point the logging module at the configured
        /// startup path; a failure there is swallowed so a view can still be created without
        /// logging.
        /// </summary>
        public GeoSigmaXY(eViewType vType = eViewType.plane)        //指定要建立的pView类型
        {
            mViewType = vType;
            if (vType == eViewType.plane)
            {
                // Plane view, also used when the default argument is taken.
                pView = GeoSigmaLib.CreateView();
            }
            else if (vType == eViewType.wellpole)
            {
                pView = GeoSigmaLib.CreateWellPoleView();
            }
            else if (vType == eViewType.wellsection)
            {
                pView = GeoSigmaLib.CreateWellSectionView();
            }

            //启动SigmaDrawerUtil的日志模块
            try
            {
                //这段代码在第一次执行时会初始化 NLogManager. 
                //以后如果 StartupPath 变了, 并不会随着改变配置的路径
                FileUtility_SetStartupDirectory(GeoSigma.SigmaDrawerUtil.DrawerConfig.StartupPath);
            }
            catch (Exception) { }
        }
        public void EnableRotateEdit(bool enable)
        {
            // Forwards the flag; rotation editing state lives in the native view.
            GeoSigmaLib.EnableRotateEdit(pView, enable);
        }

        /// <summary>
        /// Wraps an existing Xy from DrawerData in a new view; mViewType keeps its default of
        /// plane, and unlike the first constructor it does not set up logging.
        /// </summary>
        public GeoSigmaXY(DrawerData drawerData)
        {
            pView = GeoSigmaLib.CreateViewByXy(drawerData.pXy);
        }
        /// <summary>
        /// Returns the Xy the view draws from; SearchElementByType, SearchElementByLayer,
        /// GetElementsRange, MergeFile and the other DrawerData-based methods build on this
        /// pointer.
        /// </summary>
        public IntPtr GetDrawerXy()
        {
            return GeoSigmaLib.GetDrawerXy(pView);
        }
        /// <summary>
        /// Creates a view that draws into the given memory device context over the pixel rectangle
        /// left, top, right, bottom.
        /// </summary>
        public GeoSigmaXY(IntPtr hMemDC, int left, int top, int right, int bottom)
        {
            pView = GeoSigmaLib.CreateViewWithDC(hMemDC, left, top, right, bottom);
        }
        /// <summary>
        /// Same as the DC constructor, but the view shows the existing Xy pXy instead of an empty
        /// document.
        /// </summary>
        public GeoSigmaXY(IntPtr pXy, IntPtr hMemDC, int left, int top, int right, int bottom)
        {
            pView = GeoSigmaLib.CreateViewWithXyDC(pXy, hMemDC, left, top, right, bottom);
        }
       
        /// <summary>
        /// Runs only when Dispose was never called, because Dispose suppresses finalization; it
        /// then destroys the view if AutoReleaseView is still true.
        /// </summary>
        ~GeoSigmaXY()
        {
            Dispose();
        }

        /// <summary>
        /// The disposing flag is not consulted; the view is destroyed only when AutoReleaseView is
        /// true and the handle is non-zero, and the handle is zeroed afterwards so a second Dispose
        /// does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if(AutoReleaseView)
            {
                if (pView != IntPtr.Zero)
                {
                    // Releases the native view; every later call on this instance passes a zero
                    // handle.
                    GeoSigmaLib.DestroyView(pView);
                    // Zeroing here makes Dispose safe to call repeatedly, and makes DrawImg and
                    // the other zero-checking methods return early.
                    pView = IntPtr.Zero;
                }
            }
            // Removes the instance from the finalization queue, so the finalizer does not run
            // again after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        
        public void Dispose()
        {
            // Public entry point; delegates to Dispose(true), which also suppresses finalization.
            Dispose(true);            
        }
        public static void SigmaLog(string msg)
        {
            // Static, so it can log without a view.
            GeoSigmaLib.SigmaLog(msg);
        }
        #region 视图和文档
        /// <summary>
        /// Opens a file into the view; any exception from marshalling or the native call is turned
        /// into false, and the third argument is always false here.
        /// </summary>
        public bool OpenDocument(string fileName)
        {
            try
            {
                // The last argument is fixed to false, unlike OpenXy, which lets the caller choose
                // merge behaviour.
                return GeoSigmaLib.OpenDocument(pView, fileName, false);
            }
            catch (Exception)
            {
                return false;
            }
        }
        public bool OpenXy(IntPtr pXy, bool bMergeFile = false)
        {
            // bMergeFile is passed through, so the caller decides whether pXy replaces the
            // document or is merged into it.
            return GeoSigmaLib.OpenXy(pView, pXy, bMergeFile);
        }
        public void EnableMeshPackage(bool enable, bool force = false)
        {
            // force defaults to false and is passed through unchanged.
            GeoSigmaLib.EnableMeshPackage(pView, enable, force);
        }
        public string GetFaultLayer()
        {
            // The native call fills str with a pointer to its own string.
            IntPtr str = IntPtr.Zero;
            GeoSigmaLib.GetFaultLayer(pView, ref str);
            // Copies the native text into a managed string before the pointer is handed back; a
            // zero pointer yields null.
            string v = Marshal.PtrToStringAuto(str);
            // Called only after the copy above, because the managed string must not depend on
            // memory that is handed back here.
            GeoSigmaLib.PointerDelete(str);
            return v;
        }
        public void SetFaultLayer(string faultLayer)
        {
            GeoSigmaLib.SetFaultLayer(pView, faultLayer);
        }

        public string GetBorderLayer()
        {
            IntPtr str = IntPtr.Zero;
            // Same fill, copy and PointerDelete sequence as GetFaultLayer.
            GeoSigmaLib.GetBorderLayer(pView, ref str);
            string v = Marshal.PtrToStringAuto(str);
            GeoSigmaLib.PointerDelete(str);
            return v;
        }
        public void SetBorderLayer(string layer)
        {
            GeoSigmaLib.SetBorderLayer(pView, layer);
        }

        public string GetFaultLayer3D()
        {
            IntPtr str = IntPtr.Zero;
            // Same sequence as GetFaultLayer, for the 3D fault layer name.
            GeoSigmaLib.GetFaultLayer3D(pView, ref str);
            string v = Marshal.PtrToStringAuto(str);
            GeoSigmaLib.PointerDelete(str);
            return v;
        }
        public void SetFaultLayer3D(string faultLayer)
        {
            GeoSigmaLib.SetFaultLayer3D(pView, faultLayer);
        }

        public string GetBorderLayer3D()
        {
            IntPtr str = IntPtr.Zero;
            // Same sequence, for the 3D border layer name.
            GeoSigmaLib.GetBorderLayer3D(pView, ref str);
            string v = Marshal.PtrToStringAuto(str);
            GeoSigmaLib.PointerDelete(str);
            return v;
        }
        public void SetBorderLayer3D(string layer)
        {
            GeoSigmaLib.SetBorderLayer3D(pView, layer);
        }

        public string GetWellLayer3D()
        {
            IntPtr str = IntPtr.Zero;
            // Same sequence, for the 3D well layer name.
            GeoSigmaLib.GetWellLayer3D(pView, ref str);
            string v = Marshal.PtrToStringAuto(str);
            GeoSigmaLib.PointerDelete(str);
            return v;
        }
        public void SetWellLayer3D(string layer)
        {
            GeoSigmaLib.SetWellLayer3D(pView, layer);
        }

        public string GetMainMeshLayer3D()
        {
            IntPtr str = IntPtr.Zero;
            // Same sequence, for the 3D main mesh layer name.
            GeoSigmaLib.GetMainMeshLayer3D(pView, ref str);
            string v = Marshal.PtrToStringAuto(str);
            GeoSigmaLib.PointerDelete(str);
            return v;
        }

        public void SetMainMeshLayer3D(string layer)
        {
            GeoSigmaLib.SetMainMeshLayer3D(pView, layer);
        }

        public Int64 GetMainMeshId3D()
        {
            // The id pairs with GetMainMeshByMeshId3D and GetMainMeshIdByMesh3D, which convert
            // between ids and mesh pointers.
            return GeoSigmaLib.GetMainMeshId3D(pView);
        }

        public void SetMainMeshId3D(Int64 id)
        {
            GeoSigmaLib.SetMainMeshId3D(pView, id);
        }

        public Int64 GetMainMeshIdByMesh3D(IntPtr pMesh)
        {
            return GeoSigmaLib.GetMainMeshIdByMesh3D(pView, pMesh);
        }

        public IntPtr GetMainMeshByMeshId3D(Int64 id)
        {
            return GeoSigmaLib.GetMainMeshByMeshId3D(pView, id);
        }

        public string GetLayerByMainMesh3D(IntPtr pMesh)
        {
            IntPtr pLayer = IntPtr.Zero;
            // Same fill, copy and PointerDelete sequence as GetFaultLayer, keyed by a mesh
            // pointer.
            GeoSigmaLib.GetLayerByMainMesh3D(pView, pMesh, ref pLayer);
            string name = Marshal.PtrToStringAuto(pLayer);
            GeoSigmaLib.PointerDelete(pLayer);
            return name;
        }

        public IntPtr GetMainMeshByLayer3D(string layer)
        {
            // Inverse of GetLayerByMainMesh3D: looks up the mesh pointer by layer name.
            return GeoSigmaLib.GetMainMeshByLayer3D(pView, layer);
        }

        public void DestroyAndInsertElement(Int64[] destroyArray, Int64[] insertArray)
        {
            // Both counts come from the arrays, so a null array throws NullReferenceException
            // before the native call; empty arrays pass a count of 0.
            GeoSigmaLib.DestroyAndInsertElement(pView, destroyArray, destroyArray.Length, insertArray, insertArray.Length);
        }
        /// <summary>
        /// 处理完成后，所有被标记的曲线的名字字符串中将带上以下字条：[符号]圈定岩矿权区块[/符号]
        /// </summary>        
        public void MarkCurveIntersectionsWithSquares(string layerName, bool includeSubLayer)
        {
            // Only null is rejected; an empty layer name is passed on to the native call.
            if (layerName == null)
                throw new ArgumentNullException(nameof(layerName));
            GeoSigmaLib.MarkCurveIntersectionsWithSquares(pView, layerName, includeSubLayer);
        }
        public void SetEraserSettings(string settings)
        {
            // Rejects null before the native call; the settings text is passed as-is.
            if (settings == null)
                throw new ArgumentNullException(nameof(settings));
            GeoSigmaLib.SetEraserSettings(pView, settings);
        }

        public void RegisterListener(Listener listener)
        {            
            // The field is set before registration so the listener is referenced by this instance
            // by the time native code can call into it.
            this.listener = listener;
            GeoSigmaLib.RegisterListener(pView, listener); //回调函数在这个类里面注册 
        }
        
        public string GetSigmaViewItemProperty(string itemName, string property)
        {
            // A zero pointer from the native side is turned into an exception instead of a null or
            // empty string.
            IntPtr pStr = GeoSigmaLib.GetSigmaViewItemProperty(pView, itemName, property);
            if (pStr == IntPtr.Zero)
                throw new Exception("获取属性失败");
            else
                return MarshalHelper.GetString(pStr);
        }

        /// <summary>
        /// 创建矿权区块 
        /// </summary>
        /// <param name="pTargetXy">传入矿权区块元素所在的 Xy</param>        
        public int CreateFavorableArea(IntPtr pTargetXy, string layerName, double zMin, double zMax)
        {
            // Validation runs in order: target Xy, layer name, then the z range; zMin equal to
            // zMax is allowed, and only zMin greater than zMax throws.
            if (pTargetXy == IntPtr.Zero)
                throw new ArgumentNullException(nameof(pTargetXy));
            if (layerName == null)
                throw new ArgumentNullException(nameof(layerName));
            if (zMin > zMax)
                throw new ArgumentOutOfRangeException(nameof(zMin));
            return GeoSigmaLib.CreateFavorableArea(pView, pTargetXy, layerName, zMin, zMax);
        }

        /// <summary>
        /// 创建完整矿权区块
        /// </summary>        
        public bool CreateProportionFull(string layerName,
            double xMin, double yMin, double xMax, double yMax, int scaleValue, int count, int offset)
        {
            // The checks reject a null or blank layer name, an inverted x or y range, a scale of 0
            // or less and a count below 1; offset is passed without checks, and equal min and max
            // values are allowed, so xMin = xMax = 10 passes while xMin = 12, xMax = 10 throws.
            ArgumentException.ThrowIfNullOrWhiteSpace(layerName);
            ArgumentOutOfRangeException.ThrowIfGreaterThan(xMin, xMax);
            ArgumentOutOfRangeException.ThrowIfGreaterThan(yMin, yMax);
            ArgumentOutOfRangeException.ThrowIfNegativeOrZero(scaleValue);
            ArgumentOutOfRangeException.ThrowIfLessThan(count, 1);
            // Only reached when all checks above pass.
            return GeoSigmaLib.CreateProportionFull(pView, 
                layerName, xMin, yMin, xMax, yMax, scaleValue, count, offset);
        }

        /// <summary>
        /// 设置ItemContour属性.
        /// 目前,只有 EditCurveName 是可以设置的
        /// </summary>
        public void SetSigmaViewItemProperty(string itemName, string property, string value)
        {
            // Passes the three strings straight through.
            GeoSigmaLib.SetSigmaViewItemProperty(pView, itemName, property, value);
        }

        public void SetContour_SetNewName(string newName)
        {
            GeoSigmaLib.SetContour_SetNewName(pView, newName);
        }

        public bool SetContour_OperateSuccess()
        {
            // Any non-zero native result counts as success.
            return GeoSigmaLib.SetContour_OperateSuccess(pView) != 0;
        }        

        public bool NewDocument(string fileName)
        {
            // Creates a new document in the view under fileName.
            return GeoSigmaLib.NewDocument(pView, fileName);
        }
        public bool SaveDocument(string fileName)
        {
            // Saves the view's document to fileName and returns the native result.
            return GeoSigmaLib.SaveDocument(pView, fileName);
        }

        public bool SavePdfDocument(string fileName, 
            double leftMargin, double rightMargin, 
            double topMargin, double bottomMargin,
            int paperSizeType, int pdfAHType, int pdfPapertDirectionType)
        {
            // Margins and the three integer codes (paper size, PDF variant, page direction) go
            // through unchanged; the wrapper does no unit conversion.
            return GeoSigmaLib.SavePdfDocument(
                pView,
                fileName,
                leftMargin,
                rightMargin,
                topMargin,
                bottomMargin,
                paperSizeType, pdfAHType, pdfPapertDirectionType);
        }
        public string GetDocumentFilePath()
        {
            IntPtr str = IntPtr.Zero;
            // Same fill, copy and PointerDelete sequence as GetFaultLayer, for the document's file
            // path.
            GeoSigmaLib.GetDocumentFilePath(pView, ref str);
            string v = Marshal.PtrToStringAuto(str);
            GeoSigmaLib.PointerDelete(str);
            return v;
        }

        /// <summary>
        /// 保存操作位置,在处理一些操作的时候为了记住操作位置.
        /// </summary>
        public void SaveActionPosition()
        {
            GeoSigmaLib.SaveActionPosition(pView);
        }
        public void EnableSnape(bool enable)
        {
            // Public name EnableSnape maps to the native EnableSnap.
            GeoSigmaLib.EnableSnap(pView, enable);
        }
        public bool IsSnapEnabled()
        {
            return GeoSigmaLib.IsSnapEnabled(pView);
        }

        public bool ReloadFile()
        {
            // Reloads the view's file and returns the native result.
            return GeoSigmaLib.ReloadFile(pView);
        }
        #endregion

        #region 数据和元素
        public DrawElementType XyGetElementType(Int64 pos)
        {
            // Casts the native integer straight to DrawElementType; a value with no enum member
            // comes back as an unnamed enum value rather than an error.
            return (DrawElementType)GeoSigmaLib.XyGetElementType(pView, pos);
        }
        #endregion
        
        #region 图形输出
        public bool ExportImageFile(string outputFile, int width, int height, int bpp = 24)
        {
            // Renders the document to outputFile at the given pixel size; bpp defaults to 24.
            return GeoSigmaLib.ExportImageFile(pView, outputFile, width, height, bpp);
        }
        /// <summary>
        /// 判断文档是否被修改 true-文档已修改/false-未修改
        /// </summary>
        public bool Sigma_IsDocumentModified()
        {
            // Only a native result of exactly 1 means modified; 0 and any other value, including
            // other non-zero codes, return false.
            int ret = GeoSigmaLib.Sigma_IsDocumentModified(pView);
            if (ret == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 设置文档是否被修改
        /// </summary>
        public void Sigma_SetDocumentModified(bool isModified)
        {
            // Lets the caller clear or set the modified flag, for example after saving through
            // another path.
            GeoSigmaLib.Sigma_SetDocumentModified(pView, isModified);
        }

        public bool InitializeImg(IntPtr hMemDC, int x, int y, int width, int height)
        {
            // The native result is not used, so this method returns true in every case.
            GeoSigmaLib.InitializeImg(pView, hMemDC, x, y, width, height);
            return true;
        }
        public void SetScreenDC(IntPtr hScreenDC)
        {
            // Sets the screen DC the view uses; InitializeImg and SetImgDC set the memory DC.
            GeoSigmaLib.SetScreenDC(pView, hScreenDC);
        }
        public void SetImgDC(IntPtr hMemDC)
        {
            GeoSigmaLib.SetImgDC(pView, hMemDC);
        }
        
        public void DrawImageBmp(IntPtr hBitmap)
        {
        }

        public void Draw2Image(string outputFile,
            double left = 0, double top = 0, double right = 0, double bottom = 0)
        {
            // A rectangle of all zeros, the default, is passed as zeros; the native side returns
            // an HBITMAP handle, or zero when nothing was drawn.
            IntPtr hBmp = GeoSigmaLib.DrawImageBmp(pView, left, top, right, bottom);
            // Nothing is written when no bitmap was produced, so outputFile is left untouched.
            if (hBmp == IntPtr.Zero)
                return;

            using System.Drawing.Image img = System.Drawing.Image.FromHbitmap(hBmp);
            // Image.FromHbitmap builds its own copy of the bitmap, so the GDI handle can be
            // deleted before the image is saved.
            DrawerData.DeleteHBITMAP(hBmp);
            // Always PNG, whatever extension outputFile has.
            img.Save(outputFile, System.Drawing.Imaging.ImageFormat.Png);
        }

        public IntPtr GetFirstMeshImage()
        {
            // Returns the native pointer unchanged; the wrapper neither copies nor frees it.
            return GeoSigmaLib.GetFirstMeshImage(pView);
        }

        public IntPtr GetKevMeshImage(IntPtr pMesh)
        {
            return GeoSigmaLib.GetKevMeshImage(pView, pMesh);
        }

        public bool SaveMergeMesh(IntPtr pMesh, string filename)
        {
            // Writes the given mesh to filename through the view.
            return GeoSigmaLib.SaveMergeMesh(pView, pMesh, filename);
        }

        public IntPtr Draw2ImageMemory(double leftx, double topy, double rightx, double righty)
        {
            // Returns the raw HBITMAP; Draw2Image shows the release path,
            // DrawerData.DeleteHBITMAP, which DeleteImage below also calls.
            return GeoSigmaLib.DrawImageBmp(pView, leftx, topy, rightx, righty);
        }

        public void DeleteImage(IntPtr pBitmap)
        {
            // Release path for bitmaps from Draw2ImageMemory; static, so pView is not involved.
            DrawerData.DeleteHBITMAP(pBitmap);
        }
        public void CombinImg(int x, int y, int width, int height, int screenX, int screenY)
        {
            // Copies a region of the image with its screen offset; all values are pixels.
            GeoSigmaLib.CombinImg(pView, x, y, width, height, screenX, screenY);
        }
        public void SetAntiAlias(bool enable)
        {
            GeoSigmaLib.SetAntiAlias(pView, enable);
        }
        public bool GetAntiAlias()
        {
            // Reads back the flag set by SetAntiAlias.
            return GeoSigmaLib.GetAntiAlias(pView);
        }
        public void SetPrinting(bool isPrinting)
        {
            // Tells the view whether it is printing; GetIsPriting reads it back.
            GeoSigmaLib.SetPrinting(pView, isPrinting);
        }
        public bool GetIsPriting()
        {
            return GeoSigmaLib.GetIsPriting(pView);
        }

        public bool DrawImg(bool symbolViewFlag)
        {
            // Returns false rather than calling native code when the view has been disposed or was
            // never created.
            if (pView == IntPtr.Zero)
                return false;
            return GeoSigmaLib.DrawImg(pView, symbolViewFlag);
        }

        public void AdjustDirectionAutomatically(int orientation)
        {
            // Passes the orientation code through unchanged.
            GeoSigmaLib.AdjustDirectionAutomatically(pView, orientation);
        }

        public bool DrawOther(IntPtr hDC)
        {
            // Draws onto the DC the caller supplies, not the view's own memory DC.
            return GeoSigmaLib.DrawOther(pView, hDC);
        }

        public void Sigma_UndoView()
        {
            // Undoes a view change such as a zoom or pan, not a document edit; GeoSigma_Undo
            // handles those.
            GeoSigmaLib.Sigma_UndoView(pView);
        }

        #endregion
        #region 元素操作方面        

        public Int64[] SearchElementByType(int elementType)
        {
            // Builds a new DrawerData over the view's Xy on each call; the search runs on the Xy
            // rather than through the view.
            DrawerData drawerData = new DrawerData(GetDrawerXy());
            return drawerData.SearchElementByType(elementType);
        }
        public Int64[] SearchElementByLayer(string layerName)
        {
            // Same DrawerData route as SearchElementByType, filtered by layer name.
            DrawerData drawerData = new DrawerData(GetDrawerXy());
            return drawerData.SearchElementByLayer(layerName);
        }
        public List<Int64> SearchElement(string searchText, bool ignoreCase, bool matchWholeWord)
        {
            // The native result is one comma-separated string of element positions.
            string positions = MarshalHelper.GetString(GeoSigmaLib.SearchElement(pView, searchText, ignoreCase, matchWholeWord));
            // A null, empty or whitespace-only result becomes an empty list, never null.
            if (string.IsNullOrWhiteSpace(positions))
            {
                return new List<Int64>();
            }
            else
            {
                // Each piece is parsed with Int64.Parse, so "12,40" gives [12, 40], while an empty
                // or non-numeric piece such as the last one in "12,40," throws FormatException.
                return positions.Split(',').Select(text => Int64.Parse(text)).ToList();
            }
        }
        /// <summary>
        /// 获取多个元素的范围
        /// </summary>
        public bool GetElementsRange(Int64[] lstPos, ref double left, ref double bottom, ref double right, ref double top)
        {
            DrawerData drawer = new DrawerData(GetDrawerXy());
            // left, bottom, right and top are filled by DrawerData for the positions in lstPos;
            // the returned bool comes from DrawerData.
            return drawer.GetElementsRange(lstPos, ref left, ref bottom, ref right, ref top);
        }

        #endregion

        #region 当前视图范围方面
        public void GetRealViewRect(ref double left, ref double top, ref double right, ref double bottom)
        {
            // Reads the visible area in real (world) coordinates into the four refs.
            GeoSigmaLib.GetRealViewRect(pView, ref left, ref top, ref right, ref bottom);
        }
        public void SetRealViewRect(double left, double top, double right, double bottom)
        {
            // Sets the visible area in real coordinates; GetRealViewRect reads it back.
            GeoSigmaLib.SetRealViewRect(pView, left, top, right, bottom);
        }

        public SizeD GetScaleSize()
        {
            // Zero defaults are returned if the native call writes nothing.
            double scaleX = 0.0;
            double scaleY = 0.0;
            GeoSigmaLib.GetScaleSize(pView, ref scaleX, ref scaleY);
            // Scale factors come back as a SizeD with Width = x scale and Height = y scale.
            return new SizeD(scaleX, scaleY);
        }

        public void GetViewStatus(ref double left, ref double top, ref double scaleX, ref double scaleY)
        {
            // Reads the top-left corner and the x and y scales in one call; SetViewStatus writes
            // the same four values.
            GeoSigmaLib.GetViewStatus(pView, ref left, ref top, ref scaleX, ref scaleY);
        }
        public void SetViewStatus(double left, double top, double scaleX, double scaleY)
        {
            GeoSigmaLib.SetViewStatus(pView, left, top, scaleX, scaleY);
        }
        public void SetViewPrecision(int precision)
        {
            // Passes the precision value through; the wrapper does not interpret it.
            GeoSigmaLib.SetViewPrecision(pView, precision);
        }

        public void SetScaleSize(SizeD scaleSize)
        {
            // Unpacks SizeD the same way GetScaleSize packs it: Width is x, Height is y.
            double scaleX = scaleSize.Width;
            double scaleY = scaleSize.Height;
            GeoSigmaLib.SetScaleSize(pView, scaleX, scaleY);
        }

        public int GeoSigma_GetZoomStackCount()
        {
            // Reports how many entries the native zoom stack holds.
            return GeoSigmaLib.GeoSigma_GetZoomStackCount(pView);
        }
        #endregion

        #region 线文本判断距离方面

        /// <summary>
        /// 鼠标按下时，绘制辅助线
        /// </summary>
        public void Sigma_DrawAssistant(int mouseX, int mouseY, IntPtr hdc)
        {
            // Draws into the caller's DC at the mouse position given in pixels.
            GeoSigmaLib.Sigma_DrawAssistant(pView, mouseX, mouseY, hdc);
        }

        #endregion

        #region 视图设置

        public bool Initialize(IntPtr hMemDC, int x, int y, int width, int height)
        {
            // The native result is ignored; this method always returns true.
            GeoSigmaLib.Initialize(pView, hMemDC, x, y, width, height);
            return true;
        }
        
        public bool SetImgDCAndSize(IntPtr hMemDC, int x, int y, int right, int bottom)
        {
            // Note the last two arguments are right and bottom edges, not width and height as in
            // Initialize; the result is always true.
            GeoSigmaLib.SetImgDCAndSize(pView, hMemDC, x, y, right, bottom);
            return true;
        }
        
        public bool SetViewRect(int left, int top, int right, int bottom)
        {
            // Always returns true, whatever the native side did.
            GeoSigmaLib.SetViewRect(pView, left, top, right, bottom);
            return true;
        }
        public void SetViewBackcolor(int r, int g, int b)
        {
            // Components are passed as separate ints; the wrapper does not range-check them.
            GeoSigmaLib.SetViewBackcolor(pView, r, g, b);
        }
        public void GetViewBackcolor(ref int r, ref int g, ref int b)
        {
            // Fills r, g and b from the view's background colour.
            GeoSigmaLib.GetViewBackcolor(pView, ref r, ref g, ref b);
        }
        public void SetSymbolView(bool isSymbolView)
        {
            // Switches the view in or out of symbol-view mode.
            GeoSigmaLib.SetSymbolView(pView, isSymbolView);
        }

        public void Cutx()
        {
            // Cut, copy and paste act on the view's current selection; Paste's type code is passed
            // through unchanged.
            GeoSigmaLib.Cutx(pView);
        }

        public void Copy()
        {
            GeoSigmaLib.Copy(pView);
        }
        
        public bool Paste(int type)
        {
            return GeoSigmaLib.Paste(pView, type);
        }

        public bool DrawMem()
        {
            // Redraws into the memory DC; DrawDC draws to the device DC.
            return GeoSigmaLib.DrawMem(pView);
        }

        public bool DrawDC()
        {
            return GeoSigmaLib.DrawDC(pView);
        }

        public void SetDC(IntPtr hMemDC, int left, int top, int right, int bottom)
        {
            // Rebinds the view to a new memory DC and pixel rectangle after construction.
            GeoSigmaLib.SetDC(pView, hMemDC, left, top, right, bottom);

        }

        public IntPtr GetDC()
        {
            // Returns the DC the view currently holds, not a new one.
            return GeoSigmaLib.GetDC(pView);
        }

        public void EnableRedraw(bool enable)
        {
            // Turns redrawing on or off in the native view, for example around a batch of edits.
            GeoSigmaLib.EnableRedraw(pView, enable);
        }
        
        public void SetHWND(IntPtr hwnd)
        {
            // Gives the view the window handle it belongs to.
            GeoSigmaLib.SetHWND(pView, hwnd);
        }

        public void GetMapRange(ref double left, ref double top, ref double right, ref double bottom)
        {
            // Fills the refs with the full extent of the map, as opposed to GetRealViewRect, which
            // gives the visible part.
            GeoSigmaLib.GetMapRange(pView, ref left, ref top, ref right, ref bottom);
        }

        public void GetScreenReal(int leftS, int topS, int rightS, int bottomS,
                              ref double left, ref double top, ref double right, ref double bottom)
        {
            // Converts a pixel rectangle (ints) to real coordinates (doubles); GetRealScreen below
            // does the reverse.
            GeoSigmaLib.GetScreenReal(pView, leftS, topS, rightS, bottomS, ref left, ref top, ref right, ref bottom);
        }
        public void GetRealScreen(double leftS, double topS, double rightS, double bottomS,
                                                 ref int left, ref int top, ref int right, ref int bottom)
        {
            // Real-to-pixel conversion; note the input parameters are named leftS etc. but hold
            // real coordinates.
            GeoSigmaLib.GetRealScreen(pView, leftS, topS, rightS, bottomS, ref left, ref top, ref right, ref bottom);
        }

        public double GetRealHeight(int height)
        {
            // Converts a pixel height to real units at the current scale; GetScreenHeight goes the
            // other way.
            return GeoSigmaLib.GetRealHeight(pView, height);
        }
        public double GetRealWidth(int width)
        {
            // Converts a pixel width to real units.
            return GeoSigmaLib.GetRealWidth(pView, width);
        }

        public int GetScreenHeight(double height)
        {
            // Converts a real height to whole pixels.
            return GeoSigmaLib.GetScreenHeight(pView, height);
        }
        public int GetScreenWidth(double width)
        {
            // Converts a real width to whole pixels.
            return GeoSigmaLib.GetScreenWidth(pView, width);
        }
        public int Sigma_WorldToScreen(double wx, double wy, out int cx, out int cy)
        {
            // The int result is the native status code; cx and cy are the pixel position.
            return GeoSigmaLib.Sigma_WorldToScreen(pView, wx, wy, out cx, out cy);
        }
        public int Sigma_ScreenToWorld(int sx, int sy, out double wx, out double wy)
        {
            // Screen-to-world counterpart of Sigma_WorldToScreen; wx and wy receive the world
            // coordinates.
            return GeoSigmaLib.Sigma_ScreenToWorld(pView, sx, sy, out wx, out wy);
        }

        public int GetDrawingWithAndHeightInScreen(out int width, out int height)
        {
            // Fills width and height with the drawing's size in pixels and returns the native
            // status.
            return GeoSigmaLib.GetDrawingWithAndHeightInScreen(pView, out width, out height);
        }
        /// <summary>
        /// 获取滚动条当前状态
        /// </summary>
        /// <param name="hMax">最大移动距离</param>
        /// <param name="vMax">最大移动距离</param>
        /// <param name="hPage">每次移动距离</param>
        /// <param name="vPage">每次移动距离</param>
        /// <param name="hPos">当前位置</param>
        /// <param name="vPos">当前位置</param>
        public void SetScrollBar(ref int hMax, ref int vMax, ref int hPage, ref int vPage, ref int hPos, ref int vPos)
        {
            // With no view the refs are left exactly as the caller passed them in.
            if (pView == IntPtr.Zero)
                return;
            // Although named Set, this fills the six refs from the view so the caller can
            // configure its scroll bars.
            GeoSigmaLib.SetScrollBar(pView, ref hMax, ref vMax, ref hPage, ref vPage, ref hPos, ref vPos);
        }

        public void HScroll(int nSBCode, int nPos, int nScrollMax)
        {
            // nSBCode, nPos and nScrollMax are the values the window's horizontal scroll message
            // delivered.
            GeoSigmaLib.HScroll(pView, nSBCode, nPos, nScrollMax);
        }

        public void Scroll(int orientation, double offset)
        {
            // Scrolls by offset along orientation; both are passed through.
            GeoSigmaLib.Scroll(pView, orientation, offset);
        }
        #endregion

        #region 不同视窗控制状态

        public void ViewEnlarge()
        {
            // Zooms in by one step; ViewEnlargeByMousePoint zooms around a pixel position instead.
            GeoSigmaLib.ViewEnlarge(pView);
        }
        public void ViewEnlargeByMousePoint(int mouseX, int mouseY)
        {
            GeoSigmaLib.ViewEnlargeByMousePoint(pView, mouseX, mouseY);
        }
        public void ViewReduceByMousePoint(int mouseX, int mouseY)
        {
            // Zooms out around the given pixel position.
            GeoSigmaLib.ViewReduceByMousePoint(pView, mouseX, mouseY);
        }

        public void ViewReduce()
        {
            // Zooms out by one step around the view itself.
            GeoSigmaLib.ViewReduce(pView);
        }
        public void ViewReduceForScreenPoint()
        {
            GeoSigmaLib.ViewReduceForScreenPoint(pView);
        }
        public void ViewReduceWithFactor(double factor)
        {
            // Zooms out by the given factor; the wrapper does not validate the factor.
            GeoSigmaLib.ViewReduceWithFactor(pView, factor);
        }

        public void OffsetViewportOrigion(int offsetX, int offsetY)
        {
            // Shifts the viewport origin by a pixel offset.
            GeoSigmaLib.OffsetViewportOrigion(pView, offsetX, offsetY);
        }
        
        public void ViewAll()
        {
            // Public name ViewAll maps to the native ViewExtend, which shows the whole drawing.
            GeoSigmaLib.ViewExtend(pView);
        }

        public void Extend(double locationX, double locationY, double width, double height, int mode)
        {
            // mode is passed through; the wrapper does not interpret it.
            GeoSigmaLib.Extend(pView, locationX, locationY, width, height, mode);
        }

        public void SetViewOperationKind(ViewOperationKind kind)
        {
            // Sets what the next mouse actions do in the view, according to the ViewOperationKind
            // value.
            GeoSigmaLib.SetViewOperationKind(pView, kind);
        }

        public void ViewPanTo(int mouseX, int mouseY)
        {
            // Pans so the view moves to the given pixel position.
            GeoSigmaLib.ViewPanTo(pView, mouseX, mouseY);
        }

        public void SetViewWindow()
        {
            GeoSigmaLib.SetViewWindow(pView);
        }
        public void FillScreenByStrech()
        {
            // FillScreenByStrech, FillScreenToCenter and ToCenterAndFixScale are three native
            // fitting modes exposed as-is.
            GeoSigmaLib.FillScreenByStrech(pView);
        }

        public void FillScreenToCenter()
        {
            GeoSigmaLib.FillScreenToCenter(pView);
        }

        public void ToCenterAndFixScale()
        {
            GeoSigmaLib.ToCenterAndFixScale(pView);
        }
        #endregion

        #region 一系列添加、删除、修改操作
        public int GetElementCount()
        {
            // Element count reported by the view's document.
            return GeoSigmaLib.GetElementCount(pView);
        }

        public void SetItem(int itemType)
        {
            // Sets the current tool item by its integer type code.
            GeoSigmaLib.SetItem(pView, itemType);
        }

        /// <summary>
        /// 当前文档最大元素的位置
        /// </summary>
        public Int64 GetMaxPositon()
        {
            // Largest element position in the document, which can be compared with positions
            // returned by AddPoint and similar calls.
            return GeoSigmaLib.GetMaxPositon(pView);
        }

        public Int64 AddPoint(Point2D pt, string layerName)
        {
            // Returns the new element's position in the document.
            return GeoSigmaLib.AddPoint(pView, pt, layerName);
        }
        /// <summary>
        /// 添加多个点
        /// </summary>
        public int AddPoints(Point2D[] points, string layerName)
        {
            // The count comes from the array length, so a null array throws before the call.
            return GeoSigmaLib.AddPoints(pView, points, points.Length, layerName);
        }

        public int AddCurve(double[] arrayXY, string curveName, string layerName)
        {
            // arrayXY holds interleaved x,y values, so the node count is half its length: 6 values
            // give 3 nodes, and with an odd length the last value is dropped by the integer
            // division.
            return GeoSigmaLib.AddCurve(pView, arrayXY, arrayXY.Length / 2, curveName, layerName);
        }

        /// <summary>
        /// 获取所有层名
        /// </summary>
        public string GetLayers(bool withStatus = false)
        {
            IntPtr pStr = IntPtr.Zero;
            int len = 0;
            // The native side fills pStr and the byte length len; withStatus is passed through to
            // ask for status information as well.
            GeoSigmaLib.GetLayers(pView, ref pStr, ref len, withStatus);
            // A zero length returns null, not an empty string.
            if (len == 0) return null;
            // Decoded as UTF-8 using the reported byte length, then the native buffer is freed
            // with PointerFree.
            string strLayerNames = MarshalHelper.GetUtf8String(pStr, len);
            GeoSigmaLib.PointerFree(pStr);
            return strLayerNames;
        }

        /// <summary>
        /// 获取当前活动层 
        /// </summary>
        public string GetCurrentLayer()
        {
            // MarshalHelper converts the returned native string; the wrapper does not free it.
            return MarshalHelper.GetString(GeoSigmaLib.GetCurrentLayer(pView));
        }
        public void SetCurrentLayer(string layerName)
        {
            GeoSigmaLib.SetCurrentLayer(pView, layerName);
        }

        public void SetLayerState(string layerName, LayerStatus status)
        {
            // The enum is passed as its integer value; GetLayerState casts the native integer
            // back.
            GeoSigmaLib.SetLayerState(pView, layerName, (int)status);
        }

        public LayerStatus GetLayerState(String layerName)
        {
            // A native value with no LayerStatus member comes back as an unnamed enum value.
            return (LayerStatus)GeoSigmaLib.GetLayerState(pView, layerName);
        }

        /// <summary>
        /// 设置多层可见属性
        /// </summary>
        public void SetLayersState(string[] layerName, LayerStatus status)
        {
            // Applies one status to every named layer in a single native call; the count comes
            // from the array.
            GeoSigmaLib.SetLayersState(pView, layerName, layerName.Length, (int)status);
        }

        public void FindAddLayer(string layerName, bool doActive)
        {
            // doActive decides whether the found or added layer also becomes the current layer.
            GeoSigmaLib.FindAddLayer(pView, layerName, doActive);
        }

        /// <summary>
        /// 删除层(文档中左下角的层), 并删除层中的所有元素.
        /// 里面层可以为空的.
        /// </summary>
        public void DeleteLayer(string[] layers, bool withSublayer = false)
        {
            // Layer names and count go across in one call; withSublayer defaults to false.
            GeoSigmaLib.DeleteLayer(pView, layers, layers.Length, withSublayer);
        }
        /// <summary>
        /// 清除文档中所有元素，包括回退的操作
        /// </summary>
        public bool ClearAll(bool needUndo)
        {
            // needUndo is passed through to the native call.
            return GeoSigmaLib.ClearAll(pView, needUndo);
        }
        #endregion

        #region 图层方面

        public bool DeleteLayerEmpty()
        {
            // Removes empty layers and returns the native result.
            return GeoSigmaLib.DeleteLayerEmpty(pView);
        }
        public int Layer_SeparateTextAndCurve(string layerNameSeprated, string textSubLayerName, string curveSubLayerName)
        {
            // Returns the native count or status code unchanged.
            return GeoSigmaLib.Layer_SeparateTextAndCurve(pView, layerNameSeprated, textSubLayerName, curveSubLayerName);
        }
        public int Layer_DeleteInCurve(string layerName)
        {
            return GeoSigmaLib.Layer_DeleteInCurve(pView, layerName);
        }
        public int Layer_DeleteOutCurve(string layerName)
        {
            return GeoSigmaLib.Layer_DeleteOutCurve(pView, layerName);
        }
        public int Delete_Condition(DeletionCondition condition)
        {
            // The DeletionCondition value is passed as-is.
            return GeoSigmaLib.Delete_Condition(pView, condition);
        }
        public int Layer_BreakCurve(string layerName)
        {
            return GeoSigmaLib.Layer_BreakCurve(pView, layerName);
        }
        public int Layer_ExtendCurve(string layerName)
        {
            return GeoSigmaLib.Layer_ExtendCurve(pView, layerName);
        }
        public int Layer_ChangeLayer(string layerNameOld, string layerNameNew)
        {
            // Moves elements from layerNameOld to layerNameNew, returning the native result.
            return GeoSigmaLib.Layer_ChangeLayer(pView, layerNameOld, layerNameNew);
        }

        public int LayerGetCurves(string layerName, ref string curveData)
        {
            IntPtr pStr = IntPtr.Zero;
            int len = 0;
            // Returns the curve count and fills pStr and len with the curve text.
            int count = GeoSigmaLib.Layer_GetCurves(pView, layerName, ref pStr, ref len);
            // A zero count, zero pointer or zero length returns 0 and leaves curveData as the
            // caller passed it.
            if (count == 0 || pStr == IntPtr.Zero || len == 0)
                return 0;

            // Curve text is GBK-encoded, unlike GetLayers, which uses UTF-8.
            curveData = MarshalHelper.GetGbkString(pStr, len);
            GeoSigmaLib.PointerFree(pStr);
            return count;
        }

        public bool GetLayerStyleData(string layerName, ref string curveStyle, ref string pointStyle)
        {
            // Pointers come back as Int64 and are cast to IntPtr for decoding.
            Int64 pCurve = 0, pPoint = 0;
            int curveLen = 0, pointLen = 0;
            // A false native result returns false at once with both refs unchanged.
            if (!GeoSigmaLib.GetLayerStyleData(pView, layerName, ref pCurve, ref curveLen, ref pPoint, ref pointLen))
                return false;

            // A zero length yields an empty string instead of decoding.
            if (curveLen == 0)
                curveStyle = "";
            else
                curveStyle = MarshalHelper.GetGbkString((IntPtr)pCurve, curveLen);
            // Point style is handled the same way as curve style.
            if (pointLen == 0)
                pointStyle = "";
            else
                pointStyle = MarshalHelper.GetGbkString((IntPtr)pPoint, pointLen); 

            return true;
        }

        public bool RemoveCurveStyle(string layerName, int index)
        {
            return GeoSigmaLib.RemoveCurveStyle(pView, layerName, index);
        }
        public bool RemovePointStyle(string layerName)
        {
            return GeoSigmaLib.RemovePointStyle(pView, layerName);
        }

        public bool SetLayerHowtoViewPoint(string layerName, string data, bool replace)
        {
            // Copies data into an unmanaged ANSI buffer; the length passed is the Encoding.Default
            // byte count of data.
            IntPtr pBuff = Marshal.StringToHGlobalAnsi(data);
            int nLen = System.Text.Encoding.Default.GetByteCount(data);
            bool ret = GeoSigmaLib.SetLayerHowtoViewPoint(pView, layerName, pBuff, nLen, replace);
            // The buffer is freed as soon as the call returns, so native code gets a pointer that
            // is only valid during the call.
            Marshal.FreeHGlobal(pBuff);
            return ret;
        }

        public bool SetLayerHowtoViewCurve(string layerName, string data, int index)
        {
            // Same buffer, length and free sequence as SetLayerHowtoViewPoint, with a style index
            // instead of a replace flag.
            IntPtr pBuff = Marshal.StringToHGlobalAnsi(data);
            int nLen = System.Text.Encoding.Default.GetByteCount(data);
            bool ret = GeoSigmaLib.SetLayerHowtoViewCurve(pView, layerName, pBuff, nLen, index);
            Marshal.FreeHGlobal(pBuff);
            return ret;
        }

        /// <summary>
        /// 当前图层上移
        /// </summary>
        public bool SetLayerMoveUpCurveStyle(string layerName, int index)
        {
            // Moves the curve style at index up within the layer's style list.
            return GeoSigmaLib.SetLayerMoveUpCurveStyle(pView, layerName, index);
        }

        /// <summary>
        /// 当前图层下移
        /// </summary>
        public bool SetLayerMoveDownCurveStyle(string layerName, int index)
        {
            // Moves the curve style at index down within the layer's style list.
            return GeoSigmaLib.SetLayerMoveDownCurveStyle(pView, layerName, index);
        }
        public bool CreateLayerCurveStyle(string layerName, CurveStyleType type, string data)
        {
            // Same ANSI buffer sequence; the CurveStyleType enum is passed as its integer value.
            IntPtr pBuff = Marshal.StringToHGlobalAnsi(data);
            int nLen = System.Text.Encoding.Default.GetByteCount(data);
            bool ret = GeoSigmaLib.CreateLayerCurveStyle(pView, layerName, (int)type, pBuff, nLen);
            Marshal.FreeHGlobal(pBuff);
            return ret;
        }
        public bool AddLayerCurveStyle(string layerName, CurveStyleType type, string data)
        {
            // AddLayerCurveStyle adds to the layer's style list while CreateLayerCurveStyle
            // creates it; both use the same buffer sequence.
            IntPtr pBuff = Marshal.StringToHGlobalAnsi(data);
            int nLen = System.Text.Encoding.Default.GetByteCount(data);
            bool ret = GeoSigmaLib.AddLayerCurveStyle(pView, layerName, (int)type, pBuff, nLen);
            Marshal.FreeHGlobal(pBuff);
            return ret;
        }
        public bool CreateLayerPointStyle(string layerName, string data)
        {
            // Same buffer sequence for the layer's point style.
            IntPtr pBuff = Marshal.StringToHGlobalAnsi(data);
            int nLen = System.Text.Encoding.Default.GetByteCount(data);
            bool ret = GeoSigmaLib.CreateLayerPointStyle(pView, layerName, pBuff, nLen);
            Marshal.FreeHGlobal(pBuff);
            return ret;
        }
        public IntPtr GetLayerData(string layerName, bool bBoundary, bool bFault, bool bWell)
        {
            // The three flags select whether boundary, fault and well data are included; the
            // result is a raw pointer.
            return GeoSigmaLib.GetLayerData(pView, layerName, bBoundary, bFault, bWell);
        }
        /// <summary>
        /// 获取文档中的kev网格对象
        /// </summary>
        public IntPtr GetFirstMesh()        
        {
            // Returns a raw mesh pointer; GetKevFirstMesh is a separate native lookup.
            return GeoSigmaLib.GetFirstMesh(pView);
        }

        /// <summary>
        /// 获取文档中的kev网格对象
        /// </summary>
        public IntPtr GetKevFirstMesh()
        {
            return GeoSigmaLib.GetKevFirstMesh(pView);
        }

        /// <summary>
        /// 对 kev 数据进行预处理, 断层区域芋头
        /// </summary>
        public void PreProcessMeshData(IntPtr pMesh, string faultLayers, string boundaryLayer)
        {
            // A zero mesh pointer returns at once without a native call.
            if (pMesh == IntPtr.Zero)
                return;

            // faultLayers and boundaryLayer are passed as single strings.
            GeoSigmaLib.PreProcessMeshData(pView, pMesh, faultLayers, boundaryLayer);
        }

        /// <summary>
        /// 对三维网格对象进行处理 pRoot-树视图接口指针(VtkDataTreeItem *pRoot); pMainMesh-根对象（VtkViewDataNode *pMainMesh）
        /// </summary>
        public void ProcessMeshFaultArea(IntPtr pRoot, IntPtr pMainMesh)
        {
            // Both pointers are passed unchecked; pRoot and pMainMesh are as described in the
            // summary.
            GeoSigmaLib.ProcessMeshFaultArea(pView, pRoot, pMainMesh);
        }

        /// <summary>
        /// 对三维网格对象进行处理 pRoot-树视图接口指针(VtkDataTreeItem *pRoot); pMainMesh-根对象（VtkViewDataNode *pMainMesh）
        /// </summary>
        public void ProcessMeshBoundary(IntPtr pRoot, IntPtr pMainMesh)
        {
            // Same pointer pair as ProcessMeshFaultArea.
            GeoSigmaLib.ProcessMeshBoundary(pView, pRoot, pMainMesh);
        }
        /// <summary>
        /// 设置vtkdatanode是否勾选
        /// </summary>
        public void SetVtkDataNodeChecked(IntPtr pNodeData, bool isChecked)
        {
            // Sets the checked state of one node through the view.
            GeoSigmaLib.SetVtkDataNodeChecked(pView, pNodeData, isChecked);
        }
        /// <summary>
        /// 设置vtkdatanode是否隐藏
        /// </summary>
        public void SetVtkDataNodeHide(IntPtr pNodeData, bool isHide)
        {
            // Sets the hidden state of one node through the view.
            GeoSigmaLib.SetVtkDataNodeHide(pView, pNodeData, isHide);
        }
        /// <summary>
        /// 添加vtkdatanode子节点
        /// </summary>
        public void AddVtkDataNodeChild(IntPtr pParent, IntPtr pChild)
        {
            // Attaches pChild under pParent through the view.
            GeoSigmaLib.AddVtkDataNodeChild(pView, pParent, pChild);
        }

        #region 手动绘制点

        /// <summary>
        /// 获取新添加的点，返回获得的点个数        
        /// </summary>
        public int GetPoint2DFromItem(out Point2D ptOut)
        {
            // The native result is not used; this method always returns 1 once ptOut has been
            // filled.
            GeoSigmaLib.GetPoint2DFromItem(pView, out ptOut);
            return 1;
        }
        /// <summary>
        /// 取消绘制  
        /// </summary>
        public void CancelDisplayPointInItem()
        {
            // Cancels the point currently being shown by the add-point tool.
            GeoSigmaLib.CancelDisplayPointInItem(pView);
        }
        /// <summary>
        /// 改变添加点形状  
        /// </summary>
        public void ChangePointAddedMode(int mode)
        {
            // Changes the add-point tool's shape by mode code.
            GeoSigmaLib.ChangePointAddedMode(pView, mode);
        }
        /// <summary>
        /// 设置添加点形状  
        /// </summary>
        public int AddPoint2D_SetPointType(int type)
        {
            // Sets the point type used by later additions.
            return GeoSigmaLib.AddPoint2D_SetPointType(pView, type);
        }
        /// <summary>
        /// 在文档中添加点  
        /// </summary>
        public int AddPoint2DToDoc(ref Point2D pt)
        {
            // pt is passed by ref, so the native side can update it.
            return GeoSigmaLib.AddPoint2DToDoc(pView, ref pt);
        }
        /// <summary>
        /// 在文档中添加分数点 
        /// </summary>   
        public int AddFractionPointToDoc(ref FractionPoint pt)
        {
            // Same as AddPoint2DToDoc for fraction points.
            return GeoSigmaLib.AddFractionPointToDoc(pView, ref pt);
        }
        /// <summary>
        /// 在绘图中添加点名称  
        /// </summary>
        public int AddPointNameToItem(IntPtr hDC, string pointName)
        {
            // Writes the name into the add-point item and draws through hDC.
            return GeoSigmaLib.AddPointNameToItem(pView, hDC, pointName);
        }
        /// <summary>
        /// 设置分子名称  
        /// </summary>
        public int AddNumeratorNameToItem(IntPtr hDC, string numeratorName)
        {
            // Sets the numerator name of a fraction point and draws through hDC.
            return GeoSigmaLib.AddNumeratorNameToItem(pView, hDC, numeratorName);
        }
        /// <summary>
        /// 设置分母名称 
        /// </summary>
        public int AddDenominatorNameToItem(IntPtr hDC, string numeratorName)
        {
            // Parameter named numeratorName but passed as the denominator text.
            return GeoSigmaLib.AddDenominatorNameToItem(pView, hDC, numeratorName);
        }
        /// <summary>
        /// 刷新绘制
        /// </summary>
        public void PointAdd_UpdateDraw()
        {
            // Redraws the add-point item after changes.
            GeoSigmaLib.PointAdd_UpdateDraw(pView);
        }
        /// <summary>
        /// 设置点添加的角度
        /// </summary>
        public int ChangeAnglgeToItem(double angle)
        {
            // Sets the rotation angle of the point being added, without drawing.
            return GeoSigmaLib.ChangeAnglgeToItem(pView, angle);
        }
        /// <summary>
        /// 增加点添加角度和刷新绘制
        /// </summary>
        public int AddPointSetAngle(IntPtr hDC, double angle)
        {
            // Unlike ChangeAnglgeToItem, this also takes a DC and redraws.
            return GeoSigmaLib.AddPointSetAngle(pView, hDC, angle);
        }
        /// <summary>
        /// 设置添加点的默认名称
        /// </summary>
        public void AddPointSetDefaultName(string name)
        {
            // The default name applies to points added afterwards.
            GeoSigmaLib.AddPointSetDefaultName(pView, name);
        }
        /// <summary>
        /// 设置添加点的默认z值
        /// </summary>
        public void AddPointSetDefaultZ(double z)
        {
            // The default z applies to points added afterwards.
            GeoSigmaLib.AddPointSetDefaultZ(pView, z);
        }
        /// <summary>
        /// 改变添加点的X坐标
        /// </summary>
        public int AddPointSetX(IntPtr hDC, double x)
        {
            // Each of AddPointSetX, AddPointSetY and AddPointSetZ changes one coordinate of the
            // pending point and redraws through hDC.
            return GeoSigmaLib.AddPointSetX(pView, hDC, x);
        }
        /// <summary>
        /// 改变添加点的Y坐标
        /// </summary>
        public int AddPointSetY(IntPtr hDC, double y)
        {
            return GeoSigmaLib.AddPointSetY(pView, hDC, y);
        }
        /// <summary>
        /// 改变添加点的Z坐标
        /// </summary>
        public int AddPointSetZ(IntPtr hDC, double z)
        {
            return GeoSigmaLib.AddPointSetZ(pView, hDC, z);
        }

        #endregion
        #region 十字点
        /// <summary>
        /// 获取交点的位置    
        /// </summary>
        public int CrossPoint_GetPosition(out CrossPoint2D pt)
        {
            // Reads the cross point's position into pt.
            return GeoSigmaLib.CrossPoint_GetPosition(pView, out pt);
        }
        /// <summary>
        /// 添加十字点形
        /// </summary>   
        public int CrossPoint_Add(ref CrossPoint2D pt)
        {
            // pt is passed by ref, so native code can adjust it.
            return GeoSigmaLib.CrossPoint_Add(pView, ref pt);
        }
        /// <summary>
        /// 改变交点形状  
        /// </summary>  
        public int CrossPoint_ChangeMode(int mode)
        {
            // Changes the cross point shape by mode code.
            return GeoSigmaLib.CrossPoint_ChangeMode(pView, mode);
        }
        /// <summary>
        /// 交点设置名字
        /// </summary>
        public int CrossPoint_SetNames(string name1, string name2, string name3, string name4)
        {
            // All four names are passed in one call.
            return GeoSigmaLib.CrossPoint_SetNames(pView, name1, name2, name3, name4);
        }
        #endregion

        #region 缓冲区
        /// <summary>
        /// 缓冲区
        /// </summary>
        public int AddBufferData(string data)
        {
            // Adds drawing data given as text and returns the native result.
            return GeoSigmaLib.AddBufferData(pView, data);
        }
        /// <summary>
        /// 在参考元素前插入绘图数据  
        /// </summary>
        public int InsertBufferDataBefore(string data, Int64 posDest)
        {
            // The data is inserted before the element at posDest rather than at the end.
            return GeoSigmaLib.InsertBufferDataBefore(pView, data, posDest);
        }
        #endregion

        /// <summary>
        /// 合并文件        
        /// </summary>        
        public bool MergeFile(string fileName)
        {
            //1. 获取绘图库接口指针
            IntPtr pXySource = GetDrawerXy();
            // Merges the file straight into the view's Xy through XyMerge rather than through the
            // view.
            return GeoSigmaLib.XyMerge(pXySource, fileName);
        }

        /// <summary>
        /// 添加孔组数据到指定层里面
        /// </summary>        
        public int AddWellGroup(string layerName, string wellGroupData)
        {
            // A null or empty layer name returns 0 without calling native code.
            if (string.IsNullOrEmpty(layerName))
                return 0;

            // Same ANSI buffer and Encoding.Default length pattern as the layer style setters.
            IntPtr pBuff = Marshal.StringToHGlobalAnsi(wellGroupData);
            int nLen = Encoding.Default.GetByteCount(wellGroupData);
            // Goes through DrawerData on the view's Xy; the buffer is freed right after this call.
            int newCount = DrawerData.XyWellGroupAdd(GetDrawerXy(), layerName, pBuff, nLen);
            Marshal.FreeHGlobal(pBuff);
            return newCount;
        }

        public bool InsertDataBottom(string drawData, string newLayer)
        {
            DrawerData drawer = new DrawerData(GetDrawerXy());
            // A new DrawerData over the view's Xy inserts the data below existing content in
            // newLayer.
            return drawer.XyInsertDataBottom(drawData, newLayer);
        }


        #region 计算曲线和极轴方面
        /// <summary>
        /// 添加指定名字的元素，并作为符号。
        /// 要求： hDrawer 中存在  MarkLibrary 节点，否则返回 0
        /// </summary>
        public int AddDataAsSymble(string data, string symbolName, bool overwrite = false)
        {
            // Works on the Xy directly; per the summary the result is 0 when the Xy has no
            // MarkLibrary node.
            return DrawerData.XyAddDataAsSymble(GetDrawerXy(), data, symbolName, overwrite);
        }

        public double GetCurveLength(Int64 pos)
        {
            // Looks up the curve at pos in the Xy and returns its length.
            return DrawerData.XyGetCurveLength(GetDrawerXy(), pos);
        }

        /// <summary>
        /// 把任意数据，转化为绘图文档的元素
        /// </summary>
        /// <param name="elementType">元素类型</param>
        /// <param name="dataFormat">数据的类型</param>
        public int AddElementByBuffer(string elementData, int elementType, int dataFormat)
        {
            // Same buffer pattern; elementType and dataFormat choose how native code parses the
            // text.
            IntPtr pBuff = Marshal.StringToHGlobalAnsi(elementData);
            int nLen = System.Text.Encoding.Default.GetByteCount(elementData);
            int newCount = GeoSigmaLib.AddElementByBuffer(pView, pBuff, nLen, elementType, dataFormat);
            Marshal.FreeHGlobal(pBuff);
            return newCount;
        }
        #endregion

        #region 鼠标操作
        public void OnLButtonDown(int mouseX, int mouseY, IntPtr hdc, Keys key = 0)
        {
            // The Keys value is passed as its integer code; the default of 0 means no modifier.
            GeoSigmaLib.OnLButtonDown(pView, mouseX, mouseY, hdc, (int)key);

            // After the click is handled, the view's status is read so a failure can be shown to
            // the user.
            int statusCode = GeoSigmaLib.GetStatusCode(pView);
            // Any status code above success shows a modal message box, which blocks the calling
            // thread until dismissed.
            if (statusCode > StatusDefine.STATUS_CODE_SUCCESS)
            {
                // Status text is read as ANSI.
                string strText = Marshal.PtrToStringAnsi(GeoSigmaLib.GetStatusText(pView));
                string strCaption = "提示信息";
                MessageBox.Show(strText, strCaption);
            }

        }
        public int OnLButtonDoubleClick(int mouseX, int mouseY)
        {
            // Returns the native result of the double click.
            return GeoSigmaLib.OnLButtonDoubleClick(pView, mouseX, mouseY);
        }
        public void OnLButtonUp(int mouseX, int mouseY, IntPtr hMemDC, Keys key)
        {
            // hMemDC is passed through for redraw during the release.
            GeoSigmaLib.OnLButtonUp(pView, mouseX, mouseY, hMemDC, (int)key);
        }
        public void OnRButtonDown(int mouseX, int mouseY, IntPtr hMemDC, Keys key)
        {
            // Right-button handlers pass the key code as an integer, like the left-button ones.
            GeoSigmaLib.OnRButtonDown(pView, mouseX, mouseY, hMemDC, (int)key);
        }
        public void OnRButtonUp(int mouseX, int mouseY, IntPtr hMemDC, Keys key)
        {
            GeoSigmaLib.OnRButtonUp(pView, mouseX, mouseY, hMemDC, (int)key);
        }
        public void OnMouseWheel(uint button, int clicks, int x, int y, int delta)
        {
            // Forwards the wheel event with its button, clicks, position and delta.
            GeoSigmaLib.OnMouseWheel(pView, button, clicks, x, y, delta);
        }
        public int ItemMouseMove(IntPtr hMemDC, int mouseX, int mouseY, int buttonStatus)
        {
            // Returns the native result, which callers can use to decide on redraws.
            return GeoSigmaLib.ItemMouseMove(pView, hMemDC, mouseX, mouseY, buttonStatus);
        }
        public string ItemMouseMoveStatus(IntPtr hMemDC, int mouseX, int mouseY, int buttonStatus)
        {
            // The native side reports its buffer address as Int64 and its length in bytes.
            Int64 nByteBuffer = 0;
            int len = 0;

            GeoSigmaLib.ItemMouseMoveStatus(pView, hMemDC, mouseX, mouseY, buttonStatus, ref nByteBuffer, ref len);
            // A zero length returns an empty string without reading the address.
            if (len == 0)
                return "";
            byte[] arr = new byte[len];
            // Copies len bytes into a managed array, then decodes them with Encoding.Default.
            Marshal.Copy((IntPtr)nByteBuffer, arr, 0, len);
            return Encoding.Default.GetString(arr);
        }
        public void MouseSelect(int mouseX, int mouseY)
        {
            // Selects at the pixel position.
            GeoSigmaLib.MouseSelect(pView, mouseX, mouseY);
        }

        public void ViewMouseDown(int mouseX, int mouseY)
        {
            // ViewMouseDown, ViewMouseMove and ViewMouseUp form one drag sequence in the view's
            // current operation mode.
            GeoSigmaLib.ViewMouseDown(pView, mouseX, mouseY);
        }
        public void ViewMouseMove(IntPtr hMemDC, int mouseX, int mouseY)
        {
            GeoSigmaLib.ViewMouseMove(pView, hMemDC, mouseX, mouseY);
        }
        public void ViewMouseUp(int mouseX, int mouseY)
        {
            GeoSigmaLib.ViewMouseUp(pView, mouseX, mouseY);
        }
        public bool OnKeyDown(int keyValue, IntPtr hdc)
        {
            // Returns whether native code handled the key.
            return GeoSigmaLib.OnKeyDown(pView, keyValue, hdc);
        }
        public int OnKeyUp(int keyValue, IntPtr hdc)
        {
            // Returns the native result of the key release.
            return GeoSigmaLib.OnKeyUp(pView, keyValue, hdc);
        }
        #region  绘制曲线时做比较

        public int EndCurve()
        {
            // Finishes the curve being drawn and returns the native result.
            return GeoSigmaLib.EndCurve(pView);
        }
        /// <summary>
        /// 联系时删除上一个节点
        /// </summary>     
        public int CancelCurve()
        {
            // Removes the last node of the curve being drawn.
            return GeoSigmaLib.CancelCurve(pView);
        }

        /// <summary>
        /// 撤销所有联系节点
        /// </summary>
        public int CurveCancelAll()
        {
            // Removes all nodes of the curve being drawn.
            return GeoSigmaLib.CurveCancelAll(pView);
        }

        /// <summary>
        /// Escape按键退出时曲线自动闭合
        /// </summary>
        public int AutoCloseCurve()
        {
            // Closes the curve automatically when drawing is left.
            return GeoSigmaLib.AutoCloseCurve(pView);
        }
        /// <summary>
        /// ctrl+m键，设置曲线可合并状态
        /// </summary>
        public int ChangeCurveMergeState()
        {
            // Toggles the state that lets the curve be merged.
            return GeoSigmaLib.ChangeCurveMergeState(pView);
        }
        /// <summary>
        /// 连接当前曲线到下一曲线
        /// </summary>
        public int DrawNextCurve()
        {
            // Continues drawing into the next curve.
            return GeoSigmaLib.DrawNextCurve(pView);
        }
        /// <summary>
        /// 切换绘制曲线的类型 ，计算时用当前层的Curve样式，其它类型用当前类型
        /// </summary>
        public int ChangeCurveTypeForDrawing(string curveType, IntPtr hdc)
        {
            // curveType is a string name, and the DC lets the view redraw with the new style.
            return GeoSigmaLib.ChangeCurveTypeForDrawing(pView, curveType, hdc);
        }

        /// <summary>
        /// 获取鼠标节点
        /// </summary>
        public int GetTrackerHandleCursorType(int mouseX, int mouseY)
        {
            // Returns a handle code for the cursor at the mouse position.
            return GeoSigmaLib.GetTrackerHandleCursorType(pView, mouseX, mouseY);
        }
        #endregion
        #endregion
        #region 计算面和曲面模型方面
        private String SurfaceSaveAsDialogFilter()
        {
            // The order of the entries matters: SurfaceSaveAs passes FilterIndex - 1, so the first
            // entry is index 0, the second 1, and so on, and reordering changes the format native
            // code writes.
            return "KEVisualization Grid File (*.keg)|*.keg|Surfer Grid6 Ascii File (*.grd)|*.grd|Surfer Grid6 Binary File (*.grd)|*.grd|CPS3 Grid File (*.grd)|*.grd|GeoTiff File (*.tif)|*.tif|Image File (*.jpg)|*.jpg|All Files(*.*)|*.*||";
        }
        public void SurfaceSaveAs(Int64 position)
        {
            // Dialog and file writing both run on the calling thread.
            string fileName = string.Empty;

            using SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = SurfaceSaveAsDialogFilter();
            // Cancelling returns before any native call.
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                fileName = saveFileDialog.FileName;
            }
            else
            {
                return;
            }
            // FilterIndex is 1-based, so choosing the fourth entry (CPS3) sends format index 3.
            var index = saveFileDialog.FilterIndex - 1;
            // position identifies which surface element is saved.
            GeoSigmaLib.SurfaceSaveAs(pView, fileName, index, position);

        }

        public void SaveDataPointOnly(Int64 position)
        {
            string fileName = string.Empty;

            using SaveFileDialog saveFileDialog = new SaveFileDialog();
            // Only the first filter entry names a format; the native call receives no index.
            saveFileDialog.Filter = "XYZ File (*.xyz)|*.xyz|All Files(*.*)|*.*||";
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                fileName = saveFileDialog.FileName;
            }
            else
            {
                return;
            }
            // Saves only the data points of the element at position.
            GeoSigmaLib.SaveDataPointOnly(pView, fileName, position);
        }

        public void CreateContour()
        {
            // Creates contours with the view's current settings.
            GeoSigmaLib.CreateContour(pView);
        }

        public static void SetDefaultMeshColorTemplate(int[] colors, double[] Zs)
        {
            // colors holds RGB triples, so the count is colors.Length / 3: 9 ints give 3 colours;
            // Zs is passed alongside with no length check.
            GeoSigmaLib.SetDefaultMeshColorTemplate(colors, Zs, colors.Length / 3);
        }
        public int Sigma_SmoothSurface(double coefficient, int smoothNumber)
        {
            // coefficient and smoothNumber are passed through unchanged.
            return GeoSigmaLib.Sigma_SmoothSurface(pView, coefficient, smoothNumber);
        }
        public int Sigma_GridNormalization()
        {
            // Normalises the grid and returns the native result.
            return GeoSigmaLib.Sigma_GridNormalization(pView);
        }

        /// <summary>
        /// 大边界
        /// </summary>        
        public int Sigma_GridGenerationBoundary()
        {
            // Generates the large boundary for the grid.
            return GeoSigmaLib.Sigma_GridGenerationBoundary(pView);
        }

        public int Sigma_RBFGridExpansion(int dx_left, int dx_right, int dy_top, int dy_bottom, int maskRadius, double smoothing, int neighbors, int rbfType, int step)
        {
            // All nine parameters go through unchanged.
            return GeoSigmaLib.Sigma_RBFGridExpansion(pView, dx_left, dx_right, dy_top, dy_bottom, maskRadius, smoothing, neighbors, rbfType, step);
        }
        /// <summary>
        /// 扩边、扩景宽、边界修正
        /// </summary>
        /// <param name="dx_left">向左板带长度</param>
        /// <param name="dx_right">向右板带长度</param>
        /// <param name="dy_top">向上板带长度</param>
        /// <param name="dy_bottom">向下板带长度</param>
        /// <param name="maskRadius">边界宽度</param>
        /// <param name="k">参考邻近点的数量</param>
        /// <param name="p">参考点的权重半径</param>
        /// <param name="step">长条形窗口的数量</param>        
        public int Sigma_IDWGridExpansion(int dx_left, int dx_right, int dy_top, int dy_bottom, int maskRadius, int k, int p, int step)
        {
            // Parameters as listed in the summary, passed through unchanged.
            return GeoSigmaLib.Sigma_IDWGridExpansion(pView, dx_left, dx_right, dy_top, dy_bottom, maskRadius, k, p, step);
        }
        public IntPtr StatisticsGraph_Create()
        {
            // Returns a graph handle that the StatisticsGraph_ methods take;
            // StatisticsGraph_Release frees it.
            return GeoSigmaLib.StatisticsGraph_Create(pView);
        }
        public void StatisticsGraph_Draw(IntPtr statisticsGraph, IntPtr hdc, int graphWidth, int graphHeight)
        {
            // Draws the graph at the given pixel size into hdc.
            GeoSigmaLib.StatisticsGraph_Draw(pView, statisticsGraph, hdc, graphWidth, graphHeight);
        }

        public void StatisticsGraph_Release(IntPtr statisticsGraph)
        {
            // Static release; does not use pView, so it works after the view is gone.
            GeoSigmaLib.StatisticsGraph_Release(statisticsGraph);
        }
        public void StatisticsGraph_DrawRangeForMesh(IntPtr statisticsGraphHandle, IntPtr hdcDrawer, double zMin, double zMax)
        {
            // Draws the z range on the drawer DC rather than the graph DC.
            GeoSigmaLib.StatisticsGraph_DrawRangeForMesh(pView,statisticsGraphHandle, hdcDrawer, zMin, zMax);
        }

        /// <summary>
        /// 选取的范围是z1, z2
        /// 注意是 z 值, 不是Y轴！
        /// </summary>
        public bool StatisticsGraph_GetSelectedRange(IntPtr graph, int left, int right, out double z1, out double z2)
        {            
            // Only a result of -1 means failure; any other value returns true. z1 and z2 are out
            // parameters, so they are assigned either way.
            if (GeoSigmaLib.StatisticsGraph_GetSelectedRange(graph, left, right, out z1, out z2) == -1)
                return false;
            return true;
        }

        /// <summary>
        /// 填充
        /// </summary>
        public int Sigma_Fill()
        {
            // The extension length comes from the global config instance rather than from a
            // parameter.
            var globalConfig = GeoSigma.SigmaDrawerUtil.DrawerGlobalConfig.Instance;
            // Without a config instance no fill happens and 0 is returned.
            if(globalConfig == null) 
                return 0;

            int extendLen = globalConfig.FillNode.IntersectionExtendLength;
            return GeoSigmaLib.Sigma_Fill(pView, extendLen);
        }

        /// <summary>
        /// ,断点重置后,需要对交点进行初始化
        /// </summary>
        public int Sigma_Fill_ResetCrossStatus()
        {
            // Passing -1 resets the cross point status.
            return GeoSigmaLib.Sigma_Fill_SetStatusOfCrossPoint(pView, -1);
        }

        public int Sigma_Fill_GetStatusOfCrossPoint()
        {
            // Reads back the status that Sigma_Fill_ResetCrossStatus sets to -1.
            return GeoSigmaLib.Sigma_Fill_GetStatusOfCrossPoint(pView);
        }

        /// <summary>
        /// 联断方向与当前孔曲线相同的断线
        /// </summary>
        public int Sigma_Fill_Link()
        {
            // Links broken lines in the same direction as the current curve.
            return GeoSigmaLib.Sigma_Fill_Link(pView);
        }

        /// <summary>
        /// 自动联断
        /// </summary>
        public int Sigma_Fill_Auto()
        {            
            // The second argument is fixed to 0.
            return GeoSigmaLib.Sigma_Fill_Auto(pView, 0);
        }
        /// <summary>
        /// Y坐标取成相反数
        /// </summary>
        public int Sigma_ZPositiveNegativeSign()
        {
            // Summary speaks of Y, but the native call's name is ZPositiveNegativeSign.
            return GeoSigmaLib.Sigma_ZPositiveNegativeSign(pView);
        }

        /// <summary>
        /// 在画布上画出统计的z范围, 参数是 z ， 不是 y 轴
        /// </summary>
        public void StatisticsGraph_CalculateGraphRange(IntPtr graph, double z1, double z2, out int left, out int right)
        {
            // Maps a z range to the pixel columns left and right on the graph.
            GeoSigmaLib.StatisticsGraph_CalculateGraphRange(graph, z1, z2, out left, out right);
        }

        public int StatisticsGraph_DeleteRange(IntPtr graph, int left, int right)
        {
            // Removes the pixel range from left to right on the graph.
            return GeoSigmaLib.StatisticsGraph_DeleteRange(graph, left, right);
        }

        public int StatisticsGraph_GetRange(IntPtr graph, out double xMin, out double xMax, out double yMin, out double yMax, out int pointerCount)
        {
            // Fills the graph's x and y extents and its point count.
            return GeoSigmaLib.StatisticsGraph_GetRange(graph, out xMin, out xMax, out yMin, out yMax, out pointerCount);
        }
        public int StatisticsGraph_GetZValue(IntPtr graph, int index, out double v)
        {
            // Reads the z value at index into v.
            return GeoSigmaLib.StatisticsGraph_GetZValue(graph, index, out v);
        }
        public void StatisticsGraph_SetZValueOfNodeSelected(IntPtr graph, double v)
        {
            // Applies v to the node selected in the graph.
            GeoSigmaLib.StatisticsGraph_SetZValueOfNodeSelected(graph, v);
        }
        public void StatisticsGraph_GetAreaAndValueForSelected(IntPtr graph, double minZ, double maxZ,
            out double areaOut, out double volumeOut)
        {
            // Computes area and volume between minZ and maxZ for the selection.
            GeoSigmaLib.StatisticsGraph_GetAreaAndValueForSelected(graph, minZ, maxZ, out areaOut, out volumeOut);
        }


        public void EditGridNode(IntPtr hdc, Int64 position)
        {
            // Positions of 0 or below are ignored, so no native call is made for them.
            if (position > 0)
                GeoSigmaLib.EditGridNode(pView, hdc, position);
        }

        public void MeshOnMouseMove(IntPtr hdc, Int64 position, int mouseX, int mouseY)
        {
            // Tracks the mouse over the mesh at position, drawing through hdc.
            GeoSigmaLib.MeshOnMouseMove(pView, hdc, position, mouseX, mouseY);
        }

        public bool MeshFindNodeLocation(IntPtr hdc, int mouseX, int mouseY, ref int locationX, ref int locationY)
        {
            // Writes the node's pixel location into the refs and returns whether one was found.
            return GeoSigmaLib.MeshFindNodeLocation(pView, hdc, mouseX, mouseY, ref locationX, ref locationY);
        }


        public bool GridPointNoExist(Int64 position, int mouseX, int mouseY)
        {
            // Checks for a missing grid point at the mouse position.
            return GeoSigmaLib.GridPointNoExist(pView, position, mouseX, mouseY);
        }

        public string GetGridValue(Int64 position, int mouseX, int mouseY)
        {
            // Fixed 1024-byte buffer; the native call returns how many bytes it wrote.
            byte[] arr = new byte[1024];
            int len = GeoSigmaLib.GetGridValue(pView, position, mouseX, mouseY, arr);
            // Decodes only the written bytes with Encoding.Default.
            return Encoding.Default.GetString(arr, 0, len);
        }
        /// <summary>
        /// 设置当前网格点的z值
        /// </summary>
        public int SetZOfGridPoint(double z, int row, int column)
        {
            // Sets the z of the grid node at row and column.
            return GeoSigmaLib.SetZOfGridPoint(this.pView, z, row, column);
        }

        /// <summary>
        /// 获取指定地理坐标的网格点值
        /// </summary>
        public bool GetGridPointValue(double ptX, double ptY, ref double ptZ)
        {
            // Public name GetGridPointValue maps to the native GetMeshPointValue; ptZ receives the
            // value.
            return GeoSigmaLib.GetMeshPointValue(this.pView, ptX, ptY, ref ptZ);
        }

        /// <summary>
        /// 获取当前网格的Z值范围
        /// </summary>
        public int SurfaceGetZRange(Int64 position, ref double zMin, ref double zMax)
        {
            // Fills zMin and zMax for the surface at position.
            return GeoSigmaLib.SurfaceGetZRange(pView, position, ref zMin, ref zMax);
        }

        /// <summary>
        /// 得到的是真实的值
        /// </summary>        
        public int SurfaceGetStepRange(Int64 position, ref double xStep, ref double yStep)
        {
            // Fills the real x and y step sizes for the surface at position.
            return GeoSigmaLib.SurfaceGetStepRange(pView, position, ref xStep, ref yStep);
        }

        /// <summary>
        /// 得到的行列数
        /// </summary>
        public int SurfaceGetNumRange(Int64 position, ref Int64 xNum, ref Int64 yNum)
        {
            // Fills the column and row counts as Int64.
            return GeoSigmaLib.SurfaceGetNumRange(pView, position, ref xNum, ref yNum);
        }

        public string Sigma_GetInfoStringForCreatingContour()
        {
            IntPtr pinfo = IntPtr.Zero;
            // The native call returns a length in UTF-16 characters and sets pinfo.
            int len = GeoSigmaLib.Sigma_GetInfoStringForCreatingContour(pView, out pinfo);
            // A length of 0 or less returns an empty string.
            if (len <= 0)
                return "";
            // ByteToString treats len as a character count and doubles it to bytes.
            string str = ByteToString(pinfo, len);
            GeoSigmaLib.Sigma_ReleaseInfoStringForCreatingContour(pinfo);
            return str;
        }

        public int Sigma_CreateContour(string infomationStrForCreatingContour)
        {
           // Takes the info string back, possibly edited, and creates the contours.
           return GeoSigmaLib.Sigma_CreateContour(pView, infomationStrForCreatingContour);
        }

        /// <summary>
        /// 先执行移动到顶层操作，再移动到下一层，移动到指定的层
        /// </summary>
        public void LayerMovetoTop(string layerName)
        {
            // Moves the layer to the top of the layer order.
            GeoSigmaLib.LayerMovetoTop(pView, layerName);
        }

        public void LayerMovetoBottom(string layerName)
        {
            // Moves the layer to the bottom of the layer order.
            GeoSigmaLib.LayerMovetoBottom(pView, layerName);
        }

        public void LayerDragged(string positionLayer, string draggedLayer, bool beChild)
        {
            // beChild is sent as 1 or 0: true makes draggedLayer a child of positionLayer.
            GeoSigmaLib.LayerDragged(pView, positionLayer, draggedLayer, beChild ? 1 : 0);
        }

        //进行撤销操作，回到修饰窗口创建之前
        public void LayerRemoveEmbellish(string layerName)
        {
            // Removes the layer's decoration (embellishment).
            GeoSigmaLib.LayerRemoveEmbellish(pView, layerName);
        }

        public void LayerSelectActiveElement(string layerName)
        {
            // Selects the layer's active element.
            GeoSigmaLib.LayerSelectActiveElement(pView, layerName);
        }
        public void LayerSelectElements(string layerName)
        {
            // Selects all elements of the layer.
            GeoSigmaLib.LayerSelectElements(pView, layerName);
        }
        public int LayerSaveActiveLayer(string layerName, string filePath)
        {
            // Saves the layer to filePath and returns the native result.
            return GeoSigmaLib.LayerSaveActiveLayer(pView, layerName, filePath);
        }
        public int LayerSaveLayerToKev(string layerName, string filePath)
        {
            return GeoSigmaLib.LayerSaveActiveLayer(pView, layerName, filePath);
        }
        public int LayerSaveLayerToXyz(string layerName, string filePath)
        {
            // Saves the layer's data as XYZ to filePath.
            return GeoSigmaLib.LayerSaveLayerToXyz(pView, layerName, filePath);
        }
        public void LayerCopyEmbelish(string layerName)
        {
            // LayerCopyEmbelish and PasteLayerEmbellish copy a layer's decoration and paste it
            // onto another layer.
            GeoSigmaLib.LayerCopyEmbellish(pView, layerName);
        }
        public void PasteLayerEmbellish(string layerName)
        {
            GeoSigmaLib.PasteLayerEmbellish(pView, layerName);
        }

        public string Statisc(string layerName, bool childNode, int statMode, int surfaceType)
        {
            // The native result is a BSTR.
            var pBuff = GeoSigmaLib.Statisc(pView, layerName, childNode, statMode, surfaceType);
            // A zero pointer gives an empty string, not null.
            if (pBuff == IntPtr.Zero)
                return string.Empty;
            // The BSTR is read into a managed string, then freed with FreeBSTR.
            var rs = Marshal.PtrToStringBSTR(pBuff);
            Marshal.FreeBSTR(pBuff);
            return rs;
        }

        public string StatisticWellInclination(string layerName, bool childNode, double searchRadius, string faultLayer, string borderLayer)
        {
            // Same BSTR read-and-free pattern as Statisc.
            IntPtr p = GeoSigmaLib.StatisticWellInclination(pView, layerName, childNode, searchRadius, faultLayer, borderLayer);
            if (p == IntPtr.Zero)
                return string.Empty;
            string s = Marshal.PtrToStringBSTR(p);
            Marshal.FreeBSTR(p);
            return s;
        }

        public string StaticBlockWells(string blockLine)
        {
            // Same BSTR read-and-free pattern.
            IntPtr p = GeoSigmaLib.StaticBlockWells(pView, blockLine);
            if (p == IntPtr.Zero)
                return string.Empty;
            string s = Marshal.PtrToStringBSTR(p);
            Marshal.FreeBSTR(p);
            return s;
        }

        /// <summary>
        /// 获取目标层交点统计结果
        /// 返回值是 SigmaJson 格式
        /// </summary>        
        public string StaticCurveCorssPoints(string layerName, bool includeSubLayer)
        {
            // A missing view throws a plain Exception here rather than returning a default.
            if (pView == IntPtr.Zero)
                throw new Exception("pView 不能为 IntPtr.Zero");

            if (layerName == null)
                throw new ArgumentNullException(nameof(layerName));

            // The result is text in SigmaJson format, as the summary says.
            return MarshalHelper.GetString(GeoSigmaLib.StatiscCurveCrossPoints(pView, layerName, includeSubLayer));
        }

        public string StaticBlocks(string blockLine)
        {
            // Same BSTR read-and-free pattern.
            IntPtr p = GeoSigmaLib.StaticBlocks(pView, blockLine);
            if (p == IntPtr.Zero)
                return string.Empty;
            string s = Marshal.PtrToStringBSTR(p);
            Marshal.FreeBSTR(p);
            return s;
        }

        public string StaticBlocksInfo(string blockLine)
        {
            // Same BSTR read-and-free pattern.
            IntPtr p = GeoSigmaLib.StaticBlocksInfo(pView, blockLine);
            if (p == IntPtr.Zero)
                return string.Empty;
            string s = Marshal.PtrToStringBSTR(p);
            Marshal.FreeBSTR(p);
            return s;
        }

        public string CutStaticBlocks(string positionData, string blockLine)
        {
            // Same BSTR read-and-free pattern.
            IntPtr p = GeoSigmaLib.CutStaticBlocks(pView, positionData, blockLine);
            if (p == IntPtr.Zero)
                return string.Empty;
            string s = Marshal.PtrToStringBSTR(p);
            Marshal.FreeBSTR(p);//释放内存
            return s;
        }

        public double CaculateBlockArea(string position)
        {
            // position arrives as text and goes through Convert.ToInt64: "42" becomes 42, a null
            // string becomes 0 and non-numeric text throws FormatException.
            return GeoSigmaLib.CaculateBlockArea(
                pView,
                Convert.ToInt64(position));
        }

        public void ResetLayerByOther(string pos, string posRefer, string suffix)
        {
            // Both positions go through Convert.ToInt64 with the same rules as CaculateBlockArea.
            GeoSigmaLib.ResetLayerByOther(pView, Convert.ToInt64(pos), Convert.ToInt64(posRefer), suffix);
        }

        public string StatiscLayer(string layerName, ref Int64 position)
        {
            // The native call returns the string directly.
            return GeoSigmaLib.StatiscLayer(pView, layerName);
        }

        public void ActiveElements(Int64[] positions)
        {
            //创建非托管的内存
            IntPtr pData = Marshal.AllocHGlobal(8 * positions.Length);
            //复制Int64数组
            Marshal.Copy(positions, 0, pData, positions.Length);
            // The native side gets the unmanaged copy and its count; three positions take 8 × 3 =
            // 24 bytes.
            GeoSigmaLib.ActiveElements(pView, pData, positions.Length);
            // Freed right after the call, so the pointer is only valid during it.
            Marshal.FreeHGlobal(pData);
        }

        public void ActiveEelement(Int64 position)
        {
            // Activates a single element by position.
            GeoSigmaLib.ActiveEelement(pView, position);
        }

        public void LayerRename(String oldName, String newName)
        {
            // Renames oldName to newName in the view.
            GeoSigmaLib.LayerRename(pView, oldName, newName);
        }

        /// <summary>
        /// 计算两点之间相对坐标
        /// </summary>
        public int CalibrateForTwoPoint(ref TwoPoint twoPt, int coordinateMode) 
        {
            // twoPt is passed by ref so native code can write results into it.
            return GeoSigmaLib.CalibrateForTwoPoint(pView, ref twoPt, coordinateMode);
        }

        public int CalibrateForFourPoint(ref FourPoint fourPt, int coordinateMode)
        {
            // Same as the two-point version with four points.
            return GeoSigmaLib.CalibrateForFourPoint(pView, ref fourPt, coordinateMode);
        }
        #endregion
        #region 库文件和项目图例库方面

        public static bool InitLibrary(string pathName,
            ref string nodeData, bool forceReload = false)
        {
            IntPtr pStr = IntPtr.Zero;
            int len = 0;
            // Native code fills pStr and len with the library node data.
            GeoSigmaLib.InitLibrary(pathName, ref pStr, ref len, forceReload);
            // A zero pointer or length returns false and leaves nodeData unchanged.
            if (pStr == IntPtr.Zero || len == 0)
                return false;

            // UTF-8 decoding of len bytes, then PointerFree.
            nodeData = MarshalHelper.GetUtf8String(pStr, len);
            GeoSigmaLib.PointerFree(pStr);
            return true;
        }

        public bool GetLibraryPath(ref string path) 
        {
            IntPtr pStr = IntPtr.Zero;
            int len = 0;
            // Does not use pView even though it is an instance method.
            GeoSigmaLib.GetLibraryPath(ref pStr, ref len);
            // A zero pointer or length returns false with path unchanged.
            if (pStr == IntPtr.Zero || len == 0)
                return false;

            path = MarshalHelper.GetUtf8String(pStr, len);
            GeoSigmaLib.PointerFree(pStr);                   
            return true;
        }
        public static bool LibraryAddNewGroup(string fileName)
        {
            // Static: library group calls work without a view.
            return GeoSigmaLib.LibraryAddNewGroup(fileName);
        }

        public static void LibraryRemoveGroup(String fileName) {
            // Removes the group named by fileName.
            GeoSigmaLib.LibraryRemoveGroup(fileName);
        }

        /// <summary>
        /// 刷新库文件
        /// </summary>
        public static void LibraryReloadGroup(string fileName) {
            // Only null is rejected; an empty name reaches native code.
            if (fileName == null)
                throw new ArgumentNullException(nameof(fileName));
            GeoSigmaLib.LibraryReloadGroup(fileName);
        }

        public static bool LibraryRenameGroup(String oldFileName, String newFileName){
            // Renames a library group file.
            return GeoSigmaLib.LibraryRenameGroup(oldFileName, newFileName);
        }

        public static bool LibarySaveAll(){
            // Saves every library group.
            return GeoSigmaLib.LibrarySaveAll();
        }

        public static bool SetDrawXyName(IntPtr pXy, String groupName, String newName){
            // Renames a group inside the given Xy.
            return GeoSigmaLib.SetDrawXyName(pXy, groupName, newName);
        }

        /// <summary>
        /// 创建完文档中不再存在指定组的符号了 
        /// </summary>        
        public void RenameSymble(string oldName, string newName)
        {
            // Renames a symbol in the view's document.
            GeoSigmaLib.RenameSymble(pView, oldName, newName);
        }

        public static string GetDrawXyName(IntPtr pXy)
        {
            IntPtr pStr = IntPtr.Zero;
            int len = 0;
            // Fills pStr and len with the Xy's name.
            GeoSigmaLib.GetDrawXyName(pXy, ref pStr, ref len);
            // Decoded as UTF-8 and freed with PointerFree, with no check for a zero pointer first.
            var r = MarshalHelper.GetUtf8String(pStr, len);
            GeoSigmaLib.PointerFree(pStr);
            return r;
        }

        public static bool RemoveLibrarySymbol(string filePath, IntPtr pSymbolXy)
        {
            // Removes the symbol Xy from the library file at filePath.
            return GeoSigmaLib.RemoveLibrarySymbol(filePath, pSymbolXy);
        }

        /// <summary>
        /// 删除指定名称的符号(不会修改文件)
        /// </summary>        
        public bool RemoveDrawerSymbol(IntPtr pSymbolXy)
        {
            // Works on the view's document only; the file is not changed.
            return GeoSigmaLib.RemoveDrawerSymbol(pView, pSymbolXy);
        }

        /// <summary>
        /// 有的时候执行一系列的符号动态的添加和删除操作后，文档中会存在两个不同的符号组，需要对其进行规整，
        /// 仅留下一个符号组
        /// </summary>
        public void ResetSymbol()
        {
            // Reduces the document's symbol groups to one, as the summary describes.
            GeoSigmaLib.ResetSymbol(pView);
        }

        public static string WriteXy2DFD(IntPtr pxy)
        {
            IntPtr pStr = IntPtr.Zero;
            int len = 0;
            // Serialises the Xy into a native buffer.
            GeoSigmaLib.WriteXy2DFD(pxy, ref pStr, ref len);
            // DFD text is decoded as GBK, then the buffer is freed.
            var r = MarshalHelper.GetGbkString(pStr, len);
            GeoSigmaLib.PointerFree(pStr);
            return r;
        }

        public static IntPtr CreateXyFromDFD(string data)
        {
            // ANSI buffer with its Encoding.Default byte length.
            IntPtr p = Marshal.StringToHGlobalAnsi(data);
            int len = Encoding.Default.GetByteCount(data);
            IntPtr pNewXy = IntPtr.Zero;
            // pNewXy stays zero if the native call produces no Xy, and that zero is returned.
            GeoSigmaLib.CreateXyFromDFD(p, len, ref pNewXy);
            // The input buffer is freed whatever the result.
            Marshal.FreeHGlobal(p);
            return pNewXy;
        }

        /// <summary>
        /// 列出指定库文件中，所有的符号，包括符号名称和符号数据 pPathName-库文件全路径;pNames--返回符号组的名字
        /// 符号名之间用逗号分隔
        /// </summary>        
        public static bool GetLibrarySymbolNames(string pathName, ref string namesData)
        {
            IntPtr pStr = IntPtr.Zero;
            int len = 0;
            GeoSigmaLib.GetLibrarySymbolNames(pathName, ref pStr, ref len);
            // A zero pointer returns false and sets namesData to empty.
            if (pStr == IntPtr.Zero) 
            {
                namesData = string.Empty;
                return false;
            }
            // The names are a comma-separated list, decoded as UTF-8.
            namesData = MarshalHelper.GetUtf8String(pStr, len);
            GeoSigmaLib.PointerFree(pStr);
            return true;
        }

        /// <summary>
        /// 列出指定文件中的所有符号名
        /// </summary>        
        public bool GetDrawerSymbolNames(ref string namesData)
        {
            IntPtr pStr = IntPtr.Zero; 
            int len = 0;            
            // Fills pStr and len with the document's symbol names.
            GeoSigmaLib.GetDrawerSymbolNames(pView, ref pStr, ref len);
            // Unlike GetLibrarySymbolNames, a zero length also fails, and namesData is left
            // unchanged.
            if (pStr == IntPtr.Zero || len == 0)
                return false;

            // UTF-8 decode, then PointerFree.
            namesData = MarshalHelper.GetUtf8String(pStr, len);
            GeoSigmaLib.PointerFree(pStr);
            return true;
        }

        public static bool LibaryDrawSymbol(string pathName, string symbolName, IntPtr hMemDC, int width, int height, ref IntPtr pXy)
        {
            // pXy is passed by ref, so native code can return the symbol's Xy.
            return GeoSigmaLib.LibaryDrawSymbol(pathName, symbolName, hMemDC, width, height, ref pXy);
        }

        public bool DrawerDrawSymbol(string symbolName, IntPtr hMemDC, int width, int height, ref IntPtr pXy)
        {
            // Same as LibaryDrawSymbol but reads the symbol from the view's document.
            return GeoSigmaLib.DrawerDrawSymbol(pView, symbolName, hMemDC, width, height, ref pXy);
        }

        /// <summary>
        /// 画符曲线实心绘制（不是镂空）;要求xy指针中一定存在 MarkLibrary 节点
        /// </summary>       
        public static bool LibaryDrawSymbolFill(string pathName, string symbolName, IntPtr hMemDC, int width, int height, ref IntPtr pXy)
        {
            // The filled variant of LibaryDrawSymbol; pXy is by ref.
            return GeoSigmaLib.LibaryDrawSymbolFill(pathName, symbolName, hMemDC, width, height, ref pXy);
        }

        public bool DrawerDrawSymbolFill(string symbolName, IntPtr hMemDC, int width, int height, ref IntPtr pXy)
        {
            // Filled variant of DrawerDrawSymbol.
            return GeoSigmaLib.DrawerDrawSymbolFill(pView, symbolName, hMemDC, width, height, ref pXy);
        }

        /// <summary>
        /// 一个绘图库文件指针，要求其中存在 MarkLibrary
        /// </summary>        
        public static bool XyDrawSymbol(IntPtr pXy, IntPtr hdcMem, int width, int height)
        {
            // Draws the symbol in pXy at the given size into hdcMem.
            return GeoSigmaLib.XyDrawSymbol(pXy, hdcMem, width, height);
        }

        /// <summary>
        /// 创建一个新的绘图库文件指针，返回的绘图库文件指针中，会自动添加 Marklibrary节点 pXy--绘图库文件指针
        /// </summary>        
        public static bool CreateLibrarySymbol(string pathName, string symbolName, ref IntPtr pXy)
        {
            // pXy receives the new Xy.
            return GeoSigmaLib.CreateLibrarySymbol(pathName, symbolName, ref pXy);
        }
        /// <summary>
        /// 创建一个新的绘图库文件指针，返回的绘图库文件指针中，会自动添加 Marklibrary节点 pXy--绘图库文件指针
        /// </summary>        
        public bool CreateDrawerSymbol(string symbolName, ref IntPtr pXy)
        {
            // View-based counterpart of CreateLibrarySymbol.
            return GeoSigmaLib.CreateDrawerSymbol(pView, symbolName, ref pXy);
        }

        /// <summary>
        /// 从指定库文件中复制指定符号
        /// </summary>        
        public static bool LibraryCopySymbol(string pathName, IntPtr ptrSource, string symbolName, ref IntPtr pSymbolNew)
        {
            // pSymbolNew receives the copy.
            return GeoSigmaLib.LibraryCopySymbol(pathName, ptrSource, symbolName, ref pSymbolNew);
        }
        /// <summary>
        /// 从当前绘图窗口中复制符号;
        /// </summary>        
        public bool DrawerCopySymbol(IntPtr ptrSource, string symbolName, ref IntPtr pSymbolNew)
        {
            // View-based counterpart of LibraryCopySymbol.
            return GeoSigmaLib.DrawerCopySymbol(pView, ptrSource, symbolName, ref pSymbolNew);
        }

        /// <summary>
        /// 由文件打开所有符号时调用
        /// </summary>        
        public static bool DrawerCopyAllSymbol(IntPtr pXySource, IntPtr pXyDest, bool overwrite)
        {
            // overwrite decides whether symbols already in pXyDest are replaced.
            return GeoSigmaLib.DrawerCopyAllSymbol(pXySource, pXyDest, overwrite);
        }

        /// <summary>
        /// 获取绘图区域的数据
        /// </summary>
        public IntPtr GetDocData()
        {
            // Returns the document Xy pointer; SetDocData sets one.
            return GeoSigmaLib.GetDocData(pView);
        }

        /// <summary>
        /// 将标记数据保存到文档中的MarkLibrary；此方法在数据库窗口点击确定，数据由数据库窗口传过来
        /// </summary>        
        public void SetMark2Data(String symbolName)
        {
            // Writes the mark data into the document under symbolName.
            GeoSigmaLib.SetMark2Data(pView, symbolName);
        }

        public void SetMarkDataSymbol(string symbolName)
        {
            // Sets the mark data symbol by name.
            GeoSigmaLib.SetMarkDataSymbol(pView, symbolName);
        }

        /// <summary>
        /// 备份绘图文档
        /// </summary>        
        public void DocBak(String symbolName)
        {
            // Backs up the document under the given name.
            GeoSigmaLib.DocBak(pView, symbolName);
        }

        /// <summary>
        /// 通过已经打开的文件复制Xy
        /// </summary>        
        public void CopyCurrentFileXy(IntPtr currXy)
        {
            // Does not pass pView.
            GeoSigmaLib.CopyCurrentFileXy(currXy);
        }

        public void SetDocData(IntPtr pXy)
        {
            // Replaces the view's document data with pXy.
            GeoSigmaLib.SetDocData(pView, pXy);
        }
        
        public void CurrDocEditSymbol(IntPtr pXy, String symbolName)
        {
            // Edits the symbol in the current document using pXy.
            GeoSigmaLib.CurrDocEditSymbol(pView, pXy, symbolName);
        }

        public void SymbolDocEdit(IntPtr pXy, string symbolName)
        {
            // Edits the symbol in a symbol document using pXy.
            GeoSigmaLib.SymbolDocEdit(pView, pXy, symbolName);
        }

        // 新建符号文档
        public void CreateNewSymbol(string symbolName)
        {
            // Creates a new symbol document by name.
            GeoSigmaLib.CreateNewSymbol(pView, symbolName);
        }

        public void DeleteSymbol(string symbolName)
        {
            // Deletes the symbol by name.
            GeoSigmaLib.DeleteSymbol(pView, symbolName);
        }

        public void RectangleRange()
        {
            // RectangleRange and RectangleRangeSymbol set up the range rectangle for the document
            // or symbol window.
            GeoSigmaLib.RectangleRange(pView);
        }

        public void RectangleRangeSymbol()
        {
            GeoSigmaLib.RectangleRangeSymbol(pView);
        }

        public void RectRangeWhite(IntPtr pXy)
        {
            // Works on the Xy only, without the view.
            GeoSigmaLib.RectRangeWhite(pXy);
        }

        public bool SaveFile()
        {
            // Saves the view's file and returns the native result.
            return GeoSigmaLib.SaveFile(pView);
        }

        public IntPtr DeleteRectangleRange()
        {
            // Returns a native pointer unchanged.
            return GeoSigmaLib.DeleteRectangleRange(pView);
        }

        public IntPtr DeleteRectFrameSymbol(IntPtr pXy)
        {
            // Returns a pointer after deleting the frame symbol in pXy.
            return GeoSigmaLib.DeleteRectFrameSymbol(pView, pXy);
        }

        public void DeleteRectRange(IntPtr pXy, string markName)
        {
            // Deletes the rectangle range named markName in pXy.
            GeoSigmaLib.DeleteRectRange(pView, pXy, markName);
        }

        public void DeleteDocRectRange(IntPtr pXy, string markName)
        {
            // Document counterpart of DeleteRectRange.
            GeoSigmaLib.DeleteDocRectRange(pView, pXy, markName);
        }

        public IntPtr DelRectBack(IntPtr pXy)
        {
            // Returns a pointer after deleting the rectangle background in pXy.
            return GeoSigmaLib.DelRectBack(pView, pXy);
        }

        public IntPtr CurrentSymbolWindowShow()
        {
            // Returns a native pointer for the current symbol window.
            return GeoSigmaLib.CurrentSymbolWindowShow(pView);
        }

        public IntPtr SymbolWindowShow(IntPtr pXy)
        {
            // Returns a pointer for showing pXy in the symbol window.
            return GeoSigmaLib.SymbolWindowShow(pView, pXy);
        }

        public void ResetRectBack(IntPtr pXy)
        {
            // Restores the rectangle background in pXy.
            GeoSigmaLib.ResetRectBack(pView, pXy);
        }

        public void DrawCircleCurrent()
        {
            // DrawCircleCurrent and DrawCircleSymbol draw the circle in the document or the symbol
            // window.
            GeoSigmaLib.DrawCircleCurrent(pView);
        }

        public void DrawCircleSymbol()
        {
            GeoSigmaLib.DrawCircleSymbol(pView);
        }

        // 符号库修改符号名字
        public void SymbolRename(string oldName, string newName)
        {
            // Renames a symbol in the symbol library.
            GeoSigmaLib.SymbolRename(pView, oldName, newName);
        }

        public void RemoveSymbolLibXy()
        {
            // Does not pass pView.
            GeoSigmaLib.RemoveSymbolLibXy();
        }

        public void CopySymbol(string oldName, string newName)
        {
            //这个函数使用在符号库文件中，所以强制方式调用当前View
            GeoSigmaLib.CopySymbol(pView, oldName, newName);
        }

        public static void LoadSymbolTree(StringBuilder pathList)
        {
            // The buffer size passed is Capacity + 1, so the StringBuilder must be created with
            // the capacity it will be filled to.
            GeoSigmaLib.LoadSymbolTree(pathList, pathList.Capacity + 1);
        }

        /// <summary>
        /// 当分级出图设置后，在文档和符号窗口都需要设置相同的显示比对，才能
        /// 保证文档中和符号中出图后图形大小相同
        /// </summary>        
        public void SetZoomMode(int zoomMode)
        {
            // Both windows need the same zoom mode, as the summary explains.
            GeoSigmaLib.SetZoomMode(pView, zoomMode);
        }

        public IntPtr SaveSymbolOriginal(string symbolName)
        {
            // Returns a pointer to the saved symbol that ReplaceSymbol can take back.
            return GeoSigmaLib.SaveSymbolOriginal(pView, symbolName);
        }

        public void ReplaceSymbol(string symbolName, IntPtr originalSymbol)
        {
            // Replaces the named symbol with originalSymbol from SaveSymbolOriginal.
            GeoSigmaLib.ReplaceSymbol(pView, symbolName, originalSymbol);
        }
        #endregion

        #region 合并文件 
        public void FileMerge(string filePath, bool onBottom = false)
        {
            //因为绘图结果的输出和输入需要交界一致，所以此函数切换成以
            //强制方式 调用当前View;
            GeoSigmaLib.FileMerge(pView, filePath, onBottom);
        }
        public void WellPoleFileMerge(string filePath, bool onBottom = false)
        {
            // Well-pole counterpart of FileMerge.
            GeoSigmaLib.WellPoleFileMerge(pView, filePath, onBottom);
        }

        public void MultiWellSectionFileMerge(string filePath, bool onBottom = false)
        {
            // Multi-well section counterpart of FileMerge.
            GeoSigmaLib.MultiWellSectionFileMerge(pView, filePath, onBottom);
        }
        public void FileMergeAfter(string filePath, string layerAfter)
        {
            //因为绘图结果的输出和输入需要交界一致，所以此函数切换成以
            //强制方式 调用当前View;
            GeoSigmaLib.FileMergeAfter(pView, filePath, layerAfter);
        }
        public void FileMergeBefore(string filePath, string layerBefore)
        {
            //因为绘图结果的输出和输入需要交界一致，所以此函数切换成以
            //强制方式 调用当前View;
            GeoSigmaLib.FileMergeBefore(pView, filePath, layerBefore);
        }

        public void ImageFileMerge(string fileName, bool onBottom,
            double locationX, double locationY, double endX, double endY, string layerName)
        {
            //因为绘图结果的输出和输入需要交界一致，所以此函数切换成以
            //强制方式 调用当前View;
            GeoSigmaLib.ImageFileMerge(pView, fileName, onBottom, locationX, locationY, endX, endY, layerName);
        }
        #endregion
        #region 以文本方式导入数据,弹出窗口保存数据
        // 导出绘图数据文件,而后续可以做为导入绘图数据使用;
        public void FileSaveView(string fileName)
        {
            // Writes the view's drawing data to fileName.
            GeoSigmaLib.FileSaveView(pView, fileName);
        }
        // 导出选择的绘图数据文件;
        public void FileSaveSelect(string fileName)
        {
            // Writes only the selected drawing data.
            GeoSigmaLib.FileSaveSelect(pView, fileName);
        }

        public bool BtnEnable()
        {
            // Returns a native flag used to enable buttons.
            return GeoSigmaLib.BtnEnable(pView);
        }
        public void FileSavePoint(string fileName)
        {
            // FileSavePoint, FileSaveCurve, FileSaveSolid, FileSaveText, FileSaveCleanCurve,
            // FileSaveToXyz and FileSaveToMark each write one kind of content to fileName.
            GeoSigmaLib.FileSavePoint(pView, fileName);
        }
        public void FileSaveCurve(string fileName)
        {
            GeoSigmaLib.FileSaveCurve(pView, fileName);
        }
        public void FileSaveSolid(string fileName)
        {
            GeoSigmaLib.FileSaveSolid(pView, fileName);
        }
        public void FileSaveText(string fileName)
        {
            GeoSigmaLib.FileSaveText(pView, fileName);
        }
        public void FileSaveCleanCurve(string fileName)
        {
            GeoSigmaLib.FileSaveCleanCurve(pView, fileName);
        }
        public void FileSaveToXyz(string fileName)
        {
            GeoSigmaLib.FileSaveToXyz(pView, fileName);
        }
        public void FileSaveToMark(string fileName)
        {
            GeoSigmaLib.FileSaveToMark(pView, fileName); 
        }
        public bool OnLButtonUpOther(double firstX, double firstY, double lastX, double lastY, IntPtr hdc)
        {
            // Coordinates are doubles, unlike the int mouse handlers.
            return GeoSigmaLib.OnLButtonUpOther(pView, firstX, firstY, lastX, lastY, hdc);
        }
        public void BtnOkSaveMarkToFile(string fileName, string symbolName)
        {
            // OK path of the save-mark dialog.
            GeoSigmaLib.BtnOkSaveMarkToFile(pView, fileName, symbolName);
        }
        public void BtnCancelSaveMarkToFile()
        {
            // Cancel path of the same dialog.
            GeoSigmaLib.BtnCancelSaveMarkToFile(pView); 
        }
        public string InputFile(string fileName)
        {
            // The file length is asked first so the buffer can be sized exactly.
            int len = GeoSigmaLib.GetFileLength(pView, fileName);
            byte[] arr = new byte[len];
            // The native call fills the array and returns how many bytes it wrote.
            int llen = GeoSigmaLib.InputFile(pView, fileName, arr);
            // Only the reported llen bytes are decoded, with Encoding.Default.
            return Encoding.Default.GetString(arr, 0, llen);
        }
        public string InsertChar(int nCharIndex, int nb)
        {
            //100k一般情况下是够用的
            byte[] arr = new byte[102400];
            // Fixed 102400-byte buffer; the returned length limits the decode.
            int len = GeoSigmaLib.InsertChar(pView, nCharIndex, nb, arr);
            return Encoding.Default.GetString(arr, 0, len);
        }
        public void GetCaretPos(out GeoSigmaLib.POINT point)
        {
            // Does not pass pView.
            GeoSigmaLib.GetCaretPos(out point);
        }

        public void ImportData(string data)
        {
            // Same ANSI buffer pattern as the layer style setters.
            IntPtr pBuff = Marshal.StringToHGlobalAnsi(data);
            int nLen = Encoding.Default.GetByteCount(data);
            GeoSigmaLib.ImportData(pView, pBuff, nLen);
            // Freed after the import call.
            Marshal.FreeHGlobal(pBuff);
        }

        public void ImportNormalPoint(string importData)
        {
            // MarshalHelper.Execute hands the lambda a buffer pointer and length, which are
            // forwarded with pView; the other Import methods below use the same form.
            MarshalHelper.Execute(importData,
                (pBuff, nLen) => GeoSigmaLib.ImportNormalPoint(pView, pBuff, nLen));

        }

        public void ImportScatterPoint(string importData)
        {
            MarshalHelper.Execute(importData,
                (pBuff, nLen) => GeoSigmaLib.ImportScatterPoint(pView, pBuff, nLen));
        }

        public void ImportCrossPoint(string importData) 
        {
            MarshalHelper.Execute(importData,
                (pBuff, nLen) => GeoSigmaLib.ImportCrossPoint(pView, pBuff, nLen));
        }

        public void ImportFractionPoint(String importData)
        {
            MarshalHelper.Execute(importData,
                (pBuff, nLen) => GeoSigmaLib.ImportFractionPoint(pView, pBuff, nLen));
        }

        public void ImportCurve(string importData, string selectType)
        {
            MarshalHelper.Execute(importData,
                (pBuff, nLen) => GeoSigmaLib.ImportCurve(pView, pBuff, nLen, selectType));
        }

        public void ImportOffestMethod(String importData)
        {
            MarshalHelper.Execute(importData,
                (pBuff, nLen) => GeoSigmaLib.ImportOffsetMethod(pView, pBuff, nLen));
        }

        public void ImportAverageFristMethod(string importData)
        {
            MarshalHelper.Execute(importData,
                (pBuff, nLen) => GeoSigmaLib.ImportAverageFirstMethod(pView, pBuff, nLen));
        }

        public void ImportAverageSecondMethod(string importData)
        {
            MarshalHelper.Execute(importData,
                (pBuff, nLen) => GeoSigmaLib.ImportAverageSecondMethod(pView, pBuff, nLen));
        }
        public void ImportWellPosition(string importData)
        {
            MarshalHelper.Execute(importData,
                (pBuff, nLen) => GeoSigmaLib.ImportWellPosition(pView, pBuff, nLen));
        }

        public void ImportWellPath(String importData, String selectType, int nMode)
        {
            MarshalHelper.Execute(importData,
                (pBuff, nLen) => GeoSigmaLib.ImportWellPath(pView, pBuff, nLen, selectType, nMode));
        }


        /// <summary>
        /// if "Filter.Result" set set 1 绘图
        /// if "Filter.Result" set set 2 体素
        /// </summary>                
        public int ImportTableData(int dataType, string data)
        {
            // dataType selects the kind of import, as described in the summary.
            return GeoSigmaLib.ImportTableData(pView, dataType, data);
        }

        /// <summary>
        /// 函数说明：将当前绘图窗口中的数据 按照层导出
        /// </summary>        
        public String ExportFiles(String layerName, int nMode)
        {
            // A null or empty layer name returns empty without a native call.
            if (layerName == null || layerName == string.Empty)
                return string.Empty;

            // The export runs first and returns the byte length of its output; this must come
            // before MemoCopyExportXml, which copies that output.
            int dataLenth = GeoSigmaLib.ExportFiles(pView, layerName, nMode);
            // A negative length returns empty; a length of 0 gives an empty array and an empty
            // string below.
            if (dataLenth < 0)           
                return string.Empty;
            byte[] data1 = new byte[dataLenth];
            // Copies the stored export into the sized array; no pView is passed.
            GeoSigmaLib.MemoCopyExportXml(data1);
            // Decodes exactly dataLenth bytes with Encoding.Default.
            return System.Text.Encoding.Default.GetString(data1, 0, dataLenth);
        }
        #endregion

        #region 状态栏窗体

        public void GetShowSize(ref int width, ref int height) {           
            // Fills width and height with the shown size.
            GeoSigmaLib.GetShowSize(pView, ref width, ref height);
        }
        public void UnitChange(int selectIndex)
        {
            // Changes the unit by its index in the selection list.
            GeoSigmaLib.UnitChange(pView, selectIndex);
        }

        public void GetMouseMoveXY(int x, int y, ref string mouseXY)
        {
            // Fixed 1024-byte buffer for the coordinate text.
            byte[] arr = new byte[1024];
            // If this instance has no view, one is created with CreateView and kept in pView, so
            // later calls use it.
            if (pView == IntPtr.Zero)
                pView = GeoSigmaLib.CreateView();
            // Returns the byte length written, which bounds the decode.
            int len = GeoSigmaLib.GetCoordinateXY(pView, x, y, arr);
            mouseXY = Encoding.Default.GetString(arr, 0, len);
        }
        public double GetRealDistance(int x1, int y1, int x2, int y2)
        {
            // Pixel endpoints in, real distance out.
            return GeoSigmaLib.GetRealDistance(pView, x1, y1, x2, y2);
        }

        public bool GetCurveAngleAndDistance(ref double angle, ref double distance)
        {
            // Fills angle and distance for the current curve.
            return GeoSigmaLib.GetCurveAngleAndDistance(pView, ref angle, ref distance);
        }
        #endregion

        #region 高亮
        public int Sigma_HighLightGraphItem(int mouseX, int mouseY, IntPtr screenHDC)
        {
            // Highlights the item under the mouse on the screen DC.
            return GeoSigmaLib.Sigma_HighLightGraphItem(pView, mouseX, mouseY, screenHDC);
        }
        public void Sigma_EndHighLightGraphItem()
        {
            // Ends the highlight started by Sigma_HighLightGraphItem.
            GeoSigmaLib.Sigma_EndHighLightGraphItem(pView);
        }
        public string Sigma_GetHighLightTip()
        {
            IntPtr name = IntPtr.Zero;
            // The length is in UTF-16 characters.
            int len = GeoSigmaLib.Sigma_GetHighLightTip(pView, out name);
            // An empty or failed tip gives an empty string through ByteToString.
            return ByteToString(name, len);
        }
        /// <summary>
        /// 将nint指针指向的信息中得到数据转换为字符串，目前全部按照
        /// unicode字符处理，所以占用2倍空间
        /// </summary>        
        private string ByteToString(IntPtr name, int len)
        {
            // A non-positive length or zero pointer gives an empty string without reading memory.
            if (len <= 0 || name == IntPtr.Zero)
                return string.Empty;

            // Converts characters to bytes: len 5 becomes 10 bytes, decoded back to 5 characters.
            len *= 2;
            byte[] b = new byte[len];
            Marshal.Copy(name, b, 0, len);
            // Decodes as UTF-16 little-endian.
            return System.Text.Encoding.Unicode.GetString(b);
        }


        #endregion

        #region 比例尺设置

        /// <summary>
        /// 添加比例尺 
        /// </summary>
        public int CreateProportion()
        {
            // Adds a proportion element through the view.
            return GeoSigmaLib.CreateProportion(pView);
        }

        /// <summary>
        /// 设置比例尺显示的长度
        /// </summary>        
        public int Proportion_ChangeScale(double length)
        {
            // Sets the displayed length.
            return GeoSigmaLib.Proportion_ChangeScale(pView, length);
        }

        /// <summary>
        /// 设置比例尺显示的高度
        /// </summary>
        public int Proportion_ChangeScaleHeight(double height)
        {
            // Sets the displayed height.
            return GeoSigmaLib.Proportion_ChangeScaleHeight(pView, height);
        }

        public int Proportion_ChangeNumber(int number)
        {
            // Returns -1 without a view, unlike the neighbouring Proportion_ methods.
            if (pView == IntPtr.Zero)
            {
                return -1;
            }
            return GeoSigmaLib.Proportion_ChangeNumber(pView, number);
        }

        /// <summary>
        /// 设置比例尺显示模式
        /// </summary>
        /// <param name="mode">比例尺显示模式：0-会随着比例而变化的比例尺（按实际长度显示）/1-不会随着比例而变化的比例尺（图幅上的比例尺）</param>

        public int Proportion_ChangeShowMode(int mode)
        {
            // mode is 0 or 1 as described in the param doc; the wrapper does not check it.
            return GeoSigmaLib.Proportion_ChangeShowMode(pView, mode);
        }

        /// <summary>
        /// 设置比例尺单位
        /// </summary>
        /// <param name="unit">比例尺单位</param>        
        public int Proportion_ChangeUnit(int unit)
        {
            // Unit code is passed through.
            return GeoSigmaLib.Proportion_ChangeUnit(pView, unit);
        }
        /// <summary>
        /// 设置比例尺背景颜色
        /// </summary>
        /// <param name="r">红色范围(0-255)</param>
        /// <param name="g">绿色范围(0-255)</param>
        /// <param name="b">兰色范围(0-255)</param>
        public int Proportion_ChangeColor(int r, int g, int b)
        {
            // Components are not range-checked here.
            return GeoSigmaLib.Proportion_ChangeColor(pView, r, g, b);
        }
        /// <summary>
        /// 设置比例尺的的文字大小
        /// </summary>        
        public int Proportion_ChangeTextScale(double scale)
        {
            // Scales the proportion's text size.
            return GeoSigmaLib.Proportion_ChangeTextScale(pView, scale);
        }

        /// <summary>
        /// 设置比例尺上方文字的对齐方式
        /// </summary>        
        public int Proportion_ChangeAlign(int align)
        {
            // Align code is passed through.
            return GeoSigmaLib.Proportion_ChangeAlign(pView, align);
        }

        /// <summary>
        /// 设置比例尺显示的文本高度
        /// </summary>        
        public int Proportion_ChangeTextHeight(int height)
        {
            // Text height in integer units.
            return GeoSigmaLib.Proportion_ChangeTextHeight(pView, height);
        }

        /// <summary>
        /// 设置比例尺显示的文本宽度 
        /// </summary>        
        public int Proportion_ChangeTextWidth(int width)
        {
            // Text width in integer units.
            return GeoSigmaLib.Proportion_ChangeTextWidth(pView, width);
        }

        /// <summary>
        /// 设置比例尺显示的文本高度是否独立
        /// </summary>        
        public int Proportion_ChangeTextHeightAlone(int alone)
        {
            // alone is an int flag.
            return GeoSigmaLib.Proportion_ChangeTextHeightAlone(pView, alone);
        }

        /// <summary>
        /// 曲线名称
        /// </summary>        
        public int Curve_SetName(string curveName)
        {
            // Sets the name of the current curve.
            return GeoSigmaLib.Curve_SetName(pView, curveName);
        }

        /// <summary>
        /// 设置比例尺的位置
        /// </summary>
        /// <param name="x">比例尺左下角坐标x</param>
        /// <param name="y">比例尺左下角坐标y</param>
        public int Proportion_ChangeCoordinate(double x, double y)
        {
            // x and y are the lower-left corner.
            return GeoSigmaLib.Proportion_ChangeCoordinate(pView, x, y);
        }


        /// <summary>
        /// 创建比例尺对象
        /// </summary>
        public int Proportion_Create()
        {
            // Creates the proportion object in the view.
            return GeoSigmaLib.Proportion_Create(pView);
        }

        /// <summary>
        /// 设置比例尺的各个属性
        /// </summary>        
        public void Proportion_SetParameter(ProportionData para)
        {
            // para is passed by ref to the native call.
            GeoSigmaLib.Proportion_SetParameter(pView, ref para);
        }

        /// <summary>
        /// 获取比例尺分母的大小
        /// </summary>        
        public int Proportion_GetScale()
        {
            // Returns the scale denominator.
            return GeoSigmaLib.Proportion_GetScale(pView);
        }

        /// <summary>
        /// 获取比例尺的详细信息
        /// </summary>                 
        public int Proportion_GetData(ref ProportionData data)
        {
            // Fills data with the proportion details.
            return GeoSigmaLib.Proportion_GetData(pView, ref data);
        }
        #endregion
        #region 网的设置

        /// <summary>
        /// 根据传入的gird的参数生成一个grid对象
        /// </summary>        
        public int RectangularCSGrid_Create(ref RectangularCSGridData data, IntPtr hDC) 
        {
            // data is by ref, so native code can update it while creating the grid.
            return GeoSigmaLib.RectangularCSGrid_Create(pView, ref data, hDC);
        }

        /// <summary>
        /// 获取网格的步长和范围，要求创建网格的对象当前是否显示         
        /// </summary>        
        public int RectangularCSGrid_GetStepAndRange(ref RectangularCSGridData data) 
        {
            // Returns -1 without a view.
            if (pView == IntPtr.Zero)
                return -1;

            return GeoSigmaLib.RectangularCSGrid_GetStepAndRange(pView, ref data);
        }
        /// <summary>
        /// 由传入的数据 ，获取网格的步长和范围     
        /// </summary>             
        public int GridGetStepAndRange(Double left, Double bottom, Double right, Double top, ref RectangularCSGridData data) 
        {                                   
            // Computes from the four bounds without the view.
            return GeoSigmaLib.GridGetStepAndRange(left, bottom, right, top, ref data);
        }

        public int IsProjectionState() 
        {
            // Returns the projection state code.
            return GeoSigmaLib.IsProjectionState(pView);                        
        }

        public int RectangularNetGrid_Create(ref RectangularCSGridData data, IntPtr hDC) 
        {
            // Net-grid counterpart of RectangularCSGrid_Create.
            return GeoSigmaLib.RectangularNetGrid_Create(pView, ref data, hDC); 
        }
        public int RectangularNetGrid_GetStepAndRange(ref RectangularCSGridData data) 
        {
            // Returns -1 without a view.
            if (pView == IntPtr.Zero)            
                return -1;
            
            return GeoSigmaLib.RectangularNetGrid_GetStepAndRange(pView, ref data);
        }
        public int NetGridGetStepAndRange(Double left, Double bottom, Double right, Double top, ref RectangularCSGridData data) 
        {            
            // Computes from the four bounds without the view.
            return GeoSigmaLib.NetGridGetStepAndRange(left, bottom, right, top, ref data);
        }

        #endregion
        #region Arc
        /// <summary>
        /// 设置当前圆弧选中类型
        /// </summary>        
        public int Arc_SetType(int type) 
        {
            // Sets the arc selection type.
            return GeoSigmaLib.Arc_SetType(pView, type);
        }
        #endregion

        #region 文本
        /// <summary>
        /// 计算当前文本占据的屏幕矩形区域，框住所有文字，可能出现部分文字部分矩形
        /// </summary>        
        public int Text_CalculateScreenRect(string elementData, ref double left, ref double top,
            ref double right, ref double bottom, ref double fontWidth, ref double fontHeight)
        {
            // Text is converted to a GBK native buffer; `using var` disposes it when the method
            // returns.
            using var nativeBuffer = new NativeTextBuffer(elementData, NativeTextBuffer.EncodingType.GBK);
            // Passes the buffer pointer and length, then fills the rectangle and the font width
            // and height.
            return GeoSigmaLib.Text_CalculateScreenRect(pView,
                nativeBuffer.Pointer, nativeBuffer.Length,
                ref left, ref top, ref right, ref bottom, ref fontWidth, ref fontHeight);
        }

        /// <summary>
        /// 设置文本信息，没有指定的属性不需要设置，会参考图层属性
        /// </summary>        
        public int Text_SetTextInfo(ref TextInformation info, IntPtr hDC)
        {
            // Unset fields fall back to layer properties, as the summary says.
            return GeoSigmaLib.Text_SetTextInfo(pView, ref info, hDC);
        }
        /// <summary>
        /// 在不改变文本内容的情况下更改字体属性
        /// </summary>        
        public int Text_SetFont(ref LogFont logFont) 
        {
            // Returns -1 without a view.
            if (pView == IntPtr.Zero)            
                return -1;
            
            return GeoSigmaLib.Text_SetFont(pView, ref logFont);
        }
        /// <summary>
        /// 获取显示的文本的字体信息
        /// </summary>        
        public int Text_GetFont(ref LogFont logFont)   
        {
            // Fills logFont with the current font.
            return GeoSigmaLib.Text_GetFont(pView, ref logFont);
        }
        /// <summary>
        /// 创建文本对象
        /// </summary>        
        public int Text_Create(string xmlData)
        {
            // GBK buffer disposed on return.
            using var nTextCmd = new NativeTextBuffer(xmlData, NativeTextBuffer.EncodingType.GBK);
            GeoSigmaLib.Text_Create(pView, nTextCmd.Pointer, nTextCmd.Length);
            // The native result is not used; this method always returns 1.
            return 1;
        }
        /// <summary>
        /// 计算要显示的所有文本的宽和高，只要有一个文本高度超过指定的
        /// 行高，宽高的计算就有可能不准确。
        /// </summary>        
        public int Sigma_CalculateTextSizeDisplayed(ref double xOut, ref double yOut) 
        {
            // Fills xOut and yOut with the computed size.
            return GeoSigmaLib.Sigma_CalculateTextSizeDisplayed(pView, ref xOut, ref yOut);
        }
        //函数说明: 设置当前显示的文本是否隐藏
        public void Sigma_ShowOrHideCurrentText(bool bShow) 
        {
            // bShow is passed through.
            GeoSigmaLib.Sigma_ShowOrHideCurrentText(pView, bShow);
        }
        /// <summary>
        /// 函数说明：获取当前显示的文本信息
        /// </summary>        
        public int Text_GetTextInfo(ref TextInformation pInfo) 
        {
            // Fills pInfo with the current text.
            return GeoSigmaLib.Text_GetTextInfo(pView, ref pInfo);
        }
        #endregion  


        #region 曲线接边

        public int BreakCurve_IsBreaked()
        {
            // Returns the native code for whether the curve is broken.
            return GeoSigmaLib.BreakCurve_IsBreaked(pView);
        }

        public int BreakCurve_GetSelectCount()
        {
            // Number of selected curves for the break operation.
            return GeoSigmaLib.BreakCurve_GetSelectCount(pView);
        }

        public bool BreakCurve_ExtendCurveFinished()
        {
            // Whether extending the curve has finished.
            return GeoSigmaLib.BreakCurve_ExtendCurveFinished(pView);
        }

        /// <summary>
        /// 绘制橡皮筋 
        /// </summary>        
        public void BreakCurveDirect_EreasRubberLine(IntPtr hdc)
        {
            // Draws the rubber band line for direct break editing.
            GeoSigmaLib.BreakCurveDirect_EreasRubberLine(pView, hdc);
        }
        #endregion

        #region 删除元素
        /// <summary>
        /// 设置当前选择方式
        /// </summary>        
        public int Delete_SetType(int type) 
        {
            // Sets the delete selection type.
            return GeoSigmaLib.Delete_SetType(pView, type);
        }

        /// <summary>
        /// 获取框选选中的元素的个数 
        /// </summary>        
        public int Delete_GetCountSelected() 
        {
            // Count of elements selected by the box.
            return GeoSigmaLib.Delete_GetCountSelected(pView);
        }
            
        /// <summary>
        ///     判断是否点退状态 
        /// </summary>        
        public int Delete_IsRegionSelected() 
        {
            // Returns the native region-selection flag.
            return GeoSigmaLib.Delete_IsRegionSelected(pView); }

        /// <summary>
        /// 删除当前文档中选中的元素
        /// </summary>        
        public void Sigma_Delete()
        {
            // Deletes the selection in the view.
            GeoSigmaLib.Sigma_Delete(pView);
        }
        #endregion
        #region 曲线整饰处理
        /// <summary>
        /// 设置曲线整饰处理类型        
        /// </summary>        
        public int ItemCurveProcess_SetType(int type)
        {
            // Sets the curve process type.
            return GeoSigmaLib.ItemCurveProcess_SetType(pView, type);
        }
        /// <summary>
        /// 获取没有命名的曲线
        /// </summary>        
        public int Curve_GetCurvesOfEmptyName(ref BufferAgency buffer)
        {
            // buffer is passed by ref and filled by native code.
            return GeoSigmaLib.Curve_GetCurvesOfEmptyName(pView, ref buffer);
        }

        /// <summary>
        /// 取指整饰结果 
        /// </summary>        
        public int ItemCurveProcess_GetResult() 
        {            
            // Returns the processing result code.
            return GeoSigmaLib.ItemCurveProcess_GetResult(pView);
        }

        /// <summary>
        /// 开始节点编辑        
        /// </summary>        
        public int EditCurve_BeginEdit(IntPtr hdc)
        {            
            // EditCurve_BeginEdit and EditCurve_EndEdit bracket a node-editing session, both
            // drawing through hdc.
            return GeoSigmaLib.EditCurve_BeginEdit(pView, hdc);
        }
        /// <summary>
        /// 结束节点编辑     
        /// </summary>        
        public int EditCurve_EndEdit(IntPtr hdc)
        {
            return GeoSigmaLib.EditCurve_EndEdit(pView, hdc);
        }
        /// <summary>
        /// 曲线名是否已经移动
        /// </summary>        
        public bool EditCurve_IsCurveNameMoved()
        {
            // Whether the curve's name was moved during editing.
            return GeoSigmaLib.EditCurve_IsCurveNameMoved(pView);
        }

        /// <summary>
        /// 获取当前选中曲线的节点坐标数      
        /// </summary>        
        public int CurveSelected_GetCountOfCoordinate() 
        {            
            // Number of nodes in the selected curve.
            return GeoSigmaLib.CurveSelected_GetCountOfCoordinate(pView);
        }

        public bool GetXy_ProjectionIsEmpty()
        {
            // Whether the view's Xy has no projection.
            return GeoSigmaLib.GetXy_ProjectionIsEmpty(pView);
        }
        /// <summary>
        /// 将对应XY坐标转回BL坐标
        /// </summary>
        public void CurveXY_EXChangeLatLong(ref double x, ref double y)
        {
            // Converts x and y in place back to latitude and longitude.
            GeoSigmaLib.CurveXY_EXChangeLatLong(pView, ref x, ref y);
        }

        /// <summary>
        /// 获取指定节点的坐标          
        /// </summary>               
        public int CurveSelected_GetCurveNode(int nodeIndex, ref CurveNode nodeOut) 
        {            
            // nodeOut is filled for nodeIndex.
            return GeoSigmaLib.CurveSelected_GetCurveNode(pView, nodeIndex, ref nodeOut);
        }
        /// <summary>
        /// 保存节点编辑信息到CSV文件         
        /// </summary>               
        public int CurveSelected_SaveNodeToCSVFile(string fileFullPath) 
        {
            // Writes the selected curve's nodes to fileFullPath.
            return GeoSigmaLib.CurveSelected_SaveNodeToCSVFile(pView, fileFullPath);
        }
        #endregion

        #region 查找替换

        /// <summary>
        /// 保存查替的查找结果到CSV文件        
        /// </summary>        
        public int FindReplacement_SaveFindAllResult(string fileFullPath)
        {
            // Writes the find-all results to fileFullPath.
            return GeoSigmaLib.FindReplacement_SaveFindAllResult(pView, fileFullPath);
        }
        #endregion

        #region 剪贴成图相关

        public int CopyAsImage_SetRange(int left, int right, int top, int bottom, IntPtr hdc)
        {
            // Note the argument order left, right, top, bottom, which differs from most rectangle
            // calls in this class.
            return GeoSigmaLib.CopyAsImage_SetRange(pView, left, right, top, bottom, hdc);
        }

        public int CopyAsImageEx_SetRange(int left, int right, int top, int bottom, IntPtr hdc)
        {
            // Same argument order as CopyAsImage_SetRange.
            return GeoSigmaLib.CopyAsImageEx_SetRange(pView, left, right, top, bottom, hdc);
        }
        /// <summary>
        /// 获取裁剪成图矩形
        /// </summary>        
        public void CopyAsImageEx_GetRange(ref double left, ref double right, ref double top, ref double bottom)
        {
            // Also in left, right, top, bottom order.
            GeoSigmaLib.CopyAsImageEx_GetRange(pView, ref left, ref right, ref top, ref bottom);
        }
        /// <summary>
        /// 将mouseX,mouseY处映射为TrackerHandle的句柄
        /// </summary>        
        public int CopyAsImageEx_GetTrackerHandleCursorType(int mouseX, int mouseY)
        {
            // Returns the handle code at the mouse position.
            return GeoSigmaLib.CopyAsImageEx_GetTrackerHandleCursorType(pView, mouseX, mouseY);
        }
        /// <summary>
        /// 清除掉裁剪成图的矩形框
        /// </summary>        
        public void CopyAsImageEx_Clear()
        {
            // Clears the crop rectangle.
            GeoSigmaLib.CopyAsImageEx_Clear(pView);
        }
        /// <summary>
        /// 拖拽矩形
        /// </summary>        
        public int CopyAsImageEx_TrackHandle(int handleIndex, int mouseX, int mouseY, IntPtr hdc)
        {
            // Drags handle handleIndex to the mouse position.
            return GeoSigmaLib.CopyAsImageEx_TrackHandle(pView, handleIndex, mouseX, mouseY, hdc);
        }
        /// <summary>
        /// 以裁切后的图形信息创建Bitmap图片并复制到剪切板中
        /// </summary>        
        public bool CopyAsImageEx_CopyRectToClipboard(double scale)
        {
            // scale is passed through; the result reports whether the clipboard copy succeeded.
            return GeoSigmaLib.CopyAsImageEx_CopyRectToClipboard(pView, scale);
        }
        /// <summary>
        /// 设置是否添加比例尺
        /// </summary>        
        public void CopyAsImageEx_SetProportionVisible(bool visible)
        {
            // Whether a proportion is added to the copied image.
            GeoSigmaLib.CopyAsImageEx_SetProportionVisible(pView, visible);
        }
        /// <summary>
        /// 是否添加网格
        /// </summary>        
        public void CopyAsImageEx_SetNetGridVisible(bool visible)
        {
            // Whether a net grid is added to the copied image.
            GeoSigmaLib.CopyAsImageEx_SetNetGridVisible(pView, visible);
        }
        /// <summary>
        /// 设置网格的样式
        /// </summary>        
        public void CopyAsImageEx_SetNetGridParameter(ref RectangularCSGridData data)
        {
            // Style of that grid, by ref.
            GeoSigmaLib.CopyAsImageEx_SetNetGridParameter(pView, ref data);
        }
        /// <summary>
        /// 刷新图片
        /// </summary>       
        public void CopyAsImageEx_Refresh(IntPtr hdc)
        {
            // Redraws the image through hdc.
            GeoSigmaLib.CopyAsImageEx_Refresh(pView, hdc);
        }
        /// <summary>
        /// 获取比例尺的样式
        /// </summary>        
        public int CopyAsImageEx_GetPropotion(ref ProportionData data)
        {
            // Fills data with the proportion style.
            return GeoSigmaLib.CopyAsImageEx_GetPropotion(pView, ref data);
        }

        /// <summary>
        /// 设置比例尺的样式
        /// </summary>        
        public void CopyAsImageEx_SetPropotion(ref ProportionData data)
        {
            // Sets the proportion style from data.
            GeoSigmaLib.CopyAsImageEx_SetPropotion(pView, ref data);
        }
        /// <summary>
        /// 把选取的矩形范围内的图像按裁剪后的图像进行绘制函数，
        /// 通过.XYJ或画图软件直接复制 .MARK的文档时调用
        /// </summary>        
        public void CopyAsImage_EraseTrackerForRange(IntPtr hmemdc)
        {
            // Draws into the memory DC given by the caller.
            GeoSigmaLib.CopyAsImage_EraseTrackerForRange(pView, hmemdc);
        }
        /// <summary>
        /// 在是否选中一定区域进行裁切和复制操作时,因为选择操作的上一步操作是
        /// 鼠标按下再释放，鼠标按下时,如果按下位置不在矩形区域内，会产生无选
        /// 中状态，则函数会返回失败（返回值为0），此函数用于判断是否成功
        /// </summary>        
        public int CopyAsImage_IsSuccess()
        {
            // Returns 0 when the last press left nothing selected, as the summary says.
            return GeoSigmaLib.CopyAsImage_IsSuccess(pView);
        }
        /// <summary>
        /// 获取鼠标光标类型于鼠标的位置相关
        /// </summary>        
        public int CopyAsImage_GetTrackerHandleCursorType(int mouseX, int mouseY)
        {
            // Returns the cursor type for the mouse position.
            return GeoSigmaLib.CopyAsImage_GetTrackerHandleCursorType(pView, mouseX, mouseY);
        }

        public int CopyAsImage_CopyWindow(int left, int right, int top, int bottom)
        {
            // Same left, right, top, bottom order as the other CopyAsImage calls.
            return GeoSigmaLib.CopyAsImage_CopyWindow(pView, left, right, top, bottom);
        }

        public int CopyAsImage_CopyAll()
        {
            // Copies everything.
            return GeoSigmaLib.CopyAsImage_CopyAll(pView);
        }
        #endregion  

        #region 曲线选取
        public int SelectSetCursor(int mouseX, int mouseY)
        {
            // Stays -1 if the native call writes nothing.
            int cursorType = -1;

            GeoSigmaLib.SelectSetCursor(pView, mouseX, mouseY, ref cursorType);
            return cursorType;
        }
        public int SelectGetHandle(int ptX, int ptY)
        {
            // Returned unchanged when there is no view or the native call writes nothing.
            int handleType = -1;
            //鼠标左键按下时改变光标形状，只处理不在绘图区域的操作
            if (pView == IntPtr.Zero)            
                return -1;

            // Fills handleType for the point.
            GeoSigmaLib.SelectGetHandle(pView, ptX, ptY, ref handleType);
            return handleType;
        }
        /// <summary>
        /// 获取选定元素所属的种类,可能的值有
        /// 元素类型定义				数值	说明
        /// SelectAll					-1  全部
        /// SelectInvalid				0	无效
        /// SelectCurve					1	线
        /// SelectPointAndText			2	点符和文字
        /// SelectFillSolid				3	填充
        /// SelectProportion			4	比例尺
        /// SelectGisCongridAction      5   Congrid
        /// SelectTextOnly              6   文本(独立文本框)
        /// </summary>
        public int Select_GetKindOfSelectedElement() 
        {
            // Returns a kind code from the table in the summary.
            return GeoSigmaLib.Select_GetKindOfSelectedElement(pView);
        }
        //判断当前选中元素矩形是移动还是缩放
        public bool SelectIsOnMoving()
        {
            // Whether the selection is being moved rather than resized.
            return GeoSigmaLib.SelectIsOnMoving(pView);
        }

        public void SelectMoveElementsTo(int x, int y)
        {
            // Moves the selection to pixel position x, y.
            GeoSigmaLib.SelectMoveElementsTo(pView, x, y);
        }

        public void SelectTransformElements(double startX, double startY, double endX, double endY)
        {
            // Applies the transform from the start point to the end point.
            GeoSigmaLib.SelectTransformElements(pView, startX, startY, endX, endY);
        }

        public void SelectGetTrackerRect(ref double left, ref double top, ref double right, ref double bottom)
        {
            // Fills the tracker rectangle.
            GeoSigmaLib.SelectGetTrackerRect(pView, ref left, ref top, ref right, ref bottom);
        }

        public void SelectDrawTrackPath(IntPtr hdc)
        {
            // Draws the track path through hdc.
            GeoSigmaLib.SelectDrawTrackPath(pView, hdc);
        }

        public bool SelectStatusChanged()
        {
            // Whether the selection state changed.
            return GeoSigmaLib.SelectStatusChanged(pView);
        }

        /// <summary>
        /// 判断选择的集合中所有元素是不是属于统一种类
        /// </summary>
        public bool SelectIsSameType()
        {
            // Whether all selected elements are of the same kind.
            return GeoSigmaLib.SelectIsSameType(pView);
        }

        /// <summary>
        /// 获取指定位置的元素，若指定位置的元素被选中，则会自动取消选中状态
        /// 此函数可以实现 微移元素
        /// </summary>
        public bool SelectGetElement(ref string elementData, ref Int64 position, bool allContent = false)
        {
            // isSelected = true picks the SelectGetElement branch, which can also update position.
            return SelectGetElementInner(pView, ref elementData, ref position, true, allContent);
        }

        public String GetElementByPosition(Int64 position, bool allContent = false)
        {
            // Positions of 0 or below return empty without a native call.
            if (position <= 0)
                return string.Empty;
            string elementData = string.Empty; 
            Int64 pBuff = 0;
            int nLen = 0;
            // A false result returns empty.
            if (!GeoSigmaLib.Select_GetElementByPosition(pView, ref pBuff, ref nLen, position, allContent)) 
                return string.Empty;
            // A zero length gives an empty string and nothing is freed.
            if (nLen > 0)
            {                 
                // Decodes with PtrToCharsetString, then frees the buffer.
                elementData = MarshalHelper.PtrToCharsetString(new IntPtr(pBuff), nLen);
                GeoSigmaLib.PointerFree(new IntPtr(pBuff));                
            }
            return elementData;
        }

        /// <summary>
        /// 获取框内所有设置类型的元素
        /// </summary>        
        public string GetElementsByRange(Int64 borderPos, string layerName, int elementType)
        {
            var drawer = new DrawerData(GetDrawerXy());
            // Works through a DrawerData over the view's Xy.
            return drawer.GetElementsByRange(borderPos, layerName, elementType);
        }

        public String GetElementByLocation(int locationX, int locationY)
        {
            string elementData = string.Empty;
            Int64 pBuff = 0;
            int nLen = 0;
            // Same success and length rules as GetElementByPosition, looked up by pixel location.
            if (!GeoSigmaLib.GetElementByLocation(pView, ref pBuff, ref nLen, locationX, locationY)) 
                return string.Empty;
            if (nLen > 0)
            {
                elementData = MarshalHelper.PtrToCharsetString(new IntPtr(pBuff), nLen);
                GeoSigmaLib.PointerFree(new IntPtr(pBuff));

            }
            return elementData;
        }
        /// <summary>
        /// 获取点符数据Z轴的范围
        /// </summary>        
        public bool SelectGetPointsZRange(ref double zMin, ref double zMax)
        {
            // Fills zMin and zMax from the selected points.
            return GeoSigmaLib.SelectGetPointsZRange(pView, ref zMin, ref zMax);
        }
        public bool SelectSetPointsColor(string colorData, double dWidth, double dHeight) 
        {            
            // Colours the selected points.
            return GeoSigmaLib.SelectSetPointsColor(pView, colorData, dWidth, dHeight);
        }

        /// <summary>
        /// 获取点的Z值范围，区别于SeleectGetPointsZRange，此方法不需要选中点
        /// </summary>        
        public bool GetPointsZRange(ref double zMin, ref double zMax)
        {
            // Fills the z range without needing a selection.
            return GeoSigmaLib.GetPointsZRange(pView, ref zMin, ref zMax);
        }        

        /// <summary>
        /// 建立的颜色对照表中存储的颜色是包含 Alpha量的，才需要len为7
        /// 否则，len一直都是设置为4
        /// 如果使用调色板中所有的颜色参照,锯齿间隔大小
        /// </summary>        
        public bool SetPointsColor(string colorData, double dWidth, double dHeight)
        {
            // Colours points without needing a selection.
            return GeoSigmaLib.SetPointsColor(pView, colorData, dWidth, dHeight);
        }

        public int SelectGetCount()
        {
            // Count of selected elements.
            return GeoSigmaLib.SelectGetCount(pView);
        }

        public bool SelectIsElementLocationChanged() 
        {
            // Whether a selected element was moved.
            return GeoSigmaLib.Select_IsElementLocationChanged(pView);
        }
        public int SelectGetElementType() 
        {
            // Type code of the selected element.
            return GeoSigmaLib.SelectGetElementType(pView);
        }

        public bool Select_GetElementByPosition(ref string elementData, Int64 position, bool allContent = false)
        {
            // isSelected = false picks the by-position branch; position goes in by value, so its
            // local copy is not written back.
            return SelectGetElementInner(pView, ref elementData, ref position, false, allContent);
        }

        /// <summary>
        /// Shared by SelectGetElement and Select_GetElementByPosition; the only difference is which
        /// native lookup runs.
        /// </summary>
        private bool SelectGetElementInner(IntPtr pView, ref string elementData, ref Int64 position, bool isSelected, bool allContent)
        {
            Int64 pBuff = 0;
            int nLen = 0;
            bool success = false;
            if (isSelected)
            {
                success = GeoSigmaLib.SelectGetElement(pView, ref pBuff, ref nLen, ref position, allContent);
            }
            else
            {
                success = GeoSigmaLib.Select_GetElementByPosition(pView, ref pBuff, ref nLen, position, allContent);
            }
            // On failure elementData stays as the caller passed it.
            if (!success)
                return false;
            // Success with no data gives an empty string and nothing to free.
            if (nLen == 0)
            {
                elementData = "";
            }
            else
            {                                
                // Decode first, then PointerFree, so the string no longer needs the native memory.
                elementData = MarshalHelper.PtrToCharsetString(new IntPtr(pBuff), nLen);
                GeoSigmaLib.PointerFree(new IntPtr(pBuff));
            }
            return true;
        }

        /// <summary>
        /// 获得选中的所有元素数据
        /// </summary>                 
        public bool SelectGetElements(ref string elementsData)
        {
            Int64 pBuff = 0;
            int nLen = 0;
            // Fills pBuff and nLen with all selected elements.
            GeoSigmaLib.Select_GetElements(pView, ref pBuff, ref nLen);            
            // A zero length returns false with elementsData unchanged.
            if (nLen == 0)
            {
                return false;
            }
            else 
            {                
                elementsData = MarshalHelper.PtrToCharsetString(new IntPtr(pBuff), nLen);
                GeoSigmaLib.PointerFree(new IntPtr(pBuff));                
            }
            return true;
        }
        /// <summary>
        /// 获取选中元素的数组
        /// </summary>                 
        public int SelectGetElementPositions(out Int64[] positions)
        {
            // count is filled by native code.
            var count = 0;
            IntPtr pList;

            // On failure positions is null, not empty, and 0 is returned.
            if (!GeoSigmaLib.SelectGetElementPositions(pView, out pList, ref count))
            {
                positions = null;
                return 0;
            }

            // Copies count Int64 values, then releases the native array with PointerArrayDelete.
            positions = new long[count];
            Marshal.Copy(pList, positions, 0, count);
            GeoSigmaLib.PointerArrayDelete(pList);

            return count;            
        }

        /// <summary>
        /// 绘图窗口矩形框选,返回选中元素的位置数组
        /// </summary>        
        public bool SelectByScreenRegion(double startX, double startY,
            double endX, double endY, bool add, out Int64[] positions)
        {
            var count = 0;            
            IntPtr pList;
            // add is passed through to the native selection.
            bool ret = GeoSigmaLib.SelectByScreenRegion(pView, startX, startY, endX, endY, add, out pList, ref count);
            // positions is null whenever count is 0, even if ret is true.
            if (count > 0)
            {
                positions = new long[count];
                // Copied before the native array is released.
                Marshal.Copy(pList, positions, 0, count);
                GeoSigmaLib.PointerArrayDelete(pList);
                return ret;
            }            
            positions = null;
            return ret;
        }

        /// <summary>
        /// 用于根据曲线选中
        /// </summary>        
        public int SelectInCurveRange() 
        {
            // Reads the SelectRange/Extension value, defaulting to 100.
            var extensionLen = GeoSigma.SigmaDrawerUtil.DrawerConfig.Instance.FindConfigValue<double>("SelectRange", "Extension", 100);
                                    
            // Within 0.01 of 100 the plain call is used.
            if (Math.Abs(extensionLen - 100) < 0.01)
                return GeoSigmaLib.SelectInCurveRange(pView);
                                    
            // Otherwise the value becomes a factor rounded to two places: 75 gives 0.75.
            var factor = Math.Round(extensionLen / 100, 2);
            // A factor above 1, for example from 150, selects nothing and returns 0.
            if (factor > 1)
                return 0;

            return GeoSigmaLib.SelectInCurveRangeEx(pView, factor);
        }

        public int SelectInCurveRange(DrawElementType elementType)
        {
            // This overload reads AreaFactor from the global config instead of DrawerConfig.
            var globalConfig = GeoSigma.SigmaDrawerUtil.DrawerGlobalConfig.Instance;
            // Without a config instance 0 is returned.
            if (globalConfig == null)
                return 0;

            var areaFactor = globalConfig.RangSelectNode.AreaFactor;

            //当比例是100时,保持之前逻辑不变.
            if (areaFactor.Equals(100))
                return GeoSigmaLib.SelectTypeInCurveRange(pView, (int)elementType);

            // 80 gives 0.8; the division is done in floating point and rounded to two places.
            var factor = Math.Round(globalConfig.RangSelectNode.AreaFactor / 100f, 2);
            // Above 1 returns 0 without selecting.
            if (factor > 1)
                return 0;

            return GeoSigmaLib.SelectTypeInCurveRangeEx(pView, (int)elementType, factor);
        }

        /// <summary>
        /// 选中属性相同的图像
        /// </summary>
        public int SelectSamePropertyElements()
        {
            // Selects elements with the same properties.
            return GeoSigmaLib.SelectSamePropertyElements(pView);
        }
       
        public void SelectSetTypes(int[] types)
        {
            // The count comes from the array.
            GeoSigmaLib.Select_SetTypes(pView, types, types.Length);
        }
         
        /// <summary>
        /// 保存选中元素为模板
        /// </summary>
        public bool SelectWriteTemplate(string outputFile)
        {
            // Writes the selection to outputFile as a template.
            return GeoSigmaLib.Select_WriteTemplate(pView, outputFile);
        }

        /// <summary>
        /// 获取指定位置的元素，若指定位置的元素被选中，则会自动取消选中状态
        /// 先通过SelectGetElementPosition获取选中的 position，此函数可用于修改其状态
        /// state =false 为显示，=true 为选中 
        /// </summary>
        public bool SelectSetElement(string elementData, Int64 position, bool state = true, double zmin = 0, double zmax = 0)
        {
            // Only negative positions are rejected; 0 is passed on.
            if (position < 0)
                return false;
            // GBK buffer disposed on return.
            using var nativeElement = new NativeTextBuffer(elementData, NativeTextBuffer.EncodingType.GBK);
            return GeoSigmaLib.SelectSetElement(pView, nativeElement.Pointer, nativeElement.Length, position, state, zmin, zmax);
        }

        public bool SetElementVisibility(bool visible, Int64 position)
        {
            // Parameter order differs from native: the wrapper takes visible first, native takes
            // position first.
            return GeoSigmaLib.SetElementVisibility(pView, position, visible);
        }
        #endregion

        public bool SelectRemoveCurveStyle(Int64 position, int index)
        {
            // Removes curve style index from the element at position.
            return GeoSigmaLib.SelectRemoveCurveStyle(pView, position, index); 
        }

        public bool SelectRemovePointStyle(Int64 position)
        {
            // Removes the element's point style.
            return GeoSigmaLib.SelectRemovePointStyle(pView, position); 
        }

        public bool SelectMoveUpCurveStyle(Int64 position, int index)
        {
            // Moves the element's curve style up.
            return GeoSigmaLib.SelectMoveUpCurveStyle(pView, position, index);
        }

        public bool SelectMoveDownCurveStyle(Int64 position, int index)
        {
            // Moves the element's curve style down.
            return GeoSigmaLib.SelectMoveDownCurveStyle(pView, position, index); 
        }

        public bool SelectCreateCurveStyle(Int64 position, CurveStyleType type, string data)
        {
            // Same ANSI buffer sequence as the layer style setters, for one element.
            IntPtr pBuff = Marshal.StringToHGlobalAnsi(data);
            int nLen = System.Text.Encoding.Default.GetByteCount(data);
            bool ret = GeoSigmaLib.SelectCreateCurveStyle(pView, position, (int)type, pBuff, nLen);
            Marshal.FreeHGlobal(pBuff);
            return ret;
        }
        public bool SelectCreatePointStyle(Int64 position, string data)
        {
            // Same sequence for the element's point style.
            IntPtr pBuff = Marshal.StringToHGlobalAnsi(data);
            int nLen = System.Text.Encoding.Default.GetByteCount(data);
            bool ret = GeoSigmaLib.SelectCreatePointStyle(pView, position, pBuff, nLen);
            Marshal.FreeHGlobal(pBuff);
            return ret;
        }

        /// <summary>
        /// 返回的内容是 Layer:\层名\层名, ...
        /// </summary>        
        public bool SelectGetLayerNames(out String layers)
        {
            Int64 pLayers = 0;
            int len = 0;
            // Fills pLayers and len.
            GeoSigmaLib.SelectGetLayerNames(pView, ref pLayers, ref len);
            // A zero length returns false with an empty string.
            if (len == 0)
            {
                layers = string.Empty;
                return false;
            }

            byte[] arr = new byte[len];
            // Copies len bytes and decodes with Encoding.Default before releasing with
            // PointerArrayDelete.
            Marshal.Copy((IntPtr)pLayers, arr, 0, len);
            layers = Encoding.Default.GetString(arr);
            GeoSigmaLib.PointerArrayDelete((IntPtr)pLayers);
            return true;
        }
        /// <summary>
        /// 获得当前指定元素的层名，如果为 BorderLayer/FaultLayer/WellLayer,
        /// 则函数会返回 非 Layer：\ 开头的 字符串，否则以 Layer:\ 开头 
        /// </summary>        
        public bool SelectGetLayerName(Int64 position, out String layer)
        {
            // 1024-character buffer; the size passed is Capacity + 1.
            StringBuilder layerBuilder = new StringBuilder(1024);
            bool ret = GeoSigmaLib.SelectGetLayerName(pView, position, layerBuilder, layerBuilder.Capacity + 1);
            // The out string is built as "Layer:\" followed by the buffer text whatever ret is.
            layer = $"Layer:\\{layerBuilder}";
            return ret;
        }
        /// <summary>
        /// 调整图层的顺序
        /// </summary>        
        public bool SelectSetLayerByName(Int64 position, string layer)
        {
            // Sets the element's layer by name.
            return GeoSigmaLib.SelectSetLayerByName(pView, position, layer);
        }
        public bool SelectChangeToLayer(string layer)
        {
            // Moves the selection to layer.
            return GeoSigmaLib.SelectChangeToLayer(pView, layer);
        }
        public int Select_ByNames(String nameData)
        {
            // Selects by names given in nameData.
            return GeoSigmaLib.Select_ByNames(pView, nameData);
        }
        public int Select_SelectAll()
        {
            // Select_SelectAll and Select_ClearAll select or clear everything.
            return GeoSigmaLib.Select_SelectAll(pView);
        }

        public int Select_ClearAll()
        {
            return GeoSigmaLib.Select_ClearAll(pView); 
        }

        public int Select_SelectAllByKind(int kind)
        {
            // Selects all elements of a kind.
            return GeoSigmaLib.Select_SelectAllByKind(pView, kind);
        }
        public int Select_PointCount()
        {
            // Point count in the selection.
            return GeoSigmaLib.Select_PointCount(pView); 
        }

        public void Select_ReloadTrack()
        {
            // Reloads the tracker.
            GeoSigmaLib.Select_ReloadTrack(pView);
        }

        public int Select_EnableTracker(int bEnable)
        {
            // bEnable is an int flag.
            return GeoSigmaLib.Select_EnableTracker(pView, bEnable);
        }

        public int Select_SelectOneGraph(Int64 position)
        {
            // Selects only the element at position.
            return GeoSigmaLib.Select_SelectOneGraph(pView, position);
        }

        public Int64 Select_CreateGroup()
        {
            // Stays 0 if no group is created.
            Int64 position = 0;
            GeoSigmaLib.Select_CreateGroup(pView, ref position);
            return position;
        }

        /// <summary>
        /// 解散所有组
        /// </summary>        
        public bool Select_UngroupAll(ref int layerCount)
        {
            // layerCount is filled by native code.
            return GeoSigmaLib.Select_UngroupAll(pView, ref layerCount);
        }

        public bool Select_SaveSelectKml(Int64 position, string path)
        {
            // Writes the element to path as KML.
            return GeoSigmaLib.Select_SaveSelectKml(pView, position, path);
        }

        public bool Select_DisperseMetaEmf(Int64 position, Int64 timestamp)
        {
            // timestamp is passed through.
            return GeoSigmaLib.Select_DisperseMetaEmf(pView, position, timestamp);
        }

        /// <summary>
        /// 替换为新的网格
        /// </summary>
        public bool Select_ReplaceMesh(string meshFile, Int64 oldMeshPos, ref Int64 newMeshPos)
        {
            // newMeshPos receives the new mesh position.
            return GeoSigmaLib.Select_ReplaceMesh(pView, meshFile, oldMeshPos, ref newMeshPos);
        }

        public bool HasMeshState(Int64 oldMeshPos)
        {
            // Whether the mesh at oldMeshPos has state.
            return GeoSigmaLib.HasMeshState(pView, oldMeshPos);
        }

        public bool Select_CreateMeshColorBar(
            [In] ColorPoint[] colorPoints,
            int length,
            string colorPath,
            string xmlPath,
            double minz,
            double maxz)
        {
            // length is passed separately from the array.
            return GeoSigmaLib.Select_CreateMeshColorBar(pView, colorPoints, length, colorPath, xmlPath, minz, maxz);
        }

        /// <summary>
        /// 提取选中元素的属性
        /// </summary>        
        public bool Select_CreateColorBarData(Int64 oldMeshPos, [Out] ColorPoint[] colorPoints,
            int numColors, ref int vSize, double zmin, double zmax, int colorType, int sortType)
        {
            // colorPoints is filled by native code; vSize reports the used size.
            return GeoSigmaLib.Select_CreateColorBarData(pView, oldMeshPos, colorPoints, numColors, ref vSize, zmin, zmax,
                colorType, sortType);
        }
        /// <summary>
        /// 创建替换网格
        /// </summary>        
        public bool Select_CreateReplaceMesh(
            Int64 lstImagePos,
            ref Int64 newMeshPos,
            int colorNum,
            double gridZmin,
            double gridZmax,
            int numX,
            int numY,
            double dLocationX,
            double dLocationY,
            double dDeltX,
            double dDeltY,
            double dMaxX,
            double dMaxY,
            [In] ColorPoint[] colorPoints,
            [In] ColorPoint[] colorListPoints,
            int colorListNum)
        {
            // All parameters pass through; colorListNum gives the length of colorListPoints.
            return GeoSigmaLib.Select_CreateReplaceMesh(pView, lstImagePos, ref newMeshPos, colorNum, gridZmin, gridZmax,
                numX, numY, dLocationX, dLocationY, dDeltX, dDeltY, dMaxX, dMaxY,
                colorPoints, colorListPoints, colorListNum);
        }

        public bool Select_ReselectByPosition(Int64 posNew)
        {
            // Reselects by the new position.
            return GeoSigmaLib.Select_ReselectByPosition(pView, posNew);
        }

        public string GetSelectedNames()
        {
            // The native result is read as UTF-16, then freed as a BSTR.
            IntPtr pBstr = GeoSigmaLib.GetSelectedNames(pView);            
            var names = Marshal.PtrToStringUni(pBstr);
            Marshal.FreeBSTR(pBstr);
            return names;
        }        

        public int CreateVoronoi()
        {
            // Public name CreateVoronoi maps to VoronoiCreateMap.
            return GeoSigmaLib.VoronoiCreateMap(pView);
        }

        public int CreateDelaunay()
        {
            // Public name CreateDelaunay maps to DelaunayCreateMap.
            return GeoSigmaLib.DelaunayCreateMap(pView); 
        }

        /// <summary>
        /// 简化选中的点
        /// </summary>        
        public int SimplifySelectPoints(double minSpacing) 
        {
            // minSpacing is passed through.
            return GeoSigmaLib.SimplifySelectPoints(pView, minSpacing);
        }

        public bool GetDataByLayer(string layerName, ref string elementsData)
        {
            Int64 pBuff = 0;
            int nLen = 0;
            // Fills pBuff and nLen for the layer.
            GeoSigmaLib.GetDataByLayer(pView, layerName, ref pBuff, ref nLen);            
            // A zero length returns false with elementsData unchanged.
            if (nLen == 0)
            {
                return false;
            }
            byte[] arr = new byte[nLen];
            Marshal.Copy((IntPtr)pBuff, arr, 0, nLen);
            // Encoding.Default decode, then PointerFree.
            elementsData = Encoding.Default.GetString(arr);
            GeoSigmaLib.PointerFree((IntPtr)pBuff);
            return true;
        }

        /// <summary>
        /// 修改选中元素的名字        
        /// </summary>        
        public int RenameElement(string oldName, string newName, string layerName)
        {
            // Renames matching elements in layerName.
            return GeoSigmaLib.RenameElement(pView, oldName, newName, layerName);
        }

        /// <summary>
        /// 修改绘制曲线的绘图样式
        /// </summary>                 
        public int ResetCurveStyle(string curveName, string layerName, int type, string styleData)
        {
            // Same ANSI buffer sequence.
            IntPtr pBuff = Marshal.StringToHGlobalAnsi(styleData);
            int nLen = Encoding.Default.GetByteCount(styleData);
            var ret = GeoSigmaLib.ResetCurveStyle(pView, curveName, layerName, type, pBuff, nLen);
            Marshal.FreeHGlobal(pBuff);
            return ret;
        }

        /// <summary>
        /// 6个功能
        /// </summary>        
        public int Alignment_Align(int alignmentType) 
        {
            // Alignment type code passed through.
            return GeoSigmaLib.Alignment_Align(pView, alignmentType);
        }
        /// <summary>
        /// 显示顺序调整。0-选中元素按照绘制顺序前置；1-选中元素按照绘制顺序后置；2-
        /// 选中元素按绘制顺序提层一级；3-选中元素按绘制顺序下降一级
        /// </summary>        
        public int DisplayOrder_Set(int order) 
        {
            // Order codes 0 to 3 as in the summary.
            return GeoSigmaLib.DisplayOrder_Set(pView, order);
        }
        /// <summary>
        /// 函数说明：添加选中元素的镜像，左右方向
        /// </summary>        
        public int HorizontalMirror() 
        {
            // Mirrors the selection left to right.
            return GeoSigmaLib.HorizontalMirror(pView);
        }
        /// <summary>
        /// 函数说明：添加选中元素的镜像，上下方向
        /// </summary>        
        public int VerticalMirror() 
        {
            // Mirrors the selection top to bottom.
            return GeoSigmaLib.VerticalMirror(pView);
        }

        public int TestMouseMove(IntPtr hdcMem ,int mouseX, int mouseY) 
        {
            // Test mouse move drawing through hdcMem.
            return GeoSigmaLib.TestMouseMove(pView, hdcMem,mouseX, mouseY);
        }
        /// <summary>
        /// 选中元素的个数， 该函数同SelectGetCount()
        /// </summary>        
        public int ItemSelectElement_GetCountSelected()
        {
            // Same count as SelectGetCount.
            return GeoSigmaLib.ItemSelectElement_GetCountSelected(pView);
        }
        /// <summary>
        /// 绘制第一条选中的联系曲线 （当选中曲线的时候有效）
        /// </summary>        
        public int Select_HightLightFirstCurve(IntPtr hdc)
        {
            // Highlights the first selected curve.
            return GeoSigmaLib.Select_HightLightFirstCurve(pView, hdc);
        }
        /// <summary>
        /// 打印
        /// </summary>        
        public int GeoSigma_Print(IntPtr hdc, int left, int top, int right, int bottom)
        {
            // Prints to hdc within the rectangle.
            return GeoSigmaLib.GeoSigma_Print(pView, hdc, left, top, right, bottom);
        }
        /// <summary>
        /// 获取当前绘图视图的平移、缩放参数         
        /// </summary>        
        public int GetViewFactors(ref ViewFactor factorsOut)
        {
            // Fills factorsOut.
            return GeoSigmaLib.GetViewFactors(pView, ref factorsOut);
        }  

        /// <summary>
        /// 设置当前绘图视图的平移、缩放参数
        /// </summary>        
        public int SetViewFactor(double offsetX,double offsetY,double zoomFactor) 
        {
            // Wrapper name SetViewFactor maps to native SetViewFactors.
            return GeoSigmaLib.SetViewFactors(pView, offsetX, offsetY, zoomFactor);
        }
        /// <summary>
        /// 由屏幕坐标值 来设定平移 和缩放参数        
        /// </summary>        
        public int SetViewScreenFactors(double offsetX, double offsetY, double zoomFactor) 
        {
            // Screen-based offsets and zoom.
            return GeoSigmaLib.SetViewScreenFactors(pView, offsetX, offsetY, zoomFactor);
        }
        /// <summary>
        /// 设置页边距        
        /// </summary>        
        public int GeoSigma_SetPageMargins(int topPageMargin, int bottomPageMargin, int leftPageMargin, int rightPageMargin) 
        {
            // Native order is top, bottom, left, right; this method always returns 1.
            GeoSigmaLib.GeoSigma_SetPageMargins(pView, topPageMargin, bottomPageMargin, leftPageMargin, rightPageMargin);
            return 1;
        }
        /// <summary>
        /// 获取页边距        
        /// </summary>        
        public int GeoSigma_GetPageMargins(out int top, out int bottom, out int left, out int right) 
        {
            // Zeroed first; always returns 1.
            top = bottom = left = right = 0;
            GeoSigmaLib.GeoSigma_GetPageMargins(pView, out top, out bottom, out left, out right);
            return 1;
        }
        /// <summary>
        /// 开启打印预览模式        
        /// </summary>        
        public int PreviewPrint_Start() 
        {            
            // PreviewPrint_Start and PreviewPrint_End bracket preview mode.
            return GeoSigmaLib.PreviewPrint_Start(pView);
        }
        /// <summary>
        /// 关闭打印预览模式        
        /// </summary>        
        public int PreviewPrint_End() 
        {
            return GeoSigmaLib.PreviewPrint_End(pView);
        }
        /// <summary>
        /// 打印预览时平移操作         
        /// </summary>        
        public int Print_ViewMouseDown(int mouseX, int mouseY) 
        {
            // Print_ViewMouseDown, Print_ViewMouseMove and Print_ViewMouseUp pan the preview in
            // sequence.
            return GeoSigmaLib.Print_ViewMouseDown(pView, mouseX, mouseY);
        }
        /// <summary>
        /// 打印预览平移        
        /// </summary>        
        public int Print_ViewMouseMove(int mouseX, int mouseY) 
        {            
            return GeoSigmaLib.Print_ViewMouseMove(pView, mouseX, mouseY);
        }
        /// <summary>
        /// 打印预览平移结束        
        /// </summary>        
        public int Print_ViewMouseUp(int mouseX,int mouseY) 
        {
            return GeoSigmaLib.Print_ViewMouseUp(pView, mouseX, mouseY);
        }
        /// <summary>
        /// 打印预览时视图完全铺满        
        /// </summary>        
        public int Print_ViewAll() 
        {
            // Fits the preview.
            return GeoSigmaLib.Print_ViewAll(pView);
        }
        /// <summary>
        /// 设置打印预览的虚拟显示区域, 未设置时采用的是当前绘图窗口的大小        
        /// </summary>        
        public int Print_SetScreenRect(int width, int height) 
        {
            // Virtual area size in pixels.
            return GeoSigmaLib.Print_SetScreenRect(pView, width, height);
        }
        /// <summary>
        /// 获取打印区域和真实地物之间相交区域的分区数 row-返回行数 col-返回列数
        /// </summary>        
        public int Print_GetNumberOfPartition(out int row, out int col, int overlapWidth) 
        {            
            // overlapWidth passed through; row and col are filled.
            return GeoSigmaLib.Print_GetNumberOfPartition(pView, out row, out col, overlapWidth);            
        }
        /// <summary>
        /// 按照分区的结果进行分区输出到同一张图像的不同区域        
        /// </summary>        
        public int Print_Part(ref PrintPartition partition) 
        {
            // partition by ref.
            return GeoSigmaLib.Print_Part(pView, ref partition);
        }
        /// <summary>
        /// 设置自定义打印分辨率 
        /// </summary>        
        public int SetCustomDPI(double dpi) 
        {
            // dpi passed through.
            return GeoSigmaLib.SetCustomDPI(pView, dpi);
        }
        /// <summary>
        /// 改变当前视图原点的位置        
        /// </summary>        
        public int OffsetPix(int offsetX, int offsetY) 
        {            
            // Pixel offset of the view origin.
            return GeoSigmaLib.OffsetPix(pView, offsetX, offsetY);
        }
        /// <summary>
        /// 获取XYScale;
        /// </summary>        
        public int GetXYScale(out double xsOut, out double ysOut) 
        {
            // Zeroed before the native call.
            xsOut = ysOut = 0.0;
            return GeoSigmaLib.GetXYScale(pView, out xsOut, out ysOut);
        }
        /// <summary>
        /// 设置XYScale;
        /// </summary>        
        public int SetXYScale(double xs, double ys) 
        {
            // Sets the x and y scales.
            return GeoSigmaLib.SetXYScale(pView, xs, ys);
        }
        /// <summary>
        /// 获取XY方向Unit
        /// </summary>        
        public int GetXYUnit(out int xUnitOut, out int yUnitOut)
        {
            // Zeroed before the native call.
            xUnitOut = yUnitOut = 0;
            return GeoSigmaLib.GetXYUnit(pView, out xUnitOut, out yUnitOut);
        }
        
        /// <summary>
        /// 设置Unit方向Unit
        /// </summary>        
        public int SetXYUnit(int xUnit, int yUnit) 
        {
            // Sets the x and y units.
            return GeoSigmaLib.SetXYUnit(pView, xUnit, yUnit);
        }

        public bool MarkLoopName(StringBuilder idList, StringBuilder nameList) 
        {            
            // Both buffers are passed with Capacity + 1 as their size.
            return GeoSigmaLib.MarkLoopName(pView, idList, idList.Capacity + 1, nameList, nameList.Capacity + 1);
        }
        public void MarkLoopName(string markId, string markName)
        {

        }

        public static bool MarkLibraryLoopName(StringBuilder pathList)
        {
            // Capacity + 1 size, like LoadSymbolTree.
            return GeoSigmaLib.MarkLibraryLoopName(pathList, pathList.Capacity + 1);
        }

        public static bool MarkLibraryLoopMark(String path, StringBuilder idList, StringBuilder nameList) 
        {
            // Capacity + 1 size for both buffers.
            return GeoSigmaLib.MarkLibraryLoopMark(path, idList, idList.Capacity + 1, nameList, nameList.Capacity + 1);
        }
        public bool MarkCopyLibraryToDocument(String id) 
        {
            // Copies the library mark id into the document.
            return GeoSigmaLib.MarkCopyLibraryToDocument(pView, id);
        }

        public static bool MarkLibraryDrawByName(string id, IntPtr dc, int cx, int cy)
        {
            // Static draw from the library.
            return GeoSigmaLib.MarkLibraryDrawByName(id, dc, cx, cy);
        }
        public bool MarkDrawByName(string id, IntPtr dc, int cx, int cy) 
        {
            // Draws from the document.
            return GeoSigmaLib.MarkDrawByName(pView, id, dc, cx, cy);
        }
        public static bool MarkLibraryNewSymbol(string id, IntPtr dc, int cx, int cy)
        {
            // Static; creates a new library symbol.
            return GeoSigmaLib.MarkLibraryNewSymbol(id, dc, cx, cy);
        }


        /// <summary>
        /// 擦除跟踪方框 
        /// </summary>        
        public int Select_EreaseTracker(IntPtr hdc)
        {
            // Erases the tracker through hdc.
            return GeoSigmaLib.Select_EreaseTracker(pView, hdc);
        }

        /// <summary>
        /// 绘制曲线节点句柄 
        /// </summary>        
        public int CurveEditNode_Draw(IntPtr hdc) 
        {
            // Draws node handles.
            return GeoSigmaLib.CurveEditNode_Draw(pView, hdc);
        }
        /// <summary>
        /// 擦除曲线的节点句柄
        /// </summary>        
        public void CurveEditNode_EreaseHandles(IntPtr hdc)
        {
            // Erases node handles.
            GeoSigmaLib.CurveEditNode_EreaseHandles(pView, hdc);
        }
        /// <summary>
        /// 获取鼠标位置处的曲线节点
        /// </summary>        
        public int CurveEditNode_GetNodeSelected(int mouseX, int mouseY) 
        {            
            // Node index at the mouse position.
            return GeoSigmaLib.CurveEditNode_GetNodeSelected(pView, mouseX, mouseY);
        }
        /// <summary>
        /// 添加节点
        /// </summary>        
        public int CurveEditNode_AddNode(int mouseX, int mouseY) 
        {
            // Adds a node at the mouse position.
            return GeoSigmaLib.CurveEditNode_AddNode(pView, mouseX, mouseY); 
        }
        /// <summary>
        /// 删除节点
        /// </summary>        
        public int CurveEditNode_DeleteNode(int mouseX, int mouseY) 
        {
            // Deletes the node at the mouse position.
            return GeoSigmaLib.CurveEditNode_DeleteNode(pView, mouseX, mouseY);
        }

        public int CurveEditNode_GetCursorTpye(int mouseX, int mouseY) 
        {
            // Cursor type at the mouse position.
            return GeoSigmaLib.CurveEditNode_GetCursorTpye(pView, mouseX, mouseY);
        }

        public int CurveEditNode_GetCountOfNode() 
        {
            // Node count of the curve being edited.
            return GeoSigmaLib.CurveEditNode_GetCountOfNode(pView); 
        }

        public void CurveEditNode_EnableMulDelete(bool enable)
        {
            // Enables deleting several nodes at once.
            GeoSigmaLib.CurveEditNode_EnableMulDelete(pView, enable);
        }

        /// <summary>
        /// 获取当前视图的地图投影信息         
        /// </summary>        
        public int Projection_GetParameter(ref SigmaProjectionParameter para)
        {
            // Fills para.
            return GeoSigmaLib.Projection_GetParameter(pView, ref para);
        }

        /// <summary>
        /// 根据经纬度自动获取系统中默认带号对应的地图投影         
        /// </summary>        
        public int Projection_GetDefaultParameter(ref SigmaProjectionParameter para) 
        {
            // Fills para with the default projection.
            return GeoSigmaLib.Projection_GetDefaultParameter(pView, ref para);
        }
        /// <summary>
        /// 设置当前视图的地图投影信息         
        /// </summary>        
        public int Projection_SetParameter(SigmaProjectionParameter para)
        {
            // para passed by value.
            return GeoSigmaLib.Projection_SetParameter(pView, para);
        }
        /// <summary>
        /// 更改地图投影         
        /// </summary>        
        public int Projection_Change(ref SigmaProjectionParameter para) 
        {
            // para by ref.
            return GeoSigmaLib.Projection_Change(pView, ref para);
        }
        /// <summary>
        /// 将其他信息转为字符串        
        /// </summary>        
        public int Projection_GetOtherStr(ref SigmaProjectionParameter para, byte[] other) 
        {            
            // other is a caller-supplied byte buffer filled by native code.
            return GeoSigmaLib.Projection_GetOtherStr(pView, ref para, other);
        }
        /// <summary>
        /// 将投影转为字符串         
        /// </summary>        
        public int Projection_GetProjectString(ref SigmaProjectionParameter para, byte[] projectByts)
        {
            // projectByts is a caller-supplied buffer.
            return GeoSigmaLib.Projection_GetProjectString(pView, ref para, projectByts);
        }
        /// <summary>
        /// 将字符串转为其他信息         
        /// </summary>        
        public int Projection_FillOtherParameter(ref SigmaProjectionParameter para, string otherString) 
        {
            // Fills para from otherString.
            return GeoSigmaLib.Projection_FillOtherParameter(pView, ref para, otherString);
        }
        /// <summary>
        /// 返回当前视图是否存在地图投影
        /// true 不存在, false 存在
        /// </summary>        
        public bool Projection_IsEmpty() 
        {
            // A native 0 returns false, meaning a projection exists; any other value returns true.
            if (GeoSigmaLib.Projection_IsEmpty(pView) == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 更改图面方向，将XolYmap变成YolXmap         
        /// </summary>        
        public int GeoSigma_ExchangeXY()
        {
            // Swaps the map's X and Y axes.
            return GeoSigmaLib.GeoSigma_ExchangeXY(pView);
        }
        /// <summary>
        /// 设置字体大小         
        /// </summary>        
        public int GeoSigma_ScaleFont(bool bBig)
        {
            // true becomes 1, false 0.
            int flag = 0;
            if (bBig)
            {
                flag = 1;
            }

            return GeoSigmaLib.GeoSigma_ScaleFont(pView, flag);
        }
        /// <summary>
        /// 曲线接边         
        /// </summary>        
        public int DrawerCurveConnect(string layerName, bool deleteOrignalCurves)
        {
            // deleteOrignalCurves passed through.
            return GeoSigmaLib.DrawerCurveConnect(pView, layerName, deleteOrignalCurves);
        }
        /// <summary>
        /// 曲线加密        
        /// </summary>        
        public int Curve_IncreaseDensityNode(int mode, double step, int rounding)
        {
            // mode, step and rounding passed through.
            return GeoSigmaLib.Curve_IncreaseDensityNode(pView, mode, step, rounding);
        }
        /// <summary>
        /// 曲线去冗        
        /// </summary>        
        public int Curve_Redundance(double tolerance)
        {
            // tolerance passed through.
            return GeoSigmaLib.Curve_Redundance(pView, tolerance);
        }

        /// <summary>
        /// 曲线光顺    
        /// </summary>
        /// <param name="mode">处理方式有下面两种情况： 0-按节点处理/1-按长度处理</param>
        /// <returns>=0-成功/<0-失败:</returns>
        public int Curve_Smooth(int mode, double step) 
        {
            // Returns 0 on success and negative on failure, per the doc.
            return GeoSigmaLib.Curve_Smooth(pView, mode, step);
        }

        public int Curve_AutoJoin(double maxError, bool onlySameName = false)
        {
            // onlySameName defaults to false.
            return GeoSigmaLib.Curve_AutoJoin(pView, maxError, onlySameName);
        }

        /// <summary>
        /// 圆弧段转为曲线 
        /// </summary>        
        public int Curve_ArcToCurve(double step)
        {
            // step passed through.
            return GeoSigmaLib.Curve_ArcToCurve(pView, step);
        }

        /// <summary>
        /// 裁切线外  
        /// </summary>        
        public int Cut_CutOutByRect() 
        {
            // Cuts outside the rectangle.
            return GeoSigmaLib.Cut_CutOutByRect(pView);
        }
        /// <summary>
        /// 裁切线内 
        /// </summary>        
        public int Cut_CutInByRect() 
        {
            // Cuts inside the rectangle.
            return GeoSigmaLib.Cut_CutInByRect(pView);
        }
        /// <summary>
        /// 裁切线外目标元素的个数获得        
        /// </summary>        
        public int CutOut_GetCountOfPickup(){
            // Count of targets outside.
            return GeoSigmaLib.CutOut_GetCountOfPickup(pView);
        }
        /// <summary>
        /// 裁切线内目标元素的个数获得        
        /// </summary>        
        public int CutIn_GetCountOfPickup() 
        {
            // Count of targets inside.
            return GeoSigmaLib.CutIn_GetCountOfPickup(pView);
        }
          
        /// <summary>
        /// 计算曲面体积        
        /// </summary>        
        public int Surface_CalculateVolume(int mouseX, int mouseY, int mode,out double z, out double volume) 
        {
            // Outputs zeroed before the call.
            z = volume = 0.0;
            return GeoSigmaLib.Surface_CalculateVolume(pView, mouseX, mouseY, mode, out z, out volume);
        }
        /// <summary>
        /// 获取selt选中的元素的Z值（需要指定Z坐标值计算）
        /// </summary>        
        public int Surface_SetZValue(int mouseX,int mouseY,int zMode,double zIn)
        {
            // zIn passed with zMode.
            return GeoSigmaLib.Surface_SetZValue(pView, mouseX, mouseY, zMode, zIn);
        }

        /// <summary>
        /// 网格元素信息获得        
        /// </summary>                       
        public bool SurfaceGetInfo(Int64 elementPtr, ref int numX, ref int numY,
            ref double dLocationX, ref double dLocationY, ref double dDeltX, ref double dDeltY, ref double maxX, ref double maxY)
        {
            // All outputs are refs filled by native code.
            return GeoSigmaLib.SurfaceGetInfo(pView, elementPtr, ref numX, ref numY, ref dLocationX, ref dLocationY,
                ref dDeltX, ref dDeltY, ref maxX, ref maxY);
        }
        /// <summary>
        /// 网格元素图像信息获得        
        /// </summary>        
        public bool SurfaceGetImageInfo(Int64 elementPtr, ref int numX, ref int numY,
            ref double dLocationX, ref double dLocationY, ref double dDeltX, ref double dDeltY, ref double maxX, ref double maxY)
        {
            // Image counterpart of SurfaceGetInfo.
            return GeoSigmaLib.SurfaceGetImageInfo(pView, elementPtr, ref numX, ref numY, ref dLocationX, ref dLocationY,
                ref dDeltX, ref dDeltY, ref maxX, ref maxY);
        }

        /// <summary>
        /// 对点/节点进行坐标运算        
        /// </summary>        
        public int Coordinate_ChangeByExpression(int operationObjectKind,
            string xExpression, string yExpression, string zExpression, string lExpression) 
        {
            // The four expression strings are passed as-is.
            return GeoSigmaLib.Coordinate_ChangeByExpression(pView, operationObjectKind, xExpression, yExpression, zExpression, lExpression);
        }

        /// <summary>
        /// 撤销一步操作       
        /// </summary>        
        public int GeoSigma_Undo(IntPtr hdc)
        {
            // Undo draws through hdc.
            return GeoSigmaLib.GeoSigma_Undo(pView, hdc);
        }
        /// <summary>
        /// 重做       
        /// </summary>        
        public int GeoSigma_Redo(IntPtr hdc)
        {
            // Redo draws through hdc.
            return GeoSigmaLib.GeoSigma_Redo(pView, hdc);
        }
        /// <summary>
        /// 判断是否可撤销        
        /// </summary>        
        public bool GeoSigma_CanUndo()
        {
            // Any value other than -1, including 0, means undo is possible.
            if (GeoSigmaLib.GeoSigma_CanUndo(pView) != -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 判断是否可重做        
        /// </summary>        
        public bool GeoSigma_CanRedo()
        {
            // Same rule: only -1 means redo is not possible.
            if (GeoSigmaLib.GeoSigma_CanRedo(pView) != -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 背景网格显示        
        /// </summary>        
        public void SigmaView_ShowBKGrid(int bShow) 
        {
            // bShow is an int flag.
            GeoSigmaLib.SigmaViewShowBKGrid(pView, bShow);
        }
        /// <summary>
        /// 删除重复点/重叠曲线        
        /// </summary>        
        public void XyDeleteDupElements(String option)
        {
            // option passed as a string.
            GeoSigmaLib.XyDeleteDupElements(pView, option);
        }

        /// <summary>
        /// 设置点位数据处理状态       
        /// </summary>        
        public void PointProcessSetIdea(int idea)
        {
            // idea passed through.
            GeoSigmaLib.PointProcessSetIdea(pView, idea);
        }
        /// <summary>
        /// 获取点位数据处理的处理点数        
        /// </summary>        
        public int PointProcessGetCount() 
        {
            // Count of processed points.
            return GeoSigmaLib.PointProcessGetCount(pView);
        }
        /// <summary>
        /// 设置点的样式 
        /// </summary>        
        public void PointProcessSetStyle(string pointStyle)
        {
            // Same ANSI buffer sequence.
            IntPtr pBuff = Marshal.StringToHGlobalAnsi(pointStyle);
            int nLen = Encoding.Default.GetByteCount(pointStyle);
            GeoSigmaLib.PointProcessSetStyle(pView, pBuff, nLen);
            Marshal.FreeHGlobal(pBuff);
        }
        public void CurveProcessSetStyle(string curveStyle)
        {
            // Same sequence for curve style.
            IntPtr pBuff = Marshal.StringToHGlobalAnsi(curveStyle);
            int nLen = Encoding.Default.GetByteCount(curveStyle);
            GeoSigmaLib.CurveProcessSetStyle(pView, pBuff, nLen);
            Marshal.FreeHGlobal(pBuff);
        }

        #region 属性通用
        /// <summary>
        /// 获取旋转矩形属性
        /// </summary>        
        public bool ElementProperty_GetSimpleProperty(out String propertyString)
        {
            propertyString = "";
            IntPtr pBuff = IntPtr.Zero;
            // Length in UTF-16 characters; pBuff is set.
            int len = GeoSigmaLib.ElementProperty_GetSimpleProperty(pView, out pBuff);            
            // A non-positive length returns false with an empty string.
            if (len <= 0) 
                return false;

            // Doubled to bytes: 8 characters become 16 bytes.
            len *= 2;
            byte[] arr = new byte[len];
            Marshal.Copy(pBuff, arr, 0, len);
            propertyString = Encoding.Unicode.GetString(arr);
            // Released with ElementProperty_ReleaseString after decoding.
            GeoSigmaLib.ElementProperty_ReleaseString(pBuff);
            return true;
        }
        #endregion

        /// <summary>
        /// 非主板块开启，
        /// 关闭图层排序功能(即,按绘制顺序对图层排序,让之前绘制的图在后面)
        /// </summary>
        public void Sigma_LayerSort(bool enable)
        {
            // enable passed through.
            GeoSigmaLib.Sigma_LayerSort(pView, enable);
        }

        #region 查找替换
        /// <summary>
        /// 开始查找替换
        /// </summary>
        public void FindReplacement_Start()
        {
            // Starts find-and-replace.
            GeoSigmaLib.FindReplacement_Start(pView);
        }
        /// <summary>
        /// 查找替换函数
        /// </summary>        
        public int FindReplacement_FindNext(String findContent, int bMatch, int bCapitalLower, 
            int elementType = 0, 
            bool onlyEditable = true)
        {
            // elementType defaults to 0 and onlyEditable to true.
            return GeoSigmaLib.FindReplacement_FindNext(pView, findContent, bMatch, bCapitalLower, elementType, onlyEditable);
        }
        /// <summary>
        /// 获取当前查替当前元素的位置
        /// </summary>        
        public Int64 FindReplace_GetCurrentPostion() 
        {
            // Stays 0 if nothing is current.
            Int64 position = 0;
            GeoSigmaLib.FindReplace_GetCurrentPostion(pView, ref position);
            return position;
        }
        /// <summary>
        /// 绘制查替
        /// </summary>        
        public int FindReplacement_Draw(IntPtr hdc)
        {
            // Draws find-and-replace through hdc.
            return GeoSigmaLib.FindReplacement_Draw(pView, hdc);
        }
        /// <summary>
        /// 查找
        /// </summary>        
        public int FindReplacement_FindAll(String findContent, int bMatch, int bCapitalLower)
        {
            // Finds all matches.
            return GeoSigmaLib.FindReplacement_FindAll(pView, findContent, bMatch, bCapitalLower);
        }
        /// <summary>
        /// 全替换        
        /// </summary>        
        public int FindReplacement_ReplaceAll(String strFind, String strReplace, int bMatch, int bCapitalLower) 
        {
            // Replaces all matches.
            return GeoSigmaLib.FindReplacement_ReplaceAll(pView, strFind, strReplace, bMatch, bCapitalLower);
        }
        /// <summary>
        /// 替换        
        /// </summary>        
        public int FindReplacement_Replace(String strFind, String strReplace, int bMatch, int bCapitalLower) 
        {
            // Replaces the current match.
            return GeoSigmaLib.FindReplacement_Replace(pView, strFind, strReplace, bMatch, bCapitalLower);
        }

        /// <summary>
        /// 按名称激活元素
        /// </summary>
        public int ActiveElementByName(string elementName)
        {
            // The third argument is fixed to 0.
            return GeoSigmaLib.ActiveElementByName(pView, elementName, 0);
        }

        public int FindReplacement_GetCountOfElement() 
        {
            // FindReplacement_GetCountOfElement, GetElementInfo and
            // ReleaseNativeMemoryOfElementInfo form a sequence: count, fetch each index, then
            // release each info.
            return GeoSigmaLib.FindReplacement_GetCountOfElement(pView);
        }
        public int FindReplacement_GetElementInfo(int index, ref ElementInfo eleInfoOut) 
        {
            return GeoSigmaLib.FindReplacement_GetElementInfo(pView, index, ref eleInfoOut);
        }
        public void FindReplacement_ReleaseNativeMemoryOfElementInfo(ref ElementInfo eleInfo) 
        {
            // Does not pass pView.
            GeoSigmaLib.FindReplacement_ReleaseNativeMemoryOfElementInfo(ref eleInfo);
        }
        #endregion

        /// <summary>
        /// 各种数学方法挑选        
        /// </summary>       
        public bool Sigma_MathFind(MathFindKind operaKind, double step, double remainder, int start, out String elementsString)
        {
            // Set to empty before the call.
            elementsString = "";
            var pBuff = IntPtr.Zero;
            // The operation kind is passed as an int.
            int len = GeoSigmaLib.Sigma_MathFind(pView, (int)operaKind, step, remainder, start, out pBuff);
            // A non-positive length returns false.
            if (len <= 0)
                return false;

            // Decoded with Encoding.Default, then released with Sigma_ReleaseNativeMemory.
            elementsString = ByteDefaultToString(pBuff, len);
            GeoSigmaLib.Sigma_ReleaseNativeMemory(pBuff);
            return true;
        }
        /// <summary>
        /// 通过指定的信息遍历找到点符        
        /// </summary>        
        public Int64 FindPointByInfo(String elementName, Double x, Double y, String layerName)
        {
            Int64 position = 0;
            // Stays 0 if no match.
            GeoSigmaLib.FindPointByInfo(pView, ref position, elementName, x, y, layerName);
            return position;
        }

        /// <summary>
        /// 获取文档元素扩展长度      
        /// </summary>        
        public double Global_GetExtendLength()
        {
            // Global, not tied to the view.
            return GeoSigmaLib.Global_GetExtendLength();
        }

        /// <summary>
        /// 设置文档元素扩展长度        
        /// </summary>        
        public void Global_SetExtendLength(double len)
        {
            // Global setter.
            GeoSigmaLib.Global_SetExtendLength(len);
        }

        /// <summary>
        /// 获得网格的X步长和Y步长        
        /// </summary>        
        public void GetGridStep(ref double xStep, ref double yStep) 
        {
            // Fills xStep and yStep.
            GeoSigmaLib.GetGridStep(pView, ref xStep, ref yStep);
        }
        /// <summary>
        /// 设置网格的X步长和Y步长
        /// </summary>              
        public void SetGridStep(double xStep, double yStep) 
        {
            // Sets the steps.
            GeoSigmaLib.SetGridStep(pView, xStep, yStep);
        }

        #region 标准图图框的裁剪
        /// <summary>
        /// 标准图图框的裁切所使用的方法，需要Sigma_layout中的一个struct定义       
        /// </summary>        
        public void GeoSigma_StartToCutImage(ref CutImageInfo ciInfo) 
        {
            // ciInfo by ref.
            GeoSigmaLib.GeoSigma_StartToCutImage(pView, ref ciInfo);
        }


        /// <summary>
        /// 标准图图框的裁切所使用的方法，需要Sigma_layout中的一个struct定义       
        /// </summary>        
        public int GeoSigma_StopCutImage()
        {
            // Stops image cutting.
            return GeoSigmaLib.GeoSigma_StopCutImage(pView);
        }


        /// <summary>
        /// 获取标准图图框的裁切所使用的方法，当前文件的位置索引       
        /// </summary>        
        public int GeoSigma_GetIndexOfFileByCutImage() 
        {
            // Current file index during cutting.
            return GeoSigmaLib.GeoSigma_GetIndexOfFileByCutImage(pView);
        }
        #endregion
        #region 标准图图框的转换
        /// <summary>
        /// 标准图图框的转换处理        
        /// </summary>        
        public int GeoSigma_StartToFileTransformer(ref FileTransformationInfo ftInfo) 
        {
            // ftInfo by ref.
            return GeoSigmaLib.GeoSigma_StartToFileTransformer(pView, ref ftInfo);
        }

        public int GeoSigma_StopFileTransformer()
        {
            // Stops transforming.
            return GeoSigmaLib.GeoSigma_StopFileTransformer(pView);
        }

        /// <summary>
        /// 退出标准图图框转换处理的方法，当前文件的位置索引        
        /// </summary>        
        public int GeoSigma_GetIndexOfFileByFileTransformer() 
        {
            // Current file index during transforming.
            return GeoSigmaLib.GeoSigma_GetIndexOfFileByFileTransformer(pView);
        }
        #endregion

        public long SectionAddNew(String elementData, float[] values, string layerName)
        {
            // ANSI buffer for the element text.
            IntPtr pBuff = Marshal.StringToHGlobalAnsi(elementData);
            int nLen = Encoding.Default.GetByteCount(elementData);
            // Pins the array so native code gets a fixed address.
            GCHandle hValues = GCHandle.Alloc(values, GCHandleType.Pinned);
            var valuesPtr = hValues.AddrOfPinnedObject();
            Int64 newPosition = GeoSigmaLib.SectionAddNew(pView, pBuff, nLen, valuesPtr, values.Length, layerName);
            // The pin is released after the call, then the buffer is freed.
            hValues.Free();
            Marshal.FreeHGlobal(pBuff);
            return newPosition;
        }

        public bool SectionDelete(Int64 pos)
        {
            // Deletes the section at pos.
            return GeoSigmaLib.SectionDelete(pView, pos);
        }

        public void SectiongDeleteAll(String layerName)
        {
            // Public name SectiongDeleteAll maps to SectionDeleteAll.
            GeoSigmaLib.SectionDeleteAll(pView, layerName);
        }

        public int DeleteElement(Int64[] position)
        {
            // The count comes from the array.
            return GeoSigmaLib.SigmaDeleteElementByPosition(pView, position, position.Length);
        }

        public int DeleteElement(string layerName, string eleName)
        {
            // Deletes by layer and element name.
            return GeoSigmaLib.SigmaDeleteElement(pView, layerName, eleName);
        }

        public int DeletePoint(string layerName, string eleName)
        {
            // Deletes points by layer and name.
            return GeoSigmaLib.SigmaDeletePoint(pView, layerName, eleName);
        }

    #endregion

    /// <summary>
    /// Byte length in, not characters; used by Sigma_MathFind.
    /// </summary>
    private string ByteDefaultToString(IntPtr byteBuffer, int len)
    {
        // A non-positive length gives an empty string.
        if (len <= 0)
            return "";
        byte[] b = new byte[len];
        Marshal.Copy(byteBuffer, b, 0, len);
        // Decoded with Encoding.Default.
        return Encoding.Default.GetString(b);
    }

    /// <summary>
    /// 复制控件，用于不同线程之间的操作
    /// </summary>
    public object Clone()
    {
        // The copy wraps this object's pView and leaves its release to this object. It is built
        // with a type outside the three, so no native view of its own is created and lost.
        return new GeoSigmaXY((eViewType)(-1))
        {
            mViewType = eViewType.plane,
            pView = this.pView,
            AutoReleaseView = false
        };
    }

    #region 多边形平台功能       
    public Int64 SelectGetPolygon() 
    {
        // Position of the selected polygon.
        return GeoSigmaLib.SelectGetPolygon(pView);
    }

    /// <summary>
    /// 设置需要导出为图片的图件元素为多边形元素，导出时，会以多边形的地理区域范围为导出的范围
    /// 如果polygonPosition为0，则恢复到矩形裁切复制方式
    /// 以多边形为导出范围时，比例尺和网格仍以矩形裁切为基准
    /// </summary>        
    public void CopyAsImagePolygon_SetSelectedPolygon(Int64 polygonPosition)
    {
        // 0 restores rectangle cutting.
        GeoSigmaLib.CopyAsImagePolygon_SetSelectedPolygon(pView, polygonPosition);
    }
    #endregion

    #region 状态码
    public int GetStatusCode()
    {
        // Status code for the view's last operation.
        return GeoSigmaLib.GetStatusCode(pView);
    }

    public String GetStatusText()
    {
        // Read as ANSI.
        String text = Marshal.PtrToStringAnsi(GeoSigmaLib.GetStatusText(pView));
        return text;
    }

    #endregion
    #region 断层统计        
    /// <summary>
    /// 对断层的要素信息进行统计，并可对给定的标记进行标记处理        
    /// markType = 0 代表进行下降，=1 代表进行上升；
    /// 通过isDown标记是否进行上升处理
    /// </summary>        
    public bool CreateFaultStatistic(string statisticFile, string faultLayer, int markType)
    {
        // markType passed through.
        return GeoSigmaLib.CreateFaultStatistic(pView, statisticFile, faultLayer, markType);
    }

    public string StatiscResourceComment(string layerName)
    {
        // Converted with MarshalHelper.GetString.
        return MarshalHelper.GetString(GeoSigmaLib.StatiscResourceComment(pView, layerName));
    }
    #endregion

    public void ReverseCurveAndMeshZValue()
    {
        // Reverses z for curves and meshes.
        GeoSigmaLib.ReverseCurveAndMeshZValue(pView);
    }

    #region 曲线合并与多边形运算
    public bool SetLinkCurveMergeMode(int mergeIdea, bool isDelete)
    {
        // Only 0 to 3 inclusive are accepted; 4 throws.
        if (mergeIdea < 0 || mergeIdea > 3)
            throw new ArgumentOutOfRangeException(nameof(mergeIdea), "合并模式必须在 [0, 3] 之间");
        return GeoSigmaLib.SetLinkCurveMergeMode(pView, mergeIdea, isDelete);
    }

    public bool PolygonBooleanOperation(BooleanOp op)
    {
        // op passed as an int.
        return GeoSigmaLib.PolygonBooleanOperation(pView, (int)op);
    }

    #region 获取网格元素

    public IntPtr GetSelectMesh()
    {
        // Public name GetSelectMesh maps to SelectGetMesh.
        return GeoSigmaLib.SelectGetMesh(pView);
    }
    #endregion     
    #endregion
    #region 孔组


    /// <summary>
    /// 增加孔，并且自动转入编辑状态值所有的选中孔都应用当前值
    /// </summary>        
    public int AddWellGroupSetWellPointZ(double z)
    {
        // z passed through.
        return GeoSigmaLib.AddWellGroupSetWellPointZ(pView, z);
    }

    /// <summary>
    /// 获取当前添加数据中的Point切换点
    /// 通过add出的数据对应，来判断返回的是那个孔名的弹出窗口
    /// </summary>
    public int GetWellGroupPointFromItem(ref double x, ref double y)
    {
        // Fills x and y.
        return GeoSigmaLib.GetWellGroupPointFromItem(pView, ref x, ref y);
    }

    /// <summary>
    /// 开始Add： 添加一个新孔时调用 当前孔组，只对应 <Add & <Mix节点
    /// </summary>        
    public int AddWellGroupSetData(string elementData)
    {
        // ANSI buffer sequence.
        IntPtr pBuff = Marshal.StringToHGlobalAnsi(elementData);
        int nLen = Encoding.Default.GetByteCount(elementData);
        int ret = GeoSigmaLib.AddWellGroupSetData(pView, pBuff, nLen);
        Marshal.FreeHGlobal(pBuff);
        return ret;
    }

    /// <summary>
    /// 添加孔更新绘制孔组
    /// </summary>        
    public void AddWellGroupUpdate(nint hdc)
    {
        // hdc passed as nint.
        GeoSigmaLib.AddWellGroup_Update(pView, hdc);
    }

    /// <summary>
    /// 添加孔并修改当前孔组，完成修改
    /// </summary>        
    public void AddWellGroup_ApplyData()
    {
        // Applies the add.
        GeoSigmaLib.AddWellGroup_ApplyData(pView);
    }

    /// <summary>
    /// 编辑孔: 每编辑某个孔的数据之前调用
    /// </summary>        
    public int WellGroupEditSetData(String elementData)
    {
        // ANSI buffer sequence.
        IntPtr pBuff = Marshal.StringToHGlobalAnsi(elementData);
        int nLen = Encoding.Default.GetByteCount(elementData);
        int ret = GeoSigmaLib.WellGroupEditSetData(pView, pBuff, nLen);
        Marshal.FreeHGlobal(pBuff);
        return ret;
    }

    /// <summary>
    /// 获取编辑得到的孔数据
    /// </summary>        
    public string WellGroupEditGetData()
    {
        string elementData = string.Empty;
        Int64 pBuff = 0;
        int nLen = 0;
        // A native 0 returns empty.
        if (GeoSigmaLib.WellGroupEditGetData(pView, ref pBuff, ref  nLen) == 0) 
            return string.Empty;
        // A zero length stays empty.
        if (nLen > 0)
        {            
            // Decoded, then freed.
            elementData = MarshalHelper.PtrToCharsetString(new IntPtr(pBuff), nLen);
            GeoSigmaLib.PointerFree(new IntPtr(pBuff));

        }
        return elementData;
    }

    /// <summary>
    /// 移动数据时根据position只对当前collar和theMix进行数据编辑,且只针对GroupId引用相同的数据
    /// </summary>        
    public int WellGroupEditMovePoint(Int64 pos)
    {
        // Public name WellGroupEditMovePoint maps to WellGroupEditMoveElement.
        return GeoSigmaLib.WellGroupEditMoveElement(pView, pos);
    }

    /// <summary>
    /// 选中若干孔组节点移动，同时修改孔组所有引用改此
    /// 孔组节点孔数据,递进修改原理是动态删除和动态添加！ 
    /// </summary>        
    public int WellGroupEditMoveElementS()
    {
        // Moves the selected nodes.
        return GeoSigmaLib.WellGroupEditMoveElementS(pView);
    }

    /// <summary>
    /// 设置横向效果值 pos- X,Y节点的绝对位置
    /// </summary>        
    public void SetBranchHorizonLength(double curveLength, Int64 pos)
    {
        // curveLength at pos.
        GeoSigmaLib.SetBranchHorizonLength(pView, curveLength, pos);
    }

    /// <summary>
    /// 孔组统计 
    /// </summary>        
    public String WellGroupStatistic()
    {
        // Returns a string directly.
        return GeoSigmaLib.WellGroupStatistic(pView);
    }

    /// <summary>
    /// 选中孔组
    /// 孔组克隆,本功能同有向孔克隆功能类似
    /// 对某一个有向孔进行克隆，则该选中有向孔
    /// 被克隆成两组，两组有相同的有向孔组名称，相同的孔位节点
    /// 相同的水平间距名称，则某一个有向孔的任何操作编辑、复位
    /// 水平间距等都会引起另一组的相应操作;
    /// </summary>        
    public bool WellGroupClone(Int64 posSelect)
    {
        // Clones the group at posSelect.
        return GeoSigmaLib.WellGroupClone(pView, posSelect);
    }
    #endregion
    #region 样式库
    /// <summary>
    /// 初始化样式库        
    /// </summary>        
    public static bool StyleLibraryInit(string path, bool notJudgeSamePath)
    {
        // Null path throws.
        if (path == null)
            throw new ArgumentNullException(nameof(path));
        return GeoSigmaLib.StyleLibraryInit(path, notJudgeSamePath);
    }

    /// <summary>
    /// 列出所有的组        
    /// </summary>        
    public static string[] StyleLibraryListGroup()
    {        
        // Splits on commas and drops empty entries: "A,,B," gives ["A", "B"].
        return MarshalHelper.GetString(GeoSigmaLib.StyleLibraryListGroup()).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// 列出指定组中的所有样式        
    /// </summary>        
    public static string[] StyleLibraryListStyle(string group)
    {
        // Null group throws.
        if (group == null)
            throw new ArgumentNullException(nameof(group));
        
        // Same split.
        return MarshalHelper.GetString(GeoSigmaLib.StyleLibraryListStyle(group)).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
    }
    /// <summary>
    /// 创建新的空白组        
    /// </summary>        
    public static void StyleLibraryAddNewGroup(String group) 
    {
        // Null throws.
        if (group == null)
            throw new ArgumentNullException(nameof(group));

        GeoSigmaLib.StyleLibraryAddNewGroup(group); 
    }
    /// <summary>
    /// 删除所有的组        
    /// </summary>        
    public static void StyleLibraryRemoveAll()
    {
        // Removes all groups.
        GeoSigmaLib.StyleLibraryRemoveAll();
    }
    /// <summary>
    /// 删除指定组        
    /// </summary>        
    public static void StyleLibraryRemoveGroup(String group) 
    {
        // Null throws.
        if (group == null)
            throw new ArgumentNullException(nameof(group));
        GeoSigmaLib.StyleLibraryRemoveGroup(group);
    }

    /// <summary>
    /// 对组重命名        
    /// </summary>        
    public static bool StyleLibraryRenameGroup(string oldName, string newName) 
    {
        // Both names are checked for null.
        if (oldName == null)
            throw new ArgumentNullException(nameof(oldName));
        if (newName == null)
            throw new ArgumentNullException(nameof(newName));

        // Trims both names before comparing them.
        oldName = oldName.Trim();
        newName = newName.Trim();
        
        // After trimming, " G1 " and "G1" are equal, so true is returned without a native call.
        if (oldName == newName)
            return true;

        return GeoSigmaLib.StyleLibraryRenameGroup (oldName, newName); 

    }

    public static bool StyleLibrarySaveAll() 
    {
        // Saves all groups.
        return GeoSigmaLib.StyleLibrarySaveAll();
    }

    public bool StyleLibraryApplyStyleTo(string group, string style, string targetLayer)
    {
        // All three arguments are checked for null.
        if (group == null)
            throw new ArgumentNullException(nameof(group));
        if (style == null)
            throw new ArgumentNullException(nameof(style));
        if (targetLayer == null)
            throw new ArgumentNullException(nameof(targetLayer));

        return GeoSigmaLib.StyleLibraryApplyStyleTo(pView, group, style, targetLayer);
    }

    public bool StyleLibraryApplyStyleToElement(string group, string style, Int64 posElement)
    {
        // Applies the style to the element at posElement.
        return GeoSigmaLib.StyleLibraryApplyStyleToElement(pView, group, style, posElement);
    }

    public static bool StyleLibraryRenderStyle(string group, string style, IntPtr hdc, int width, int height)
    {
        // Null group or style throws.
        if (group == null)
            throw new ArgumentNullException(nameof(group));
        if (style == null)
            throw new ArgumentNullException(nameof(style));
        // Width and height must be 1 or more.
        if (width <= 0)
            throw new ArgumentOutOfRangeException(nameof(width), "宽度不能 <= 0");
        if (height <= 0)
            throw new ArgumentOutOfRangeException(nameof(height), "高度不能 <= 0");

        return GeoSigmaLib.StyleLibraryRenderStyle(group, style, hdc, width, height);
    }
        #endregion

    #region 文档恢复

    public static bool SigmaDocBackupExists(string filePath)
    {
        // Checks whether a backup exists for filePath.
        return GeoSigmaLib.SigmaDocBackupExists(filePath);
    }

    public void SigmaDocEnableRecoverMode(bool enable = true)
    {
        // enable defaults to true.
        GeoSigmaLib.SigmaDocEnableRecoverMode(pView, enable);
    }

    #endregion
    #region VTK
    /// <summary>
    /// 设置vtk场景参数
    /// </summary>       
    public void VtkSetSceneParameter(IntPtr sceneParameter)
    {
        // Passes the scene pointer.
        GeoSigmaLib.Vtk_SetSceneParameter(pView, sceneParameter);
    }

    /// <summary>
    /// 获取vtk场景参数
    /// </summary>             
    public IntPtr VtkGetSceneParameter()
    {
        // Returns the scene pointer.
        return GeoSigmaLib.Vtk_GetSceneParameter(pView);
    }

    /// <summary>
    /// 获取vtk场景参数详细信息
    /// </summary>        
    public bool VtkGetSceneParameterDetails(ref KevVtkSceneParameter parameter)
    {
        // parameter by ref.
        return GeoSigmaLib.Vtk_GetSceneParameterDetails(pView, ref parameter);
    }
        #endregion

    #region File日志

    /// <summary>
    /// <para>设置 SigmaDrawerUtil 的日志目录</para>
    /// <para>该方法为静态方法, 由各个控件, 画布窗口的构造函数调用。</para>
    /// <para>SigmaDrawerUtil 初始化 NLogManager 实例时, 是通过读取 配置文件 构建的, 
    /// 配置文件中给日志模块指定了路径和模块名称</para>
    /// <para>原理是在 SigmaDrawerUtil 的程序集中, 添加配置文件 SigmaDrawerUtil.NLog.config</para>
    /// <para> 通过执行 CopyNLogConfigFile 函数, 可以把 各个模块的日志配置复制到 程序 bin 目录
    /// 而 SigmaDrawerUtil 读取到的配置恰好是自己的配置 </para>
    /// </summary>
    /// <param name="dirPath">日志根目录</param>
    public static void FileUtility_SetStartupDirectory(string dirPath)
    {
        // Null throws; the constructor catches it.
        if (dirPath == null)
            throw new ArgumentNullException(nameof(dirPath));

        // A missing directory throws ArgumentException.
        if (!Directory.Exists(dirPath))
            throw new ArgumentException(dirPath + $" 不存在", nameof(dirPath));

        GeoSigmaLib.FileUtility_SetStartupDirectory(dirPath);
    }
    #endregion


    public void LegendAdd(double x, double y, double width, int rows, String layerNames)
    {
        // Rows must be at least 1.
        if (rows <= 0)
            throw new ArgumentOutOfRangeException(nameof(rows), "行数必须大于 0");
        // Null layer names throw.
        if (layerNames == null)
            throw new ArgumentNullException(nameof(layerNames));

        GeoSigmaLib.LegendAdd(pView, x, y, width, rows, layerNames);
    }

    /// <summary>
    /// 闭合曲线并按着色图例对内部进行选色着色
    /// </summary>
    public bool CreateCurveFillZ(String layerName, double x1, double y1, double x2, double y2)
    {
        // A missing view throws.
        if (pView == IntPtr.Zero)
            throw new Exception("pView 不能为 IntPtr.Zero");

        // Null layer throws.
        if (layerName == null)
            throw new ArgumentNullException(nameof(layerName));

        return GeoSigmaLib.CreateCurveFillZ(pView, layerName, x1, y1, x2, y2);
    }

    #region 旋转操作

    /// <summary>        
    /// 对图件进行逆时针旋转
    /// x 和 y 为旋转中心, angle 是旋转度数
    /// </summary>        
    public void Rotation(int x, int y, double angle) 
    {
        // angle in degrees counterclockwise around x, y.
        GeoSigmaLib.Coordinate_Rotation(pView, x, y, angle);
    }
    #endregion

    #region 量测工具

    public string GetMeasureInfo()
    {
        // Converted with MarshalHelper.GetString.
        return MarshalHelper.GetString(GeoSigmaLib.GetMeasureInfo(pView));
    }
    #endregion

    public void AddLayerMask(string layerList, string rangeList)
    {
        // Both arguments are lists passed as strings.
        GeoSigmaLib.AddLayerMask(pView, layerList, rangeList);
    }

    #region 地图操作

    /// <summary>
    /// Set by DownloadSigmaViewItemMapView to the zoom requested.
    /// </summary>
    public int MapZoom
    {
        get;
        set;
    }

    /// <summary>
    /// Not set in this class.
    /// </summary>
    public bool MapState
    {
        get;
        set;
    }

    /// <summary>
    /// Set after each download from IsSigmaViewMapView.
    /// </summary>
    public bool MapIsView
    {
        get;
        set;
    }

    /// <summary>
    /// Shared by the map and facies delegates, so one job's progress overwrites the other's.
    /// </summary>
    private void ProgressCallback(int done, int total)
    {
        // A negative done is stored unchanged.
        if (done < 0)
        {
            downloadProgress = done;
        }
        else if (total > 0)
        {
            // Integer percentage: done 30 of total 120 gives 25, and 1 of 3 gives 33; done × 100
            // is computed in int, so done must stay below 21,474,837.
            downloadProgress = done * 100 / total;
        }
    }

    //下载服务器地图的瓦片在本地
    public bool DownloadSigmaViewItemMapView(int zoom, string dbPath, string strPath)
    {
        // Progress reset first.
        downloadProgress = 0;
        String layer = "";
        // A null MapBorderLayer is treated as empty.
        if (MapBorderLayer != null)
        {
            layer = MapBorderLayer;
        }
        // "ABCtiles" becomes "Layer:\tiles"; three characters or fewer become empty.
        if (layer.Length > 3)
        {
            layer = "Layer:\\" + layer.Remove(0, 3);
        }
        else
        {
            layer = "";
        }
        // Zoom recorded before the download starts.
        MapZoom = zoom;
        // Stored in a field before the call so the delegate stays reachable while native code
        // reports progress.
        _progressCallback = new GeoSigmaLib.MapDownloadProgressCallback(ProgressCallback);
        // The handle is kept for StopDownloadMaplayer.
        p_MapLayer = GeoSigmaLib.DownloadSigmaViewItemMapView(pView, zoom, MapUrlString, layer, dbPath, strPath, MapTransformType, _progressCallback);
        // Queried right after the download call.
        MapIsView = GeoSigmaLib.IsSigmaViewMapView(pView, layer);
        // Always true.
        return true;
    }

    //添加瓦片到当前绘图库
    public bool AddSigmaViewMapImage(string strPath)
    {
        // Same layer derivation as DownloadSigmaViewItemMapView.
        String layer = "";
        if (MapBorderLayer != null)
        {
            layer = MapBorderLayer;
        }
        if (layer.Length > 3)
        {
            layer = "Layer:\\" + layer.Remove(0, 3);
        }
        else
        {
            layer = "";
        }

        // Returns the native result.
        return GeoSigmaLib.AddSigmaViewItemMapImage(pView, layer, strPath);
    }

    //终止地图线程任务
    public void StopDownloadMaplayer()
    {
        // Passes the last handle, or zero if no download has been started.
        GeoSigmaLib.StopDownloadMaplayer(p_MapLayer);
    }
    #endregion

    #region 相变点更新
    public void KedIDWGenerateFacies(string csvPath, string kevPath, string borderPath, double faciesGridInterval, int faciesSubBlockCount, int faciesIDWNeighbors, int faciesIDWPower, bool isFaciesBorder)
    {
        // Progress reset.
        downloadProgress = 0;
        //创建进度条回调函数
        _faciesProgressCallback = new GeoSigmaLib.FaciesProgressCallback(ProgressCallback);
        //创建线程
        p_Facies = GeoSigmaLib.KedCSVIDWGenerateFacies(csvPath, kevPath, borderPath, faciesGridInterval, faciesSubBlockCount, faciesIDWNeighbors, faciesIDWPower, isFaciesBorder, _faciesProgressCallback);
    }

    /// <summary>
    /// NN counterpart of the IDW job.
    /// </summary>
    public void KedNNGenerateFacies(string csvPath, string kevPath, string borderPath, double faciesGridInterval, double NNSigma, int NNOpenIter, int NNCloseIter,bool isFaciesBorder)
    {
        downloadProgress = 0;
        //创建进度条回调函数
        _faciesProgressCallback = new GeoSigmaLib.FaciesProgressCallback(ProgressCallback);
        //创建线程
        p_Facies = GeoSigmaLib.KedCSVNNGenerateFacies(csvPath,kevPath, borderPath, faciesGridInterval,NNSigma,NNOpenIter,NNCloseIter, isFaciesBorder, _faciesProgressCallback);
    }


    //终止相变点线程任务
    public void StopGenerateFacies()
    {
        // Passes p_Facies.
        GeoSigmaLib.StopGenerateFacies(p_Facies);
    }

    public void KedGrdGenerateFaciesLine(
        string grdPath,
        string kevPath)
    {
        // Uses pView, unlike the other facies jobs.
        downloadProgress = 0;
        //创建进度条回调函数
        _faciesProgressCallback = new GeoSigmaLib.FaciesProgressCallback(ProgressCallback);
        //创建线程
        p_Facies = GeoSigmaLib.KedProcessExistingGrd(pView, grdPath, kevPath, _faciesProgressCallback);

    }

    /// <summary>
    /// Sequential layout with a pointer then a 32-bit id; on 64-bit the size with padding is 16,
    /// and Marshal.SizeOf gives the stride used in the loops below.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct FaciesItem
    {
        public IntPtr name; // char*
        public Int32 id; // long
    }

    //读取FaciesMapItem
    public void GetFaciesMap()
    {
        int count;
        // Reads the table for p_Facies.
        IntPtr ptr = GeoSigmaLib.GetFaciesTypeMap(p_Facies, out count);
        var map = new Dictionary<string, int>();
        // Zero or empty gives an empty map.
        if (ptr != IntPtr.Zero && count > 0)
        {
            int itemSize = Marshal.SizeOf(typeof(FaciesItem));
            for (int i = 0; i < count; i++)
            {
                // Each item is read at index × itemSize.
                var item = Marshal.PtrToStructure<FaciesItem>(IntPtr.Add(ptr, i * itemSize));
                // The name is read as ANSI.
                string name = Marshal.PtrToStringAnsi(item.name);
                // A repeated name overwrites the earlier id.
                map[name] = item.id;   // 保存 name → id
            }
            // 释放内存
            GeoSigmaLib.FreeFaciesTypeMap(ptr, count);
        }
        // Clears the old dictionary object, which callers may still hold, then replaces the field.
        FaciesMap.Clear();
        FaciesMap = map;
    }

    //读取图例的FaciesMapItem
    public void GetFaciesLegendMap()
    {
        // Only loads when the map is empty, so the GetFaciesMap result takes precedence.
        if (FaciesMap.Count > 0)
            return;
        int count;
        // Reads the legend table from the view.
        IntPtr ptr = GeoSigmaLib.FindFaciesLegend(pView, out count);
        var map = new Dictionary<string, int>();
        if (ptr != IntPtr.Zero && count > 0)
        {
            int itemSize = Marshal.SizeOf(typeof(FaciesItem));
            for (int i = 0; i < count; i++)
            {
                var item = Marshal.PtrToStructure<FaciesItem>(IntPtr.Add(ptr, i * itemSize));
                string name = Marshal.PtrToStringAnsi(item.name);
                map[name] = item.id;   // 保存 name → id
            }
            // 释放内存
            GeoSigmaLib.FreeFaciesTypeMap(ptr, count);
        }
        // Clears the old object, then replaces it.
        FaciesMap.Clear();
        FaciesMap = map;
    }

    public void KedXyFaciesLegendAdd(
    double width,
    Dictionary<string, int> map)   // key=相变点名称, value=ID
    {
        // An empty map returns at once.
        int count = map.Count;
        if (count == 0) return;

        // 1. 构建结构体数组
        var items = new FaciesItem[count];
        int i = 0;
        foreach (var kv in map)
        {
            // Each name gets its own ANSI HGLOBAL.
            items[i].name = Marshal.StringToHGlobalAnsi(kv.Key);
            items[i].id = kv.Value;
            i++;
        }

        // 2. 分配非托管内存
        int itemSize = Marshal.SizeOf(typeof(FaciesItem));
        // One contiguous block for count items.
        IntPtr arrayPtr = Marshal.AllocHGlobal(itemSize * count);

        // 3. 拷贝数据
        for (i = 0; i < count; i++)
        {
            // Item offset is i × itemSize.
            IntPtr element = arrayPtr + i * itemSize;
            // false because the memory is fresh.
            Marshal.StructureToPtr(items[i], element, false);
        }

        // 4. 调用 C++
        GeoSigmaLib.XyFaciesLegendAdd(pView,width, arrayPtr, count);

        // 5. 释放
        for (i = 0; i < count; i++)
        {
            // The names are freed after the native call.
            if (items[i].name != IntPtr.Zero)
                Marshal.FreeHGlobal(items[i].name);
        }
        // The block is freed last.
        Marshal.FreeHGlobal(arrayPtr);
    }

    public void KedFaciesEnableDrawRuler(bool state)
    {
        // state passed through.
        GeoSigmaLib.FaciesEnableDrawRuler(pView,state);
    }

    #endregion

    #region 矿权区块自动闭合
    /// <summary>
    /// 使用前先选中矿权图层组
    /// </summary>
    public void MineralRightsUnclosedDetection(string layers)
    {
        // layers passed as a string.
        GeoSigmaLib.MineralRightsUnclosedDetection(pView, layers);
    }

    /// <summary>
    /// 使用前先选中矿权图层组
    /// </summary>
    public void MineralRightsOverlapDetection(string layers)
    {
        // Same argument pattern as MineralRightsUnclosedDetection.
        GeoSigmaLib.MineralRightsOverlapDetection(pView, layers);
    }

    /// <summary>
    /// 使用前先选中矿权图层组
    /// </summary>
    public void MineralRightsGapDetection(string layers, double gap)
    {
        // gap passed through.
        GeoSigmaLib.MineralRightsGapDetection(pView, layers, gap);
    }

    public void MineralRightsAutoFix(string layers, double gap, double degrees, double snapRadius, double maxExtension)
    {
        // All four numbers passed through.
        GeoSigmaLib.MineralRightsAutoFix(pView, layers, gap,degrees,snapRadius,maxExtension);
    }

    #endregion
}
}
