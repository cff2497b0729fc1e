/*
 * Wraps a native well-pole view for managed callers. Most instance methods pass the view handle
 * pView, inherited from GeoSigmaXY, to a GeoSigmaLib function along with object or track handles.
 * Static methods work on well handles or symbol libraries without a view. Native results arrive as
 * a buffer plus a byte length; the wrappers copy them into arrays or strings (ANSI, UTF-8 or
 * GB2312 depending on the call), split vertical-bar lists, parse JSON or XML, and hand buffers
 * back through FreeByteArray. The constructor loads WellDataConfig.xml into the shared static
 * WellTableColumanMgr, which maps table and column IDs to display names.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Newtonsoft.Json.Linq;
using System.Text;
using System.Xml;

namespace GeoSigmaDrawLib
{
	public class GeoSigmaWellPoleXY : GeoSigmaXY
	{
		// 井道列表
		public static bool bReadParams = false;
		/// <summary>
		/// Table and column catalogue shared by all instances. bReadParams makes ReadParamsFile
		/// parse the configuration at most once per process. mWellTableInfos stays null until the
		/// first constructor call or a direct ReadParamsFile call.
		/// </summary>
		public static WellTableColumanMgr mWellTableInfos = null;

		/// <summary>
		/// Returns the native view handle inherited from GeoSigmaXY, the same value most wrappers
		/// below pass as their first argument.
		/// </summary>
		public nint GetView() { return pView; }

		/// <summary>
		/// Builds mWellTableInfos from WellDataConfig.xml in the application base directory. Each
		/// Table element gives one entry keyed by its ID attribute, with its Name attribute as the
		/// display name. The ID and Name attributes of its child elements become the parallel
		/// arrays colNames and colNamesCH, so index i of both describes the same column.
		/// </summary>
		public static void ReadParamsFile()
		{
			if (!bReadParams)
			{
				// The flag is raised before the file is read, so if Load throws, later calls and
				// constructors skip loading and the catalogue stays empty.
				bReadParams = true;
				mWellTableInfos = new WellTableColumanMgr();
				string filename = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WellDataConfig.xml");
				XmlDocument doc = new XmlDocument();
				doc.Load(filename);
				XmlNode? root = doc.DocumentElement;
				if (root != null)
				{
					// The path is relative to the document element, so only Table elements under
					// its WellTrackData children are read.
					XmlNodeList? nodes = root.SelectNodes("WellTrackData/Table");
					foreach (XmlNode? item in nodes)
					{
						String tabid = item.Attributes["ID"]?.Value;
						String tabname = item.Attributes["Name"]?.Value;
						WellTableColumnInfo wlcolInfo = new();
						wlcolInfo.tabname = tabid;
						wlcolInfo.tabnameCH = tabname;
						// Every child element counts as a column whatever its tag. Both arrays are
						// sized to that count, so the running index i fills them exactly.
						XmlNodeList? cols = item.SelectNodes("*");
						wlcolInfo.colNames = new String[cols.Count];
						wlcolInfo.colNamesCH = new String[cols.Count];
						int i = 0;
						foreach (XmlNode col in cols)
						{
							String colid = col.Attributes["ID"]?.Value;
							String collname = col.Attributes["Name"]?.Value;
							wlcolInfo.colNames[i] = colid;
							wlcolInfo.colNamesCH[i] = collname;
							++i;
						}
						// Indexer assignment lets a later Table with the same ID replace an
						// earlier one without throwing. A Table with no ID attribute yields a null
						// key, which the dictionary rejects with an exception.
						mWellTableInfos.mTableColInfos[tabid] = wlcolInfo;
					}
				}
			}
		}

		/// <summary>
		/// Asks the native library for the parent of a well object. The parent handle is written
		/// into ParentObj, and the returned flag is the native call's result.
		/// </summary>
		public static bool GetWellBaseObjectParent(ulong objHandle, ref ulong ParentObj)
		{
			return GeoSigmaLib.GetWellBaseObjectParent(objHandle, ref ParentObj);
		}

		/// <summary>
		/// Creates the view through the base class, using the well-pole view type by default, then
		/// ensures the shared table catalogue is loaded before any instance method can use it.
		/// </summary>
		public GeoSigmaWellPoleXY(eViewType vType = eViewType.wellpole):base(vType)
		{

			ReadParamsFile();
		}
        /// <summary>
        /// Passes screen coordinates to the native view so it can act on the element under that
        /// point; the integer result is returned unchanged.
        /// </summary>
        public int ViewSetItemForSelectedElement(int x, int y)
        {
            return GeoSigmaLib.ViewSetItemForSelectedElement(pView, x, y);
        }
        /// <summary>
        /// Forwards the well name, top and bottom depths, depth ratio and template file path to the
        /// native view and returns its pointer-sized result.
        /// </summary>
        public nint CreateNewWell(string wellName, double top, double bottom, double ratio, string templatefile)
		{
			return GeoSigmaLib.CreateNewWell(pView, wellName, top, bottom, ratio, templatefile);
		}
		public void ViewExtendWidth()
		{
			GeoSigmaLib.ViewExtendWidth(pView);
		}
		public void ViewExtendCenter()
		{
			GeoSigmaLib.ViewExtendCenter(pView);
		}
		public int SelectWellPoleSetCursor(int mouseX, int mouseY)
		{
			// mouseKind is returned unchanged as -1 if the native call does not write it.
			int mouseKind = -1;//默认为箭头
			GeoSigmaLib.SelectWellPoleSetCursor(pView, mouseX, mouseY, ref mouseKind);
			return mouseKind;
		}
		public void SetWellPoleViewOperationKind(ViewOperationKind kind)
		{
			GeoSigmaLib.SetWellPoleViewOperationKind(this.pView, kind);
		}
		public void InitWellPosition(int lrEdge)//0-left 1-center 2-right
		{
			GeoSigmaLib.InitWellPosition(this.pView, lrEdge);
		}
		public bool IsLockWellHead()
		{
			// Reads the lock state from the native view and echoes it to the console before
			// returning it.
			bool block = GeoSigmaLib.IsLockWellHead(this.pView);
			Console.WriteLine($"is lock wellHead= {block}");
			return block;
		}
		public void SetLockWellHead(bool block)
		{
			GeoSigmaLib.SetLockWellHead(this.pView, block);
		}
		//POINT Point.X/Point.Y 以井道高度/5的那个点为中心放大缩小
		public void MouseWheelForLockWellHead(int nFlags,int zDelta,int x, int y)
		{
			// Forwards the wheel flags, delta and cursor position unchanged; the native side does
			// the zoom around the point described above.
			GeoSigmaLib.MouseWheelForLockWellHead(this.pView, nFlags, zDelta,x, y);
		}
		/*
		  movable value is this value minus scaleInfo.pageSize   
		  page pixel size:  scaleInfo.pageSize  
		  value move one pixel: scaleInfo.lineSize  
		  bar range: 0-  scaleInfo.scrollRange   (+- limit data 20)

		*/
		public void ScrollVForLockWellHead(int nFlags, int scrollValue, int pageSize, int lineSize, int scrollMin, int scrollMax)
		{
			// All scroll bar values go through unchanged, so the caller's bar must be configured
			// with the range and page from SetScrollBarVRangeForLockWellHead for the values to
			// agree.
			GeoSigmaLib.ScrollVForLockWellHead(this.pView,nFlags, scrollValue,pageSize,lineSize, scrollMin,scrollMax);
		}
		public void SetScrollBarVRangeForLockWellHead(ref int vrange, ref int page,ref int value)
		{
			// The native view fills the three ref values: the scroll range, the page size and the
			// current position for the caller's vertical scroll bar.
			GeoSigmaLib.SetScrollBarVRangeForLockWellHead(this.pView,ref vrange,ref page , ref value);
		}
		//获取当前选中数据显示元素
		public bool GetSelectWellObject(ref int type, ref int mtype, ref ulong objHandle)
        {
			// type and mtype receive the type codes of the selected object, with mtype used for
			// lithology and curve subtypes, and objHandle its handle. The returned flag is the
			// native call's result.
			return GeoSigmaLib.GetSelectWellObject(this.pView,ref type, ref mtype, ref objHandle);
		}
		
		/// <summary>
		/// Returns the number of track types. For a positive count, typeIdArr receives that many
		/// 32-bit ids copied from native memory and typeNameArr the names split at vertical bars.
		/// For a count of zero or less, both ref arrays are left as passed in.
		/// </summary>
		public static int GetWellTrackTypeInfo(ref int[] typeIdArr, ref string[] typeNameArr)
		{
			nint pTrackTypeArr = IntPtr.Zero;
			nint pTrackNameBuf = IntPtr.Zero;

			int Num = 0, TLen = 0;
			int readNum = GeoSigmaLib.GetWellTrackTypeInfo(ref pTrackTypeArr, ref Num, ref pTrackNameBuf, ref TLen);
			if (readNum > 0)
			{
				typeIdArr = new int[readNum];
				Marshal.Copy(pTrackTypeArr, typeIdArr, 0, readNum);
				GeoSigmaLib.FreeByteArray(pTrackTypeArr);

				// TLen is a byte count, so exactly that many ANSI bytes are read rather than
				// scanning for a terminator.
				String nameStr = Marshal.PtrToStringAnsi(pTrackNameBuf, TLen);//返回的名称用字符竖线|分开的缓冲区
				typeNameArr = nameStr.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pTrackNameBuf);
			}
			return readNum;//返回道类型和名称的个数
		}
		
		public bool DeleteSelectedWellObject()
        {
			return GeoSigmaLib.DeleteSelectedWellObject(this.pView);
		}
		/// <summary>
		/// Inserts the requested track types after the selected object and reports the new tracks.
		/// Handles are read as count 8-byte values and types as trackNum 4-byte values, so
		/// newttypes has one entry per requested type. On failure or a zero count, both out arrays
		/// stay empty and neither native buffer is read.
		/// </summary>
		public bool AddTrackAfterSelectedWellObject(int[] trackTypes, int trackNum, out ulong[] newtrackHands, out int[] newttypes)
		{
			newtrackHands = new ulong[0];
			newttypes = new int[0];
			nint pTrackHandArr = IntPtr.Zero;
			nint pTrackTypeArr = IntPtr.Zero;
			int count = 0;
			bool bSuccess = false;
			bSuccess = GeoSigmaLib.AddTrackAfterSelectedWellObject(this.pView, trackTypes, trackNum, ref pTrackHandArr, ref pTrackTypeArr, ref count);
			if(bSuccess && count>0)
            {
				newtrackHands = new ulong[count];
				for(int i=0;i<count;i++)
                {
					// i*8 steps over one 64-bit handle per track; the third handle, i = 2, starts
					// at byte offset 16.
					newtrackHands[i] = (ulong)Marshal.ReadInt64(pTrackHandArr,i*8);
				}
				GeoSigmaLib.FreeByteArray(pTrackHandArr);
				newttypes = new int[trackNum];
				for(int i=0;i<trackNum;++i)
                {
					// i*4 steps over one 32-bit type code per entry; entry 3 starts at byte offset
					// 12.
					newttypes[i] = Marshal.ReadInt32(pTrackTypeArr, i * 4);
				}
				GeoSigmaLib.FreeByteArray(pTrackTypeArr);
			}
			return bSuccess;
		}
		public bool SelectedTrackCombineLeftTrack()
        {
			return GeoSigmaLib.SelectedTrackCombineLeftTrack(this.pView);
        }
		public bool SelectedTrackCombineRightTrack()
		{
			return GeoSigmaLib.SelectedTrackCombineRightTrack(this.pView);
		}
		public bool GetSelectedWell(ref ulong wellHandle)
		{
			return GeoSigmaLib.GetSelectedWell(this.pView, ref wellHandle);
		}
		public bool GetWellTrackDataJson(ulong trackHandle, ref string jsonStr)
		{
			// Copies datalen bytes out of the native buffer, decodes them as UTF-8, then frees the
			// buffer. On failure jsonStr keeps its previous value and the buffer is not touched.
			IntPtr pJsonBuf = IntPtr.Zero;
			int datalen = 0;
			bool bSuccess = GeoSigmaLib.GetWellTrackDataJson(this.pView, trackHandle,ref pJsonBuf, ref datalen);
			if(bSuccess)
            {
				byte[] buffer = new byte[datalen];
				Marshal.Copy(pJsonBuf, buffer, 0, datalen);
				jsonStr = System.Text.Encoding.UTF8.GetString(buffer);
				GeoSigmaLib.FreeByteArray(pJsonBuf);
			}
			return bSuccess;
		}
		/// <summary>
		/// Turns a track's JSON into a table: dataType is copied, columnName gives the header, and
		/// each element of data is one row whose cells fill strData left to right. Example:
		/// columnName ["Top","Bottom"] with data [["10","12"],["12","15"]] gives a 2 by 2 grid
		/// where strData[1,0] is "12". If the JSON cannot be fetched, the method returns with every
		/// ref argument unchanged.
		/// </summary>
		public void GetWellTrackData(ulong trackHandle, ref string dataType, ref String [] colName, ref String[,] strData)
		{
			String json = "";
			if (!this.GetWellTrackDataJson(trackHandle, ref json))
				return;
			var jarr = JObject.Parse(json);
			dataType = (string)jarr["dataType"];
			JArray? jCols = (JArray?)jarr["columnName"];
			// columnName must be present: a missing key gives a null array, and the Count call
			// then throws.
			colName = new string[jCols.Count()];
			int i = 0;
			foreach (JToken item in jCols)
			{
				string idata = (string)item;
				colName[i] = idata;
				++i;
			}
			i = 0;
			JArray? jObjs = (JArray?)jarr["data"];
			// The grid is sized from the header, so a row with more cells than columnName entries
			// runs past the second dimension and throws. A shorter row leaves its trailing cells
			// null.
			strData = new string[jObjs.Count(), jCols.Count()];
			foreach (JToken iobj in jObjs)
			{
				JArray? ja = (JArray?)iobj;
				int j = 0;
				foreach (JToken item in ja)
				{
					// Casting a token to string gives null for JSON null and the text of numbers
					// and strings.
					string idata = (string)item;
					strData[i, j] = idata;
					++j;
				}
				++i;
			}
		}
		public bool SetWellTrackDataJson(ulong trackHandle, String jsonStr) 
		{
			// Empty and null text are both rejected before encoding. The == comparison with "" is
			// simply false for null, so the order of the two checks does not matter.
			if (jsonStr == "")
				return false;
			if (jsonStr == null)
				return false;
			// The length passed on is the UTF-8 byte count, not the character count.
			byte[] buffer = System.Text.Encoding.UTF8.GetBytes(jsonStr);
			return this.SetWellTrackDataJson(trackHandle, buffer, buffer.Length);
		}
		public bool SetWellTrackDataJson(ulong trackHandle,byte[] jsonbuf, int datalen)
        {
			// datalen is passed as given, so it must not exceed jsonbuf.Length.
			return GeoSigmaLib.SetWellTrackDataJson(this.pView, trackHandle, jsonbuf, datalen);
		}
		public bool SetPictureInWellTrack(ulong tHandle,String filePath)
        {
			// Forwards the view, the track handle and the picture path unchanged; the returned
			// flag is the native call's result.
			return GeoSigmaLib.SetPictureInWellTrack(this.pView,tHandle,filePath);
        }
		/*
		TYPE_SECTIONBEND	1306
		TYPE_WELLSECTION	1307
		TYPE_SECTIONFAULT	1308
		KEP_TRACK			1205
		TYPE_INTRACK_SANDSTONE		1314
		TYPE_INTRACK_INNERLAYER		1315
		TYPE_INTRACK_CYCLE			1316
		TYPE_INTRACK_FACIES			1317
		TYPE_INTRACK_COMMONDATA		1318
		TYPE_INTRACK_WATERINJECTIONPROFILE	1319
		TYPE_INTRACK_FLUIDPRODUCINGPROFILE	1320
		TYPE_TRACKINDATA		1599
		*/
		public bool GetWellObjectAttributesJson(ulong objHandle, int type, int ttype,ref String strJson)
        {
			// The codes in the block comment above match the KEP_ values of eWellExtType. The JSON
			// is copied, decoded as UTF-8 and freed, and strJson keeps its previous value on
			// failure.
			IntPtr pJsonBuf = IntPtr.Zero;
			int datalen = 0;
			bool bSuccess = GeoSigmaLib.GetWellObjectAttributesJson(this.pView, objHandle, type, ttype,ref pJsonBuf, ref datalen);
			if (bSuccess)
			{
				byte[] buffer = new byte[datalen];
				Marshal.Copy(pJsonBuf, buffer, 0, datalen);
				strJson = System.Text.Encoding.UTF8.GetString(buffer);
				GeoSigmaLib.FreeByteArray(pJsonBuf);
			}
			return bSuccess;
		}
		public bool SetWellObjectAttributesJson(ulong objHandle, int type, int ttype,byte[] jsonbuf, int datalen)
        {
			// Sends edited attribute JSON back, with type and ttype identifying the object as in
			// GetWellObjectAttributesJson.
			return GeoSigmaLib.SetWellObjectAttributesJson(this.pView, objHandle, type, ttype, jsonbuf, datalen);
		}
		// 成果符号名称列表
		public static bool GetSymbolNamesForResult(out String[] NamesArr)
		{
			// Each symbol-name getter starts with an empty array, so callers see zero names on
			// failure. On success the byte-counted ANSI buffer is split at vertical bars, where a
			// zero-length buffer still gives one empty name.
			NamesArr = new String[0];
			//成果符号
			nint pSymbolNameBuf = System.IntPtr.Zero;//从文件读取的符号名称字符串,竖线分割
			int namelen = 0;
			bool bSuccess = GeoSigmaLib.GetSymbolNamesForResult(ref pSymbolNameBuf, ref namelen);
			if (bSuccess)
			{
				String nameStr = Marshal.PtrToStringAnsi(pSymbolNameBuf, namelen);//返回的名称用字符竖线|分开的缓冲区
				NamesArr = nameStr.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pSymbolNameBuf);
			}
			return bSuccess;
		}
		public static bool GetDrawSymbolForResult(string symbolName, nint hdcMem, int width, int height)
		{
			// Draws the named result symbol into the device context hdcMem over a width by height
			// area, using no view handle.
			return GeoSigmaLib.GetDrawSymbolForResult(symbolName, hdcMem, width, height);
		}
		// 岩性符号名称列表
		public static bool GetSymbolNamesForLithology(out String[] NamesArr)
		{
			NamesArr = new String[0];
			nint pSymbolNameBuf = System.IntPtr.Zero;//从文件读取的符号名称字符串,竖线分割
			int namelen = 0;
			// Same fetch, split and free sequence as the result symbols, reading the lithology
			// symbol list instead.
			bool bSuccess = GeoSigmaLib.GetSymbolNamesForLithology(ref pSymbolNameBuf, ref namelen);
			if (bSuccess)
			{
				String nameStr = Marshal.PtrToStringAnsi(pSymbolNameBuf, namelen);//返回的名称用字符竖线|分开的缓冲区
				NamesArr = nameStr.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pSymbolNameBuf);
			}
			return bSuccess;
		}
		public static bool GetDrawSymbolForLithology(string symbolName, nint hdcMem, int width, int height)
		{
			// Renders one lithology symbol into hdcMem at the requested pixel size; the name is
			// passed through unchanged.
			return GeoSigmaLib.GetDrawSymbolForLithology(symbolName, hdcMem, width, height);
		}
		//岩性颜色符号列表
		public static bool GetSymbolNamesForLithologyColor(out String[] NamesArr)
		{
			NamesArr = new String[0];
			nint pSymbolNameBuf = System.IntPtr.Zero;//从文件读取的符号名称字符串,竖线分割
			int namelen = 0;
			// Lithology colour symbol names, returned with the same empty-on-failure rule.
			bool bSuccess = GeoSigmaLib.GetSymbolNamesForLithologyColor(ref pSymbolNameBuf, ref namelen);
			if (bSuccess)
			{
				String nameStr = Marshal.PtrToStringAnsi(pSymbolNameBuf, namelen);//返回的名称用字符竖线|分开的缓冲区
				NamesArr = nameStr.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pSymbolNameBuf);
			}
			return bSuccess;
		}
		public static bool GetDrawSymbolForLithologyColor(string symbolName, nint hdcMem, int width, int height)
		{
			return GeoSigmaLib.GetDrawSymbolForLithologyColor(symbolName, hdcMem, width, height);
		}
		public static bool GetSymbolNamesForLithOilGas(out String[] NamesArr)
		{
			NamesArr = new String[0];
			nint pSymbolNameBuf = System.IntPtr.Zero;//从文件读取的符号名称字符串,竖线分割
			int namelen = 0;
			// Oil and gas symbol names; only the native function differs from the other getters.
			bool bSuccess = GeoSigmaLib.GetSymbolNamesForLithOilGas(ref pSymbolNameBuf, ref namelen);
			if (bSuccess)
			{
				String nameStr = Marshal.PtrToStringAnsi(pSymbolNameBuf, namelen);//返回的名称用字符竖线|分开的缓冲区
				NamesArr = nameStr.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pSymbolNameBuf);
			}
			return bSuccess;
		}
		public static bool GetDrawSymbolForLithOilGas(string symbolName, nint hdcMem, int width, int height)
		{
			return GeoSigmaLib.GetDrawSymbolForLithOilGas(symbolName, hdcMem, width, height);
		}
		public static bool GetSymbolNamesForLithContent(out String[] NamesArr)
		{
			NamesArr = new String[0];
			nint pSymbolNameBuf = System.IntPtr.Zero;//从文件读取的符号名称字符串,竖线分割
			int namelen = 0;
			// Content symbol names follow the same split and free pattern.
			bool bSuccess = GeoSigmaLib.GetSymbolNamesForLithContent(ref pSymbolNameBuf, ref namelen);
			if (bSuccess)
			{
				String nameStr = Marshal.PtrToStringAnsi(pSymbolNameBuf, namelen);//返回的名称用字符竖线|分开的缓冲区
				NamesArr = nameStr.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pSymbolNameBuf);
			}
			return bSuccess;
		}
		public static bool GetDrawSymbolForLithContent(string symbolName, nint hdcMem, int width, int height)
		{
			return GeoSigmaLib.GetDrawSymbolForLithContent(symbolName, hdcMem, width, height);
		}
		public static bool GetSymbolNamesForLithFront(out String[] NamesArr)
		{
			NamesArr = new String[0];
			nint pSymbolNameBuf = System.IntPtr.Zero;//从文件读取的符号名称字符串,竖线分割
			int namelen = 0;
			// Front symbol names; the returned flag is the native success flag.
			bool bSuccess = GeoSigmaLib.GetSymbolNamesForLithFront(ref pSymbolNameBuf, ref namelen);
			if (bSuccess)
			{
				String nameStr = Marshal.PtrToStringAnsi(pSymbolNameBuf, namelen);//返回的名称用字符竖线|分开的缓冲区
				NamesArr = nameStr.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pSymbolNameBuf);
			}
			return bSuccess;
		}
		public static bool GetDrawSymbolForLithFront(string symbolName, nint hdcMem, int width, int height)
		{
			return GeoSigmaLib.GetDrawSymbolForLithFront(symbolName, hdcMem, width, height);
		}
		public static bool GetSymbolNamesForLithConstitution(out String[] NamesArr)
		{
			NamesArr = new String[0];
			nint pSymbolNameBuf = System.IntPtr.Zero;//从文件读取的符号名称字符串,竖线分割
			int namelen = 0;
			// Constitution symbol names; the array stays empty when the native call fails.
			bool bSuccess = GeoSigmaLib.GetSymbolNamesForLithConstitution(ref pSymbolNameBuf, ref namelen);
			if (bSuccess)
			{
				String nameStr = Marshal.PtrToStringAnsi(pSymbolNameBuf, namelen);//返回的名称用字符竖线|分开的缓冲区
				NamesArr = nameStr.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pSymbolNameBuf);
			}
			return bSuccess;
		}
		public static bool GetDrawSymbolForLithConstitution(string symbolName, nint hdcMem, int width, int height)
		{
			return GeoSigmaLib.GetDrawSymbolForLithConstitution(symbolName, hdcMem, width, height);
		}

		public static bool GetNormalSymbolNames(out String[] NamesArr)
		{
			NamesArr = new String[0];
			nint pSymbolNameBuf = System.IntPtr.Zero;//从文件读取的符号名称字符串,竖线分割
			int namelen = 0;
			// Normal symbol names from the library, split at vertical bars.
			bool bSuccess = GeoSigmaLib.GetNormalSymbolNames(ref pSymbolNameBuf, ref namelen);
			if (bSuccess)
			{
				String nameStr = Marshal.PtrToStringAnsi(pSymbolNameBuf, namelen);//返回的名称用字符竖线|分开的缓冲区
				NamesArr = nameStr.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pSymbolNameBuf);
			}
			return bSuccess;
		}
		public static bool GetDrawNormalSymbol(string symbolName, nint hdcMem, int width, int height)
		{
			// Draws a normal symbol into hdcMem; no view is involved, so this works before any
			// well is loaded.
			return GeoSigmaLib.GetDrawNormalSymbol(symbolName, hdcMem, width, height);
		}

		//取曲线填充的名称列表
		public static bool GetCurveFillSymbolNames(out String[] NamesArr)
		{
			NamesArr = new String[0];
			nint pSymbolNameBuf = System.IntPtr.Zero;//从文件读取的符号名称字符串,竖线分割
			int namelen = 0;
			// Curve fill names use the same buffer protocol: pointer, byte length, then
			// FreeByteArray.
			bool bSuccess = GeoSigmaLib.GetCurveFillSymbolNames(ref pSymbolNameBuf, ref namelen);
			if (bSuccess)
			{
				String nameStr = Marshal.PtrToStringAnsi(pSymbolNameBuf, namelen);//返回的名称用字符竖线|分开的缓冲区
				NamesArr = nameStr.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pSymbolNameBuf);
			}
			return bSuccess;
		}
		public static bool GetDrawCurveFillSymbol(string symbolName, nint hdcMem, int width, int height)
		{
			return GeoSigmaLib.GetDrawCurveFillSymbol(symbolName, hdcMem, width, height);
		}
		public bool GetWellAllCurveNames(ulong wellHandle, out string[] NamesArr)
		{
			NamesArr = new String[0];
			nint pSymbolNameBuf = System.IntPtr.Zero;
			int namelen = 0;
			// Unlike the library name getters, this list belongs to one well, so both pView and
			// wellHandle are passed.
			bool bSuccess = GeoSigmaLib.GetWellAllCurveNames(this.pView,wellHandle,ref pSymbolNameBuf, ref namelen);
			if (bSuccess)
			{
				String nameStr = Marshal.PtrToStringAnsi(pSymbolNameBuf, namelen);//返回的名称用字符竖线|分开的缓冲区
				NamesArr = nameStr.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pSymbolNameBuf);
			}
			return bSuccess;
		}
		public bool GetWellAllDiscreteNames(ulong wellHandle,out string[] NamesArr)
		{
			NamesArr = new String[0];
			nint pSymbolNameBuf = System.IntPtr.Zero;
			int namelen = 0;
			// Discrete data names of one well, fetched the same way as the curve names.
			bool bSuccess = GeoSigmaLib.GetWellAllDiscreteNames(this.pView,wellHandle, ref pSymbolNameBuf, ref namelen);
			if (bSuccess)
			{
				String nameStr = Marshal.PtrToStringAnsi(pSymbolNameBuf, namelen);//返回的名称用字符竖线|分开的缓冲区
				NamesArr = nameStr.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pSymbolNameBuf);
			}
			return bSuccess;
		}
		public bool GetWellFrameLineNames(out string[] NamesArr)
        {
			NamesArr = new String[0];
			nint pSymbolNameBuf = System.IntPtr.Zero;//从文件读取的符号名称字符串,竖线分割
			int namelen = 0;
			// The frame line names come from the library without the view handle, although the
			// method is an instance member.
			bool bSuccess = GeoSigmaLib.GetWellFrameLineNames(ref pSymbolNameBuf, ref namelen);
			if (bSuccess)
			{
				String nameStr = Marshal.PtrToStringAnsi(pSymbolNameBuf, namelen);//返回的名称用字符竖线|分开的缓冲区
				NamesArr = nameStr.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pSymbolNameBuf);
			}
			return bSuccess;
		}
		public static bool GetWellCurveLineNames(out string[] NamesArr)
		{
			NamesArr = new String[0];
			nint pSymbolNameBuf = System.IntPtr.Zero;//从文件读取的符号名称字符串,竖线分割
			int namelen = 0;
			// Curve line style names; the names can be drawn with GetDrawWellCurveLine.
			bool bSuccess = GeoSigmaLib.GetWellCurveLineNames(ref pSymbolNameBuf, ref namelen);
			if (bSuccess)
			{
				String nameStr = Marshal.PtrToStringAnsi(pSymbolNameBuf, namelen);//返回的名称用字符竖线|分开的缓冲区
				NamesArr = nameStr.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pSymbolNameBuf);
			}
			return bSuccess;
		}
		public static bool GetDrawWellCurveLine(string lineName, nint hdcMem, int width, int height)
		{
			return GeoSigmaLib.GetDrawWellCurveLine(lineName, hdcMem, width, height);
		}
		public bool GetDrawWellFrameLine(string lineName, nint hdcMem, int width, int height)
		{
			// Draws a named frame line style into hdcMem without using the view.
			return GeoSigmaLib.GetDrawWellFrameLine(lineName, hdcMem, width, height);
		}
		public bool GetWellObjectAttributesXml(ulong objHandle, int type,int ttype,ref string strResult)
        {
			nint xmlBytesPtr = System.IntPtr.Zero;
			int datalen = 0;
            // The native call receives no view handle. The bytes are decoded as GB2312 rather than
            // UTF-8, and strResult keeps its previous value on failure.
            bool bSuccess = GeoSigmaLib.GetWellObjectAttributesXml(objHandle, type, ttype, ref xmlBytesPtr, ref datalen);
			if (bSuccess)
			{
                byte[] buffer = new byte[datalen];
                System.Runtime.InteropServices.Marshal.Copy(xmlBytesPtr, buffer, 0, datalen);
				Encoding enc = System.Text.Encoding.GetEncoding("GB2312");
				strResult = enc.GetString(buffer);
				GeoSigmaLib.FreeByteArray(xmlBytesPtr);
			}
			return bSuccess;
		}
		public bool SetWellObjectAttributesXml(ulong objHandle, int type, int ttype, string strXml) 
		{
			// null is rejected, while empty text is sent as zero bytes. GB2312 is the same
			// encoding GetWellObjectAttributesXml decodes with.
			if (strXml == null)
				return false;
			Encoding enc = System.Text.Encoding.GetEncoding("GB2312");
			byte[] bytes = enc.GetBytes(strXml);
			return GeoSigmaLib.SetWellObjectAttributesXml(this.pView, objHandle, type, ttype,bytes, bytes.Length);
		}
		/// <summary>
		/// Lists a well's tracks: trackcount 64-bit handles and 32-bit type codes, plus a
		/// vertical-bar list of data references. All three out arrays stay empty on failure.
		/// </summary>
		public bool GetWellTracks(ulong wellHandle,out ulong[] trackHands, out int[] ttypes, out string[] dataRefBuf)
        {
			bool bRst = false;
			trackHands = new ulong[0];
			ttypes = new int[0];
			dataRefBuf = new string[0];

			nint pHandles=IntPtr.Zero, pTypes=IntPtr.Zero;
			int trackcount=0;
			nint pDataRefBuf=IntPtr.Zero, pNumberBuf=IntPtr.Zero, pRefTypeBuf=IntPtr.Zero;
			int BufLen=0, tLen=0, numLen=0;
			bRst = GeoSigmaLib.GetWellTracks(this.pView, wellHandle, ref pHandles, ref pTypes, ref trackcount,
				ref pDataRefBuf, ref BufLen, ref pNumberBuf, ref tLen, ref pRefTypeBuf, ref numLen);
			if(bRst)
			{
				trackHands = new ulong[trackcount];
				for(int i=0;i<trackcount;++i)
                {
					trackHands[i] = (ulong)Marshal.ReadInt64(pHandles, i*8);
				}
				GeoSigmaLib.FreeByteArray(pHandles);
				ttypes = new int[trackcount];
				for (int i = 0; i < trackcount; ++i)
				{
					ttypes[i] = Marshal.ReadInt32(pTypes, i*4);//int 类型短一半
				}
				GeoSigmaLib.FreeByteArray(pTypes);
				//纯数组数据判断只含一个数据指针
				String sdataRefID = Marshal.PtrToStringAnsi(pDataRefBuf, BufLen);
				// Split gives one more element than there are separators, so the length of
				// dataRefBuf follows the buffer's content rather than trackcount.
				dataRefBuf = sdataRefID.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pDataRefBuf);
				// The number and reference-type buffers are freed here without being read.
				GeoSigmaLib.FreeByteArray(pNumberBuf);
				GeoSigmaLib.FreeByteArray(pRefTypeBuf);
			}
			return bRst;
        }
		public bool GetPerforationLayerType(out string[] typesArr)
		{
			typesArr = new String[0];
			nint pBuf = System.IntPtr.Zero;
			int namelen = 0;
			// Perforation layer types come back as one vertical-bar separated ANSI buffer, like
			// the symbol names.
			bool bSuccess = GeoSigmaLib.GetPerforationLayerType( ref pBuf, ref namelen);
			if (bSuccess)
			{
				String nameStr = Marshal.PtrToStringAnsi(pBuf, namelen);//返回的名称用字符竖线|分开的缓冲区
				typesArr = nameStr.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pBuf);
			}
			return bSuccess;
		}
		public bool SaveWellPoleTemplateFile(string filePathName)
		{
			// Passes the view and the template path to the native save; the returned flag is the
			// native result.
			return GeoSigmaLib.SaveWellPoleTemplateFile(pView, filePathName);
		}
		public bool ApplyingWellPoleTemplateFile(string filePathName)
        {
			// Passes the view and a template path to the native side for applying; success is the
			// native flag.
			return GeoSigmaLib.ApplyingWellPoleTemplateFile(pView, filePathName);
		}
		/// <summary>
		/// Parses trajectory JSON into the same header and grid shape as GetWellTrackData, without
		/// a dataType. It returns false early when the native read fails, leaving colName and
		/// strData unchanged. Otherwise it returns true after parsing, and malformed JSON makes
		/// JObject.Parse throw out of the method.
		/// </summary>
		public static bool GetWellTrajectoryDatasJson(ulong wellHandle, ref String[] colName, ref String[,] strData)
		{
			nint pResBuf = IntPtr.Zero;
			int resLen = 0;
			String jsonStr = "";
			bool bSuccess = GeoSigmaLib.GetWellTrajectoryDatasJson(wellHandle, ref pResBuf, ref resLen);
			if (bSuccess)
			{
				byte[] buffer = new byte[resLen];
				Marshal.Copy(pResBuf, buffer, 0, resLen);
				jsonStr = System.Text.Encoding.UTF8.GetString(buffer);
				GeoSigmaLib.FreeByteArray(pResBuf);
			}
			else return bSuccess;

			var jarr = JObject.Parse(jsonStr);
			JArray? jCols = (JArray?)jarr["columnName"];
			colName = new string[jCols.Count()];
			int i = 0;
			foreach (JToken item in jCols)
			{
				string idata = (string)item;
				colName[i] = idata;
				++i;
			}
			i = 0;
			JArray? jObjs = (JArray?)jarr["data"];
			// Rows longer than the header throw on the second index, the same as in
			// GetWellTrackData.
			strData = new string[jObjs.Count(), jCols.Count()];
			foreach (JToken iobj in jObjs)
			{
				JArray? ja = (JArray?)iobj;
				int j = 0;
				foreach (JToken item in ja)
				{
					string idata = (string)item;
					strData[i, j] = idata;
					++j;
				}
				++i;
			}
			bSuccess = true;
			return bSuccess;
		}
		public static bool SetWellTrajectoryDatasJson(ulong wellHandle, String strJson)
		{
			// A null strJson makes GetBytes throw ArgumentNullException before any native call.
			byte[] buffer = System.Text.Encoding.UTF8.GetBytes(strJson);
			return GeoSigmaLib.SetWellTrajectoryDatasJson(wellHandle, buffer, buffer.Length);
		}
		// JSON_STRATIFICATION
		public static bool SetWellStratificationJson(ulong wellHandle, String strJson)
		{
			// Sends the stratification JSON as UTF-8 bytes with their byte length; for example,
			// two Chinese characters take six bytes.
			byte[] buffer = System.Text.Encoding.UTF8.GetBytes(strJson);
			return GeoSigmaLib.SetWellStratificationJson(wellHandle, buffer, buffer.Length);
		}
		public static bool GetCurvePointSymbolNames(out String[] NamesArr)
		{
            NamesArr = new String[0];
            nint pSymbolNameBuf = System.IntPtr.Zero;//从文件读取的符号名称字符串,竖线分割
			int namelen = 0;
			bool bSuccess = GeoSigmaLib.GetCurvePointSymbolNames(ref pSymbolNameBuf, ref namelen);
			if (bSuccess)
			{
				String nameStr = Marshal.PtrToStringAnsi(pSymbolNameBuf, namelen);//返回的名称用字符竖线|分开的缓冲区
				NamesArr = nameStr.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pSymbolNameBuf);
			}
			return bSuccess;
		}
		public static bool GetDrawCurvePointSymbol(string symbolName, nint hdcMem, int width, int height)
		{
			return GeoSigmaLib.GetDrawCurvePointSymbol(symbolName, hdcMem, width, height);
		}
		public static bool GetStratumLithNames(out String[] NamesArr)
		{
            NamesArr = new String[0];
            nint pSymbolNameBuf = System.IntPtr.Zero;//从文件读取的符号名称字符串,竖线分割
			int namelen = 0;
			bool bSuccess = GeoSigmaLib.GetStratumLithNames(ref pSymbolNameBuf, ref namelen);
			if (bSuccess)
			{
				String nameStr = Marshal.PtrToStringAnsi(pSymbolNameBuf, namelen);//返回的名称用字符竖线|分开的缓冲区
				NamesArr = nameStr.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pSymbolNameBuf);
			}
			return bSuccess;
		}
		public static bool GetDrawStratumLith(string symbolName, nint hdcMem, int width, int height)
		{
			return GeoSigmaLib.GetDrawStratumLith(symbolName, hdcMem, width, height);
		}
		public static bool SetStratumDivisionJson(ulong wellHandle, String strJson)//地层划分JSON格式
		{
			byte[] buffer = System.Text.Encoding.UTF8.GetBytes(strJson);
			// Stratum division JSON is sent the same way as the stratification data: UTF-8 bytes
			// plus byte length.
			return GeoSigmaLib.SetStratumDivisionJson(wellHandle, buffer, buffer.Length);
		}
		public bool TrackReadWellTableData(ulong trackHandle)//填充井道中的数据 type-1232 Import well's table data
		{
			// Only the track handle is passed; no view is involved.
			return GeoSigmaLib.TrackReadWellTableData(trackHandle);
		}
		public bool TrackIsWellTableDataSource(ulong trackHandle)///查询井道是否是井数据 type 1226 if Track's Data Source is Well's table data
		{
			// Returns the native answer for the track handle alone.
			return GeoSigmaLib.TrackIsWellTableDataSource(trackHandle);
		}
		/// <summary>
		/// sourceId and colId are decoded as UTF-8 only when their lengths are positive. A zero
		/// length leaves that ref argument as passed in and skips freeing its buffer.
		/// </summary>
		public static bool TrackGetDataSourceID(ulong trackHandle, ref String sourceId, ref String colId)///获取井道 的数据来源名称 type 1227
		{
			nint pIdBuff = System.IntPtr.Zero;
			int Idlen = 0;
			nint pColBuff = System.IntPtr.Zero;
			int Colen = 0;
			bool bSuccess = GeoSigmaLib.TrackGetDataSourceID(trackHandle, ref pIdBuff, ref Idlen, ref pColBuff, ref Colen);
			if (bSuccess)
			{
				if (Idlen > 0)
				{
					byte[] buffer = new byte[Idlen];
					Marshal.Copy(pIdBuff, buffer, 0, Idlen);
					sourceId = System.Text.Encoding.UTF8.GetString(buffer);
					GeoSigmaLib.FreeByteArray(pIdBuff);
				}
				if (Colen > 0)
				{
					byte[] buffer1 = new byte[Colen];
					Marshal.Copy(pColBuff, buffer1, 0, Colen);
					colId = System.Text.Encoding.UTF8.GetString(buffer1);
					GeoSigmaLib.FreeByteArray(pColBuff);
				}
			}
			return bSuccess;
		}
		public static bool TrackSetDataRefID(ulong trackHandle, String sourceId, String colId)
		{
			// Both ids are sent as UTF-8 bytes with their byte counts, so neither may be null.
			byte[] idBytes = System.Text.Encoding.UTF8.GetBytes(sourceId);
			byte[] cidBytes = System.Text.Encoding.UTF8.GetBytes(colId);
			return GeoSigmaLib.TrackSetDataRefID(trackHandle, idBytes, idBytes.Length, cidBytes, cidBytes.Length);
		}
		public static bool SetWellFaultDatasJson(ulong wellHandle, String strJson, bool bRefreshTracks)
		{
			byte[] buffer = System.Text.Encoding.UTF8.GetBytes(strJson);
			// bRefreshTracks is forwarded unchanged alongside the UTF-8 bytes; the reserve-layer
			// and sand-set setters below follow the same pattern.
			return GeoSigmaLib.SetWellFaultDatasJson(wellHandle, buffer, buffer.Length, bRefreshTracks);
		}
		public static bool SetWellReservesLayersJson(ulong wellHandle, String strJson, bool bRefreshTracks)
		{
			byte[] buffer = System.Text.Encoding.UTF8.GetBytes(strJson);
			return GeoSigmaLib.SetWellReservesLayersJson(wellHandle, buffer, buffer.Length, bRefreshTracks);
		}
		public static bool SetWellSandSetsJson(ulong wellHandle, String strJson, bool bRefreshTracks)
		{
			byte[] buffer = System.Text.Encoding.UTF8.GetBytes(strJson);
			return GeoSigmaLib.SetWellSandSetsJson(wellHandle, buffer, buffer.Length, bRefreshTracks);
		}
		public bool SetWellUndoRedoAction()
		{
			// Forwards the view handle only; the returned flag is the native result.
			return GeoSigmaLib.SetWellUndoRedoAction(this.pView);
		}
		public static bool GetWellStratificationClasses(ulong wellHandle, out string[] NamesArr)
		{
            NamesArr=new string[0];
            nint pBuf = System.IntPtr.Zero;
			int namelen = 0;
			bool bSuccess = GeoSigmaLib.GetWellStratificationClasses(wellHandle, ref pBuf, ref namelen);
			// Unlike most name getters here, a successful call with zero length leaves NamesArr
			// empty instead of giving one empty name, and the buffer is not freed in that case.
			if (bSuccess&&namelen!=0)
			{
				String nameStr = Marshal.PtrToStringAnsi(pBuf, namelen);//返回的名称用字符竖线|分开的缓冲区
				NamesArr = nameStr.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pBuf);
			}
			return bSuccess;
		}
		public static bool GetWellStratumClasses(ulong wellHandle, out string[] NamesArr)
		{
            NamesArr = new string[0];
            nint pBuf = System.IntPtr.Zero;
			int namelen = 0;
			bool bSuccess = GeoSigmaLib.GetWellStratumClasses(wellHandle, ref pBuf, ref namelen);
			// Same zero-length rule as GetWellStratificationClasses.
			if (bSuccess && namelen != 0)
			{
				String nameStr = Marshal.PtrToStringAnsi(pBuf, namelen);//返回的名称用字符竖线|分开的缓冲区
				NamesArr = nameStr.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pBuf);
			}
			return bSuccess;
		}
		/// <summary>
		/// Holds a well's name, top and bottom depths and depth ratio. Defaults are an empty name,
		/// zero depths and a ratio of 500, which GetWellBaseInfo keeps for any value it cannot
		/// read.
		/// </summary>
		public class WellBaseInfo
		{
			public string wellName;
			public float welltop;
			public float wellbottom;
			public float ratio;
			public WellBaseInfo() 
			{
				wellName = "";
				welltop = wellbottom = 0.0f; ratio = 500.0f;
				
			}
		}
		/// <summary>
		/// Reads the well's attribute XML with type KEP_WELL and subtype 0. WellName comes from
		/// /Pcg/Head, and DepthScale, Top and Bottom from /Pcg/Styles. The method returns the
		/// native success flag even when the XML fails to parse, in which case wellinfo holds the
		/// defaults.
		/// </summary>
		public bool GetWellBaseInfo(ulong wellHandle, out WellBaseInfo wellinfo)//井基本信息包含名称，顶底深度,深度比
		{
			bool bSuccess = false;
			wellinfo = new WellBaseInfo();
			String sAttrs = "";
			bSuccess=this.GetWellObjectAttributesXml(wellHandle, (int)eWellExtType.KEP_WELL, 0,ref sAttrs);
			if(bSuccess && sAttrs!="")
            {
				XmlDocument doc=new XmlDocument();
				try
				{
					doc.LoadXml(sAttrs);
					XmlNode? pnode = doc.SelectSingleNode("/Pcg/Head");
					if (pnode != null)
						wellinfo.wellName = pnode.Attributes["WellName"].Value;
					pnode = doc.SelectSingleNode("/Pcg/Styles");
					if(pnode!=null)
                    {
						float fv;
						// float.TryParse uses the current culture, so the decimal separator in the
						// text must match it; a failed parse keeps the default value.
						if (float.TryParse(pnode.Attributes["DepthScale"].Value, out fv))
							wellinfo.ratio = fv;
						if (float.TryParse(pnode.Attributes["Top"].Value, out fv))
							wellinfo.welltop = fv;
						if (float.TryParse(pnode.Attributes["Bottom"].Value, out fv))
							wellinfo.wellbottom = fv;
					}
				}
				catch(XmlException ex)
                {
					Console.WriteLine(ex.Message);
				}
			}
			return bSuccess;
		}
		/// <summary>
		/// Adds a template path and tid to the base values; both start at their C# defaults, null
		/// and 0.
		/// </summary>
		public class NewWellInfo: WellBaseInfo
		{
			public NewWellInfo():base()
            {
			}
			public string templateFilePath;
			public int tid;

		}
		public bool SetAddFaultPoint()
        {
			// Forwards the view handle; the returned flag is the native result.
			return GeoSigmaLib.SetAddFaultPoint(this.pView);
		}
		public bool IsAddFaultPoint()
        {
			return GeoSigmaLib.IsAddFaultPoint(this.pView);
		}
		public static bool GetWellTableDatasJson(ulong wellHandle,string tableId,ref string strJson)
        {
			nint pJsonBuf = IntPtr.Zero;
			int datalen = 0;
			byte[] cidBytes = System.Text.Encoding.UTF8.GetBytes(tableId);
			// tableId goes out as UTF-8 bytes with their byte count. strJson keeps its previous
			// value on failure, and the UTF-8 result is freed after copying.
			bool bSuccess = GeoSigmaLib.GetWellTableDatasJson(wellHandle, cidBytes, cidBytes.Length,ref pJsonBuf, ref datalen);
			if (bSuccess)
			{
				byte[] buffer = new byte[datalen];
				Marshal.Copy(pJsonBuf, buffer, 0, datalen);
				strJson = System.Text.Encoding.UTF8.GetString(buffer);
				GeoSigmaLib.FreeByteArray(pJsonBuf);
			}
			else return bSuccess;

			return bSuccess;
		}
		public static bool GetFaciesNames(out string[] NamesArr)
		{
			NamesArr = new String[0];
			nint pSymbolNameBuf = System.IntPtr.Zero;//从文件读取的符号名称字符串,竖线分割
			int namelen = 0;
			// Facies names, split at vertical bars like the symbol lists.
			bool bSuccess = GeoSigmaLib.GetFaciesNames(ref pSymbolNameBuf, ref namelen);
			if (bSuccess)
			{
				String nameStr = Marshal.PtrToStringAnsi(pSymbolNameBuf, namelen);//返回的名称用字符竖线|分开的缓冲区
				NamesArr = nameStr.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pSymbolNameBuf);
			}
			return bSuccess;
		}
		/// <summary>
		/// Unpacks a Win32 COLORREF, laid out as 0x00BBGGRR, into an opaque Color. For example,
		/// 0x00336699 gives red 0x99, green 0x66 and blue 0x33, and the top byte is ignored.
		/// </summary>
		public static Color ColorRefToColor(uint colorRef)
		{
			byte r = (byte)(colorRef & 0xFF);
			byte g = (byte)((colorRef >> 8) & 0xFF);
			byte b = (byte)((colorRef >> 16) & 0xFF);
			return Color.FromArgb(r, g, b);
		}
		public static bool GetFaciesColor(string facies, ref Color fclr)
		{
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(facies);
			// cref starts as white, but fclr is only changed when the native call succeeds; on
			// failure the caller's colour stays as it was.
			uint cref = 0xFFFFFF;
			bool bSuccess = GeoSigmaLib.GetFaciesColor(bytes,bytes.Length, ref cref);
			if (bSuccess)
			{
				fclr = ColorRefToColor(cref);
			}
			return bSuccess;
		}
		public static bool RefreshAllInTrackObjsForOneWellTable(ulong wellHandle, string tableId)//刷新井道内的某类小数填充
		{
			// Sends the table id as UTF-8 so the native side can refresh the in-track objects of
			// that one table in the well.
			byte[] cidBytes = System.Text.Encoding.UTF8.GetBytes(tableId);
			return GeoSigmaLib.RefreshAllInTrackObjsForOneWellTable(wellHandle, cidBytes, cidBytes.Length);
		}
		public int GetCurrentDrawItemType()
		{
			// Returns the native code for the item type currently being drawn in this view.
			return GeoSigmaLib.GetCurrentDrawItemType(this.pView);
		}
		/// <summary>
		/// Reads a template file without a view: trackcount 32-bit type codes, plus a vertical-bar
		/// list of referenced columns. Both out arrays stay empty on failure, and refCols can
		/// differ in length from ttypes because it follows the separators.
		/// </summary>
		public static bool WellTempateGetTracksType(string tempfilePath, out int[] ttypes, out string[] refCols)
		{
			refCols = new string[0];
			bool bRst = false;
			ttypes = new int[0];
			int trackcount = 0;
			nint pTypeBuf = IntPtr.Zero, pRefBuf = IntPtr.Zero;
			int refLen = 0;
			bRst = GeoSigmaLib.WellTempateGetTracksType(tempfilePath, ref pTypeBuf, ref trackcount, ref pRefBuf, ref refLen);
			if (bRst)
			{
				ttypes = new int[trackcount];
				for (int i = 0; i < trackcount; ++i)
				{
					ttypes[i] = Marshal.ReadInt32(pTypeBuf, i*4);//int 类型短一半
				}
				GeoSigmaLib.FreeByteArray(pTypeBuf);
                // 索引数据
                String sdataRefID = Marshal.PtrToStringAnsi(pRefBuf, refLen);
                refCols = sdataRefID.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pRefBuf);
			}
			return bRst;
		}
		public bool MovingSelectedTrackInWell()
        {
			// Forwards the view handle; the native flag is returned.
			return GeoSigmaLib.MovingSelectedTrackInWell(this.pView);
		}
		public bool SetSelectedTrackInWellMovePicture(nint hdc)
        {
			// hdc is forwarded so the native side can set the picture for the selected track as it
			// moves.
			return GeoSigmaLib.SetSelectedTrackInWellMovePicture(this.pView, hdc);
		}
		public bool GetSelectedWellObjectScreenRange(ulong objHandle, ref int left, ref int top, ref int right, ref int bottom)
		{
			// The four ref values receive the object's screen rectangle in the same order as the
			// arguments.
			return GeoSigmaLib.GetSelectedWellObjectScreenRange(this.pView, objHandle, ref left, ref top, ref right, ref bottom);
		}
		public static bool GetStratumBendStyleNames(out String[] NamesArr)
		{
            NamesArr = new String[0];
            nint pSymbolNameBuf = System.IntPtr.Zero;//从文件读取的符号名称字符串,竖线分割
			int namelen = 0;
			// Bend style names, empty on failure and split at vertical bars on success.
			bool bSuccess = GeoSigmaLib.GetStratumBendStyleNames(ref pSymbolNameBuf, ref namelen);
			if (bSuccess)
			{
				String nameStr = Marshal.PtrToStringAnsi(pSymbolNameBuf, namelen);//返回的名称用字符竖线|分开的缓冲区
				NamesArr = nameStr.Split("|");//拆开名称数组获取不同类型的名称
				GeoSigmaLib.FreeByteArray(pSymbolNameBuf);
			}
			return bSuccess;
		}
		public static bool GetDrawSymbolBendStyle(string symbolName, nint hdcMem, int width, int height)
		{
			// Draws a bend style into hdcMem at width by height.
			return GeoSigmaLib.GetDrawSymbolBendStyle(symbolName, hdcMem, width, height);
		}
		public bool WellPoleGetToolTipInfo(int X, int Y, ref string strInfo)
		{
			nint pSymbolNameBuf = System.IntPtr.Zero;
			int namelen = 0;
			// The tooltip for screen point X, Y is decoded as namelen ANSI bytes; strInfo keeps
			// its previous value on failure.
			bool bSuccess = GeoSigmaLib.WellPoleGetToolTipInfo(this.pView, X, Y, ref pSymbolNameBuf, ref namelen);
			if (bSuccess)
			{
				strInfo = Marshal.PtrToStringAnsi(pSymbolNameBuf, namelen);
				GeoSigmaLib.FreeByteArray(pSymbolNameBuf);
			}
			return bSuccess;
		}

		/// <summary>
		/// Holds two numbering ranges. Track_ values count up from 0, with Track_Sandstone pinned
		/// at 36, so Track_InnerLayer, Track_Cycle and Track_CommonData become 37, 38 and 39. KEP_
		/// values are object type codes from 1200 up; KEP_WELL is passed as the type in
		/// GetWellBaseInfo.
		/// </summary>
		public enum eWellExtType
        {
			TypeInvalidate=-1,
			Track_Normal = 0,			//!<普通井道
			Track_Group,				//!<组合道
			Track_Depth,				//!<深度道
			Track_Curve,				//!<曲线道
			Track_Discrete,				//!<离散道
			Track_Picture,				//!<图象道
            Track_Text,                 //!<文本道
			Track_Symbol,				//!<符号道
			Track_Lith,					//!<岩性道
			Track_Sample,				//!<分层列表道
			Track_CorePosition,			//!<取心位置道，取心段深度、心长
			Track_OilTest,				//!<油气显示段表(以前名称试油道)
			Track_Result,				//!<成果图道
			Track_Stratum,				//!<地层图道
			Track_SandLayer,			//!<砂层图道
			Track_OilLayerGroup,		//!<油层组图道
			Track_ProduceLayer,			//!<产层分级图道
			Track_TestExtraction,		//!<测试抽提图道
			Track_ReserveUnit,			//!<静态砂体精细解释专用道-储量单元
			Track_StandardLayer,		//!<静态砂体精细解释专用道-标准层位
			Track_Shot,					//!<射孔井道
			Track_CementingQuality,		//!<固井质量井道
			Track_CementingQualityCurve,//!<固井质量曲线井道
			Track_FluidProducingProfileTrace,//!<产出剖面测井解释成果井道
			Track_WaterInjectionTrace,	//!<注入剖面测井解释井道
			Track_FaultPoint,			//!<断层点井道
			Track_WaveShape,            //!<波形能量成像井道
			Track_ValidThick,			//!<岩性密度的骨架密度换算孔隙度法   
			Track_Bury,                 //!<"填砂砾"  "动电资料解释"
			Track_Facies,               //!<"沉积相图"  "沉积相分析"
			Track_CoreWell,             //!<"柱状剖面图"
			Track_Block,                //!<"过井地质块段图"
			Track_Trajectory,			//!<轨迹测斜
			Track_VdlImage,             //!<声幅变密度  
			Track_WaveCurve,            //!<波形列表  
			Track_SeisSection,          //!<过井地震剖面                  
			Track_Sandstone=36,			//!<砂岩层系图道
			Track_InnerLayer,           //!<砂体砂层组图道   
			Track_Cycle,				//!<层序图道
			Track_CommonData,			//!<公共数据井道

			//sql: Type  ObjType
			KEP_WELL = 1200,//油井对象
			KEP_TRACK = 1205,//普通井体  Track
			KEP_LITH = 1211,//岩性 Lithology
			KEP_RESULT = 1218,//成果 Result
			KEP_COREWELL = 1219,//钻井取心段表 CoreWell
			KEP_TEXTRANGE = 1221,//文字 TextRange
			KEP_SYMBOL = 1222,//符号 Symbol
			KEP_SAMPLE = 1223,//样品 Sample
			KEP_CORING = 1225,//取心 Coring
			KEP_SHOT = 1226,//射孔 shot
			KEP_TEXT = 1232,//文本 Text
			KEP_LAYERGROUP = 1234,//油气藏组段表 OilLayerGroup
			KEP_OILTEST = 1235,//油气水显示 OilTest
			KEP_IMAGE = 1236,//图片 Image
			KEP_FAULTPOINT = 1237,//断层点 FaultPoint
			KEP_TESTEXTRACTION = 1238,//测试抽提 TestExtraction

			KEP_SECTIONBEND = 1306,//过井线 Section
			KEP_WELLSECTION = 1307,//剖面井 SectionWell
			KEP_SECTIONFAULT = 1308,//剖面断层 SectionFault
			KEP_INTRACK_SANDSTONE = 1314,//砂岩层系图道
			KEP_INTRACK_INNERLAYER = 1315,//砂体砂层组图道
			KEP_INTRACK_CYCLE = 1316,//层序图道
			KEP_INTRACK_FACIES = 1317,//沉积相图道
			KEP_INTRACK_COMMONDATA = 1318,//公共数据图道
			KEP_INTRACK_WATERINJECTIONPROFILE = 1319,//注入剖面
			KEP_INTRACK_FLUIDPRODUCINGPROFILE = 1320,//产出剖面

			KEP_TRACKINDATA = 1599,//数据池井
		}

		public struct WellObjInfo
        {
			/// <summary>
			/// Handles of the well and of one object inside it.
			/// </summary>
			public ulong wellHandle, objHandle;
			public int type, mtype;//mtype是type为lith和curve时的枚举值
			public string cTypeName;//中文名称
			public string eTypeName;
		}
		//---------------------------------------------井道数据列表管理----------------------------------------
		//井道列表与模板相关
		public struct WellTableColumnInfo
		{
			/// <summary>
			/// tabname is the table's ID attribute and tabnameCH its Name attribute. colNames and
			/// colNamesCH have equal length and correspond index for index.
			/// </summary>
			public string tabname;
			public String tabnameCH;
			public String[] colNames;
			public String[] colNamesCH;
		}
		public class WellTableColumanMgr
        {
			/// <summary>
			/// Keyed by table ID, as filled by ReadParamsFile.
			/// </summary>
			public Dictionary<String, WellTableColumnInfo> mTableColInfos;
			public WellTableColumanMgr()
			{
				mTableColInfos = new Dictionary<String, WellTableColumnInfo>();
			}

            //获取单个表
            public bool hasTable(String tabname)
            {
				return mTableColInfos.ContainsKey(tabname);
            }
			/// <summary>
			/// Returns the table's display name, or "" for an unknown table.
			/// </summary>
			public String getTableCHName(String tablename)
			{
				String sName = "";
				if (mTableColInfos.ContainsKey(tablename))
				{
					WellTableColumnInfo wlcolInfo = mTableColInfos[tablename];
					sName = wlcolInfo.tabnameCH;
				}
				return sName;
			}
			//获取列名
			public void getTableColumnNames(String tablename,ref String[] colnames)
            {
                // Copies the column IDs into a new array, so the caller cannot change the
                // catalogue through it. For an unknown table, colnames is left as passed in.
                if (mTableColInfos.ContainsKey(tablename))
                {
                    WellTableColumnInfo wlcolInfo = mTableColInfos[tablename];
					colnames = new String[wlcolInfo.colNames.Length];
					for(int i=0;i<colnames.Length;++i)
                    {
						colnames[i] = wlcolInfo.colNames[i];
					}
                }
            }
			public void getTableColumnCHNames(String tablename, ref String[] colnames)
			{
				// Same copy rule as getTableColumnNames, for the display names.
				if (mTableColInfos.ContainsKey(tablename))
				{
					WellTableColumnInfo wlcolInfo = mTableColInfos[tablename];
					colnames = new String[wlcolInfo.colNamesCH.Length];
					for (int i = 0; i < colnames.Length; ++i)
					{
						colnames[i] = wlcolInfo.colNamesCH[i];
					}
				}
			}
			/// <summary>
			/// Scans every column without stopping, so with duplicate IDs the name at the last
			/// match is returned. Returns "" for an unknown table or column.
			/// </summary>
			public String getColumnCHName(String tablename, String colname)
            {
				String sName = "";
				if (mTableColInfos.ContainsKey(tablename))
				{
					WellTableColumnInfo wlcolInfo = mTableColInfos[tablename];
					for (int i = 0; i < wlcolInfo.colNames.Length; i++)
					{
						if (wlcolInfo.colNames[i] == colname)
							sName = wlcolInfo.colNamesCH[i];
					}
				}
				return sName;
			}
			/// <summary>
			/// The output always has one slot per input name. For an unknown table every slot stays
			/// null, while an unknown column in a known table gets "".
			/// </summary>
			public void GetTableColumnCHNames(String tableName,String[] colnamesEN,ref String[] colnamesCH)
            {
				colnamesCH = new string[colnamesEN.Length];
                if (mTableColInfos.ContainsKey(tableName))
                {
                    for (int i = 0; i < colnamesEN.Length; i++)
                    {
						colnamesCH[i] = getColumnCHName(tableName, colnamesEN[i]);
                    }
                }
			}
        }
	}
}
