/*
 * Builds a small map with a layer holding a three-vertex curve plus one point, saves it to the
 * path given as the only argument, then reopens that file in a view, prints its layers and curves,
 * maps a screen point to world coordinates and renders a 400 x 400 bitmap; a wrong argument count
 * exits with 1.
 */
using System;
using System.Collections.Generic;
using GeoSigmaDrawLib;

// 示例：用 DrawerData 建一张小图并保存，再在 GeoSigmaXY 视图中打开它
if (args.Length != 1)
{
    Console.WriteLine("用法: Example <地图文件>");
    return 1;
}

string file = args[0];
using (var map = new DrawerData())
{
    map.AddLayer("断层");
    map.AddCurve("断层", new CurveData("F1", new List<CurvePointData>
    {
        new CurvePointData { X = 0, Y = 0 },
        new CurvePointData { X = 400, Y = 300 },
        new CurvePointData { X = 800, Y = 400 },
    }));
    map.AddPoint("井位", new PointData { Name = "W1", X = 200, Y = 100, Z = -1500 });
    Console.WriteLine($"保存 {file}: {map.SaveAs(file)}");
}

using var view = new GeoSigmaXY();
Console.WriteLine($"打开: {view.OpenDocument(file)}");
Console.WriteLine("图层:");
Console.Write(view.GetLayers());

string curves = null;
// curves starts null and goes in by ref; the call fills it with the layer's curve text and returns
// the count printed beside it.
int count = view.LayerGetCurves("断层", ref curves);
Console.WriteLine($"断层的曲线 ({count}):");
Console.Write(curves);

view.SetViewRect(0, 0, 400, 400);
view.ViewAll();
view.Sigma_ScreenToWorld(100, 200, out double x, out double y);
Console.WriteLine($"屏幕点 (100, 200) -> 坐标 ({x}, {y})");

var drawer = new DrawerData(view.GetDrawerXy());
using var bitmap = drawer.GetBitmap(400, 400);
Console.WriteLine($"位图: {bitmap.Width} x {bitmap.Height}");
return 0;
