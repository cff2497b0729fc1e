using System;
using System.Runtime.InteropServices;

namespace GeoSigmaDrawLib
{
    public class XyNotOpenException : Exception
    {
        public XyNotOpenException(string message) : base(message)
        {
        }
    }
    /// <summary>
    /// 操作类型
    /// </summary>
    public enum ActionType
    {
        /// <summary>
        /// 图层重命名
        /// </summary>
        ActionTypeLayerRename = 1,
        /// <summary>
        /// 增加图层
        /// </summary>
        ActionTypeLayerAdd,
        /// <summary>
        /// 删除图层
        /// </summary>
        ActionTypeLayerDelete,
        /// <summary>
        /// 拉倒或复制图层
        /// </summary>
        ActionTypeLayerDragDrop,
        /// <summary>
        /// 为某图层添加线
        /// </summary>
        ActionTypeLayerCurveAdd,
        /// <summary>
        /// 删除某图层的线
        /// </summary>
        ActionTypeLayerCurveDelete,
        /// <summary>
        /// 图层上线往上移一层
        /// </summary>
        ActionTypeLayerCurveMoveUp,
        /// <summary>
        /// 图层上线往下移一层
        /// </summary>
        ActionTypeLayerCurveMoveDown,
        /// <summary>
        /// 增加一个点
        /// </summary>
        ActionTypeLayerPointAdd,
        /// <summary>
        /// 删除一个点
        /// </summary>
        ActionTypeLayerPointDelete

    }
    /// <summary>
    /// 线的样式类型
    /// </summary>
    public enum CurveStyleType
    {
        /// <summary>
        /// 箭头
        /// </summary>
        CurveArrowHead = 101,
        /// <summary>
        /// 箭尾
        /// </summary>
        CurveArrowTail = 102,
        /// <summary>
        /// 比例尺坡度注记
        /// </summary>
        CurveScale = 103,
        /// <summary>
        /// 区域描绘线
        /// </summary>
        CurveRgn = 104,
        /// <summary>
        /// 名称头注记线
        /// </summary>
        CurveNameHead = 105,
        /// <summary>
        /// 名称尾注记线
        /// </summary>
        CurveNameTail = 106,
        /// <summary>
        /// 属性注记线
        /// </summary>
        CurveProperties = 107,
        /// <summary>
        /// 属性点线
        /// </summary>
        CurveInName = 108,
        /// <summary>
        /// 定位注记线
        /// </summary>
        CurveLocate = 109,
        /// <summary>
        /// 量算线
        /// </summary>
        CurveTwoMark = 110,
        /// <summary>
        /// 属性任意注记线
        /// </summary>
        CurveInNameAny = 111,
        /// <summary>
        /// 头点编号线
        /// </summary>
        CurveMarkHead = 112,
        /// <summary>
        /// 尾点编号线
        /// </summary>
        CurveMarkTail = 113,
        /// <summary>
        /// 文本注记
        /// </summary>
        CurveMarkMove = 114,
        /// <summary>
        /// 变形注记
        /// </summary>
        CurveEffect = 115,
        /// <summary>
        /// 线文字居中
        /// </summary>
        CurveCenterName = 116,
    };
    /// <summary>
    /// Pack = 1 with Sequential layout must match the native struct byte for byte. Reordering
    /// fields breaks interop.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BufferAgency
    {
        public IntPtr buffer;
        public int len;
    };
    /// <summary>
    /// The string fields use the default string marshalling for structs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CutImageInfo
    {
        public string fileNamesSelected;
        public string rangeCurveFileName;
        public int kindOfoutputDirectory;
        public string outputDirectorySpecified;
    }
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CrossPoint2D
    {
        public double x;
        public double y;
        public double angle;
        public string name1;
        public string name2;
        public string name3;
        public string name4;
    };
     /// <summary>
     /// Six doubles with no padding, 48 bytes per node.
     /// </summary>
     [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CurveNode
    {
        public double x;
        public double y;
        public double z;
        public double len;
        public double realLen;
        public double angle;
    }
    // 剔除条件
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DeletionCondition
    {
        // 剔除模式（0于<"=0>阈值时；1小于<＝0>阈值时；2大于<＝0>阈值时）
        public int kind;
        // 阈值
        public double threshold;
        // 生成子图层或删除原图层（--0删除原图层；1生成子图层；）
        public int method;
        // 剔除条件成立时的处理模式
        public int ConditionDeletion;
        // 有效图层名
        public string layerName;
    }
    /// <summary>
    /// This struct has no StructLayout attribute, so it uses default sequential layout.
    /// </summary>
    public struct ColorPoint
    {
        public int R;
        public int G;
        public int B;
        public double ZValue;
    }
    /// <summary>
    /// 取反，运算类型
    /// </summary>
    public enum BooleanOp
    {
        /// <summary>
        /// The order sets the values: Difference is 0 through Xor at 3. Native code may depend on
        /// these numbers.
        /// </summary>
        Difference,
        Intersect,
        Union,
        Xor
    }
}
