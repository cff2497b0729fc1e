/*
 * Defines the enums and value types passed between managed code and the native drawing engine,
 * plus a few managed-only geometry helpers. Each struct marked Sequential with Pack = 1 keeps its
 * fields in declaration order with no padding between them, so reordering, adding or retyping a
 * field changes the byte layout seen by native code. With no CharSet given, string fields in those
 * structs marshal as pointers to ANSI strings. LogFont instead uses Unicode and an inline
 * fixed-size face name, like the Win32 wide-character LOGFONT. SizeD and RectangleD carry no
 * layout attributes and are meant only for managed use.
 */
using System;
using System.Runtime.InteropServices;

namespace GeoSigmaDrawLib
{
    /// <summary>
    /// 图层状态
    /// </summary>
    public enum LayerStatus
    {
        /// <summary>
        /// 可见可编辑
        /// </summary>
        Visible = 0,
        /// <summary>
        /// 可见不可编辑
        /// </summary>
        Locked = 1,
        /// <summary>
        /// 不可见
        /// </summary>
        Hidden = 2
    }
    /// <summary>
    /// 图元类型
    /// </summary>
    public enum DrawElementType
    {
        /// <summary>
        /// The values are explicit because elements are also handled as plain ints (the tests cast
        /// DrawElementType.Curve to int), and Unknown = 0 is what an uninitialised field of this
        /// type holds.
        /// </summary>
        Unknown = 0,
        Point = 1,
        Curve = 2,
        Text = 3,
        Mesh = 4
    }
    /// <summary>
    /// 视图操作
    /// </summary>
    public enum ViewOperationKind
    {
        /// <summary>
        /// Only Invalid has an explicit value; the following members take 1 to 5 in order, so
        /// inserting a member in the middle shifts the number of every member after it.
        /// </summary>
        Invalid = 0,
        Select,
        ViewPan,
        ViewEnlarge,
        ViewReduce,
        ViewWindow
    }
    /// <summary>
    /// 统计方式
    /// </summary>
    public enum StatisticType
    {
        Count = 0,
        Length = 1,
        Area = 2
    }
    /// <summary>
    /// 数学挑选方式
    /// </summary>
    public enum MathFindKind
    {
        /// <summary>
        /// 按序号取余
        /// </summary>
        Position = 0,
        /// <summary>
        /// 按名称中的数字取余
        /// </summary>
        Name = 1,
        /// <summary>
        /// 按 z 值取余
        /// </summary>
        Value = 2
    }
    /// <summary>
    /// With Pack = 1 the two doubles take 16 bytes with nothing between them, and pointName follows
    /// as a string pointer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Point2D
    {
        public double x;
        public double y;
        public string pointName;
    }
    /// <summary>
    /// 分数点：位置、分子、分母
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FractionPoint
    {
        public double x;
        public double y;
        public string numeratorString;
        public string denominatorString;
    }
    /// <summary>
    /// 两点校正：每点的原坐标和目标坐标
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TwoPoint
    {
        /// <summary>
        /// Declaring several fields on one line still lays them out left to right, so each point is
        /// stored as its source X and Y followed by its target X and Y.
        /// </summary>
        public double x1, y1, realX1, realY1;
        public double x2, y2, realX2, realY2;
    }
    /// <summary>
    /// 四点校正：每点的原坐标和目标坐标
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FourPoint
    {
        public double x1, y1, realX1, realY1;
        public double x2, y2, realX2, realY2;
        public double x3, y3, realX3, realY3;
        public double x4, y4, realX4, realY4;
    }
    /// <summary>
    /// 比例尺
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ProportionData
    {
        /// <summary>
        /// 左下角坐标
        /// </summary>
        public double x, y;
        /// <summary>
        /// 比例尺分母
        /// </summary>
        public int scale;
        /// <summary>
        /// 刻度数
        /// </summary>
        public int numberOfMark;
        public double textHeight;
        /// <summary>
        /// 文本高度是否独立
        /// </summary>
        public int textHeightAlone;
    }
    /// <summary>
    /// Win32 LOGFONT
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct LogFont
    {
        /// <summary>
        /// The fields mirror Win32 LOGFONT one for one: five 4-byte ints, eight single bytes, then
        /// the face name.
        /// </summary>
        public int lfHeight;
        public int lfWidth;
        public int lfEscapement;
        public int lfOrientation;
        public int lfWeight;
        public byte lfItalic;
        public byte lfUnderline;
        public byte lfStrikeOut;
        public byte lfCharSet;
        public byte lfOutPrecision;
        public byte lfClipPrecision;
        public byte lfQuality;
        public byte lfPitchAndFamily;
        /// <summary>
        /// ByValTStr stores the name inline as 32 UTF-16 characters, including the terminating
        /// null, so longer names are cut off when marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string lfFaceName;
    }
    /// <summary>
    /// 文本信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TextInformation
    {
        /// <summary>
        /// logFont is a struct, so it is embedded inline here rather than referenced through a
        /// pointer, while text marshals as a pointer to an ANSI string.
        /// </summary>
        public string text;
        public double height;
        public double width;
        public double angle;
        public int colorR, colorG, colorB;
        public LogFont logFont;
    }
    /// <summary>
    /// 视图的平移和缩放
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ViewFactor
    {
        public double offsetX;
        public double offsetY;
        public double zoomFactor;
    }
    /// <summary>
    /// 打印分区
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PrintPartition
    {
        /// <summary>
        /// hdc is the device context handle as a raw pointer; the four ints give the part's pixel
        /// bounds.
        /// </summary>
        public IntPtr hdc;
        public int row, col;
        public int left, top, right, bottom;
    }
    /// <summary>
    /// 地图投影参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SigmaProjectionParameter
    {
        /// <summary>
        /// 投影类型
        /// </summary>
        public int projection;
        /// <summary>
        /// 椭球
        /// </summary>
        public int ellipsoid;
        /// <summary>
        /// 带号、带宽
        /// </summary>
        public int zoneNumber;
        public int zoneWidth;
        public double centralMeridian;
        public double falseEasting;
        public double falseNorthing;
        public double scaleFactor;
    }
    /// <summary>
    /// 查找替换得到的元素信息，字符串由本地分配
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ElementInfo
    {
        /// <summary>
        /// name and layerName are IntPtr rather than string, so the marshaller copies only the
        /// pointer and never converts or frees the text; MarshalHelper.GetString reads such a
        /// pointer as a BSTR and leaves it allocated.
        /// </summary>
        public long position;
        public int type;
        public IntPtr name;
        public IntPtr layerName;
    }
    /// <summary>
    /// 标准图图框转换
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FileTransformationInfo
    {
        public string fileNamesSelected;
        public int kindOfoutputDirectory;
        public string outputDirectorySpecified;
    }
    /// <summary>
    /// vtk 场景参数
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct KevVtkSceneParameter
    {
        public double zScale;
        public int backgroundR, backgroundG, backgroundB;
        public int showAxes;
    }
    /// <summary>
    /// 网格数据信息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MeshMetadata
    {
        /// <summary>
        /// 网格格式版本
        /// </summary>
        public int Version;
        public int Rows;
        public int Columns;

        /// <summary>
        /// Being a computed property, TotalValues adds nothing to the marshalled layout; for
        /// example, 2 rows and 3 columns give 6 values, and very large grids overflow int without
        /// an error in an unchecked context.
        /// </summary>
        public int TotalValues => Rows * Columns;
    }
    /// <summary>
    /// SizeD has no layout attribute, so it is not meant for native calls; default(SizeD) is 0 by
    /// 0.
    /// </summary>
    public struct SizeD
    {
        public SizeD(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public double Width { get; set; }
        public double Height { get; set; }
    }
    /// <summary>
    /// 实数矩形，Y 轴向上：Bottom 是最小 Y，Top 是最大 Y
    /// </summary>
    public struct RectangleD
    {
        /// <summary>
        /// No check keeps Left at or below Right, or Bottom at or below Top.
        /// </summary>
        public double Left { get; set; }
        public double Bottom { get; set; }
        public double Right { get; set; }
        public double Top { get; set; }

        /// <summary>
        /// Despite the name, the second argument is bottom (the minimum Y) and the fourth is top.
        /// </summary>
        public static RectangleD FromLTRB(double left, double bottom, double right, double top)
        {
            return new RectangleD { Left = left, Bottom = bottom, Right = right, Top = top };
        }
    }
    /// <summary>
    /// 交给引擎 RegisterListener 的监听对象
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class Listener
    {
    }
}
