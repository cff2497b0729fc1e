/*
 * Holds a named point with X, Y and Z coordinates.
 */
namespace GeoSigmaDrawLib
{
    public struct PointData
    {
        public string Name { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}
