/*
 * A flat value type holding grid drawing settings: display mode, grid spacing, grid and border
 * colors, label settings, lower-left origin, coefficients and a four-value range box. It is laid
 * out sequentially with one-byte packing. Equals compares it field by field.
 */
using System.Runtime.InteropServices;

namespace GeoSigmaDrawLib
{
    /// <summary>
    /// Pack = 1 leaves no padding between the int and double fields, so reordering, adding or
    /// retyping any field shifts the offsets of every later field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RectangularCSGridData
    {
        /// <summary>
        /// 显示模式。0：不画任何,1：只画外框，2：画外框和网格
        /// </summary>
        public int showMode;
        /// <summary>
        /// X方向网格间距
        /// </summary>
        public double stepX;
        /// <summary>
        /// y方向网格间距
        /// </summary>
        public double stepY; 
        /// <summary>
        /// RGB表示的颜色
        /// </summary>
        public int gridColorR;
        /// <summary>
        /// Green and blue channels of the grid color, paired with gridColorR.
        /// </summary>
        public int gridColorG;
        public int gridColorB;
        /// <summary>
        /// 文字高度,单位公分
        /// </summary>
        public int textHeight;
        /// <summary>
        /// 标注比例尺 1000 表示标注为1/1000
        /// </summary>
        public int textScale;
        /// <summary>
        /// 标注方式  为 0 则用norm方式标注  否则用exp方式标注
        /// </summary>
        public int notatioinMode;
        /// <summary>
        /// 左下角点
        /// </summary>
        public double baseX;
        /// <summary>
        /// Y of the lower-left corner, paired with baseX.
        /// </summary>
        public double baseY;
        /// <summary>
        /// 坐标系方程系数
        /// </summary>
        public double coefficientX;
        /// <summary>
        /// Y coefficient, paired with coefficientX.
        /// </summary>
        public double coefficientY;
        /// <summary>
        /// c语言返回的给4个值,以比例尺出图所得到的坐标范围外的点
        /// </summary>
        public double left;
        /// <summary>
        /// The rest of the four range values described above left.
        /// </summary>
        public double top;
        public double right;
        public double bottom;
        /// <summary>
        /// 为真则画外边框
        /// </summary>
        public int isShowOutBorder;
        /// <summary>
        /// 外边框的厚度
        /// </summary>
        public int borderThickness;
        /// <summary>
        /// 基图是否需要黑边。用此变量修复比例尺等于1000时的问题
        /// </summary>
        public int blackOutterBorder;
        /// <summary>
        /// Border color channels, in the same R, G, B order as the grid color.
        /// </summary>
        public int borderColorR;
        public int borderColorG;
        public int borderColorB;

        /// <summary>
        /// Doubles are compared with ==, so a NaN in any double field makes a value unequal even to
        /// itself.
        /// </summary>
        public override bool Equals(object? obj)
        {
            // Null and values of any other type return false.
            if (obj is not RectangularCSGridData)
            {
                return false;
            }

            RectangularCSGridData data = (RectangularCSGridData)obj;
            // All 23 fields must match, so a newly added field must also be added to this
            // comparison.
            return showMode == data.showMode && stepX == data.stepX && stepY == data.stepY && gridColorR == data.gridColorR && gridColorG == data.gridColorG && gridColorB == data.gridColorB && textHeight == data.textHeight && textScale == data.textScale && notatioinMode == data.notatioinMode && baseX == data.baseX && baseY == data.baseY && coefficientX == data.coefficientX && coefficientY == data.coefficientY && left == data.left && top == data.top && right == data.right && bottom == data.bottom && isShowOutBorder == data.isShowOutBorder && borderThickness == data.borderThickness && blackOutterBorder == data.blackOutterBorder && borderColorR == data.borderColorR && borderColorG == data.borderColorG && borderColorB == data.borderColorB;
        }
    }
}
