using System;

namespace GeoSigmaDrawLib
{
    /// <summary>
    /// 关联<seealso cref="MeshMetadata"/>数据格式
    /// </summary>
    public class MeshGridData
    {
        /// <summary>
        /// x坐标
        /// </summary>
        private readonly double[] x;

        /// <summary>
        /// y坐标
        /// </summary>
        private readonly double[] y;

        /// <summary>
        /// 控制点Z坐标值集合
        /// </summary>
        private readonly double[] z;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="metadata">Mesh网格的信息，如网格格式版本和点个数等。</param>
        /// <param name="x">x坐标数据集合，长度等于 <c>metadata.Rows</c>。</param>
        /// <param name="y">y坐标数据集合，长度等于 <c>metadata.Columns</c>。</param>
        /// <param name="z">控制点值集合，长度等于 <c>metadata.TotalValues</c>。</param>
        /// <exception cref="ArgumentException"></exception>
        public MeshGridData(MeshMetadata metadata, double[] x, double[] y, double[] z)
        {
            // Metadata is stored before the size check, but if the check throws, the object is
            // never returned.
            Metadata = metadata;

            // Only x.Length * y.Length is compared with z.Length; agreement with Metadata.Rows and
            // Columns is not checked here. Example: 3 x values and 4 y values need 12 z values.
            // The int product can overflow for very large arrays.
            if (x.Length * y.Length != z.Length)
            {
                throw new ArgumentException("z 值数量必须等于 x 和 y 数据乘积");
            }

            // The arrays are kept by reference, and the XValues, YValues and ZValues properties
            // hand back these same arrays.
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// Mesh网格的信息，如网格格式版本和点个数。
        /// </summary>
        public MeshMetadata Metadata { get; private set; }

        /// <summary>
        /// x坐标数据集合，长度等于 <c>metadata.Rows</c>。
        /// </summary>
        public double[] XValues => x;

        /// <summary>
        /// y坐标数据集合，长度等于 <c>metadata.Columns</c>。
        /// </summary>
        public double[] YValues => y;

        /// <summary>
        /// 控制点值集合，长度等于 <c>metadata.TotalValues</c>。
        /// </summary>
        public double[] ZValues => z;

        /// <summary>
        /// Row下的X值
        /// </summary>
        /// <param name="row">行，从0开始。</param>
        /// <returns></returns>
        /// <exception cref="IndexOutOfRangeException"></exception>
        public double X(int row)
        {
            // Bounds come from Metadata.Rows, not x.Length, so a mismatch between them can still
            // make the array index throw.
            if (row < 0 || row >= Metadata.Rows)
            {
                throw new IndexOutOfRangeException("row");
            }

            return x[row];
        }

        /// <summary>
        /// Column下的Y值
        /// </summary>
        /// <param name="column">列，从0开始。</param>
        /// <returns></returns>
        /// <exception cref="IndexOutOfRangeException"></exception>
        public double Y(int column)
        {
            if (column < 0 || column >= Metadata.Columns)
            {
                throw new IndexOutOfRangeException("column");
            }

            return y[column];
        }

        /// <summary>
        /// 指定[row, column]位置的Z值
        /// </summary>
        /// <param name="row">行，从0开始。</param>
        /// <param name="column">列，从0开始。</param>
        /// <returns></returns>
        /// <exception cref="IndexOutOfRangeException"></exception>
        public double Z(int row, int column)
        {
            if (row < 0 || row >= Metadata.Rows)
            {
                throw new IndexOutOfRangeException("row");
            }

            if (column < 0 || column >= Metadata.Columns)
            {
                throw new IndexOutOfRangeException("column");
            }

            // Z is stored row-major, so columns vary fastest. Example: with 4 columns, [2, 1] maps
            // to index 2*4+1 = 9.
            return z[row * Metadata.Columns + column];
        }
    }
}
