using System;

namespace GeoSigmaDrawLib
{
    /// <summary>
    /// 曲线点
    /// </summary>
    public struct CurvePointData
    {
        public double X { get; set; }
        public double Y { get; set; }
        /// <summary>
        /// Null means the point has no height, which is not the same as a height of zero.
        /// </summary>
        public double? Z { get; set; }
    }

    /// <summary>
    /// 绘制一条曲线需要的数据
    /// </summary>
    public class CurveData
    {
        /// <summary>
        /// 线的名称
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// 线的点点
        /// </summary>
        public System.Collections.Generic.List<CurvePointData> Points { get; set; } = new();

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CurveData()
        {

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Curve name.</param>
        /// <param name="points">Curve point list.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public CurveData(string name, System.Collections.Generic.List<CurvePointData> points)
        {
            // Both checks run before any assignment, so a failed call never yields a half-set
            // curve.
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }
            if (points == null)
            {
                throw new ArgumentNullException(nameof(points));
            }

            Name = name;
            // The caller's list is stored, not copied, so later edits to it show up in this curve.
            Points = points;
        }
    }
}
