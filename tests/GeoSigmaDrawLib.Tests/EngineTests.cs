/*
 * Exercises GeoSigmaXY, GeoSigmaWellPoleXY and DrawerData end to end: saving and reopening maps,
 * layer management, adding and reading elements, searches and ranges, coordinate mapping between
 * world and screen, bitmaps, meshes and well track data. The expected strings fix the text formats
 * used: names separated by newlines, "Point x y z name", and curves as "Curve name" followed by
 * coordinate lines and "End". EngineRuleTests changes the shared DrawerConfig.Instance and
 * restores it afterwards, so SelectRange and RangSelect must exist in DrawerConfig.xml.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GeoSigma.SigmaDrawerUtil;
using GeoSigmaDrawLib;
using Xunit;

namespace GeoSigmaDrawLib.Tests
{
    /// <summary>
    /// The jobs of GeoSigmaXY, GeoSigmaWellPoleXY and DrawerData, run against the engine stand-in.
    /// </summary>
    public class EngineTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test gets its own path;
        /// File.Delete does not throw when the file was never written.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".map");

        public void Dispose()
        {
            File.Delete(file);
        }

        /// <summary>
        /// Takes flat x,y pairs and leaves Z unset, so (0, 0, 30, 40) gives two points; an odd
        /// number of values throws at xy[i + 1].
        /// </summary>
        private static CurveData Curve(string name, params double[] xy)
        {
            var points = new List<CurvePointData>();
            for (int i = 0; i < xy.Length; i += 2)
            {
                points.Add(new CurvePointData { X = xy[i], Y = xy[i + 1] });
            }

            return new CurveData(name, points);
        }

        [Fact]
        public void MapIsSavedAndOpenedAgain()
        {
            using (var map = new DrawerData())
            {
                Assert.True(map.AddCurve("Faults", Curve("F1", 0, 0, 30, 40)));
                Assert.True(map.AddPoint("Wells", new PointData { Name = "W1", X = 5, Y = 6, Z = 7 }));
                // The writing DrawerData is disposed before the file is opened again through
                // GeoSigmaXY.
                Assert.True(map.SaveAs(file));
            }

            using (var view = new GeoSigmaXY())
            {
                Assert.True(view.OpenDocument(file));
                Assert.Equal(file, view.GetDocumentFilePath());
                // Layers are listed in the order they were added, each followed by a newline.
                Assert.Equal("Faults\nWells\n", view.GetLayers());
                Assert.Equal(2, view.GetElementCount());
                // A freshly opened document is unmodified; adding a layer marks it modified, and
                // saving clears the flag.
                Assert.False(view.Sigma_IsDocumentModified());

                view.FindAddLayer("Empty", false);
                Assert.True(view.Sigma_IsDocumentModified());
                Assert.True(view.SaveDocument(file));
                Assert.False(view.Sigma_IsDocumentModified());
            }

            var reopened = new DrawerData();
            Assert.True(reopened.OpenFile(file));
            Assert.Equal("Faults\nWells\nEmpty\n", reopened.GetLayers());
            Assert.Equal("Point 5 6 7 W1\n", reopened.FindPointByName("W1"));
            // Opening a file that does not exist returns false rather than throwing.
            Assert.False(new DrawerData().OpenFile(file + ".missing"));
        }

        [Fact]
        public void LayersAreAddedRenamedHiddenAndDeleted()
        {
            using var view = new GeoSigmaXY();
            // Only the call passing true changes the current layer; the later calls passing false
            // leave Wells current.
            view.FindAddLayer("Wells", true);
            view.FindAddLayer("Faults", false);
            view.FindAddLayer("Faults\\Main", false);
            Assert.Equal("Wells", view.GetCurrentLayer());

            // A backslash separates sublayers, so renaming Faults also renames Faults\Main to
            // Breaks\Main.
            view.LayerRename("Faults", "Breaks");
            view.SetLayerState("Breaks", LayerStatus.Hidden);
            Assert.Equal(LayerStatus.Hidden, view.GetLayerState("Breaks"));
            // With true, each name is followed by a comma and its LayerStatus number; Hidden is 2.
            Assert.Equal("Wells,0\nBreaks,2\nBreaks\\Main,0\n", view.GetLayers(true));

            // Deleting Breaks with true also removes its sublayer Breaks\Main.
            view.DeleteLayer(new[] { "Breaks" }, true);
            Assert.Equal("Wells\n", view.GetLayers());

            // The DrawerData wraps the view's own drawer, so changes made through map are seen by
            // view.
            var map = new DrawerData(view.GetDrawerXy());
            // The layer added as "A/B" is addressed as "A\\B"; moving it under the empty target
            // leaves it at top level as "B", and no separate "A" layer remains in the listing.
            Assert.True(map.AddLayer("A/B"));
            Assert.True(map.MoveLayerUnderTargetLayer("A\\B", ""));
            map.DeleteLayer(new[] { "Wells" });
            Assert.Equal("B\n", map.GetLayers());
        }

        [Fact]
        public void DisposedCloneLeavesTheViewToTheOriginal()
        {
            var view = new GeoSigmaXY();
            view.FindAddLayer("A", false);
            view.FindAddLayer("B", false);
            ((GeoSigmaXY)view.Clone()).Dispose();
            Assert.Equal("A\nB\n", view.GetLayers());
            view.Dispose();
        }

        [Fact]
        public void PointsAndCurvesComeBackOut()
        {
            using var view = new GeoSigmaXY();
            // Curves are given as flat x,y pairs and each add returns a position; AddPoints
            // returns how many points it added.
            int curve = view.AddCurve(new double[] { 0, 0, 3, 4, 3, 8 }, "断层1", "Faults");
            long point = view.AddPoint(new Point2D { x = 1, y = 2, pointName = "W1" }, "Wells");
            Assert.Equal(2, view.AddPoints(new[] { new Point2D { x = 5, y = 5, pointName = "W2" }, new Point2D { x = 6, y = 6, pointName = "W3" } }, "Wells"));

            string curves = null;
            Assert.Equal(1, view.LayerGetCurves("Faults", ref curves));
            Assert.Equal("Curve 断层1\n0 0\n3 4\n3 8\nEnd\n", curves);

            var map = new DrawerData(view.GetDrawerXy());
            // Positions follow add order, and the three points get consecutive positions point,
            // point + 1 and point + 2.
            Assert.Equal(new long[] { curve, point, point + 1, point + 2 }, map.ListAllElements());
            Assert.Equal("Point 1 2 0 W1\n", map.GetElementByPosition(point));
            Assert.True(map.SetElementData("Point 9 9 0 W9\n", point));
            Assert.Equal("Point 9 9 0 W9\n", view.GetElementByPosition(point));
            Assert.Equal(DrawElementType.Curve, view.XyGetElementType(curve));
            // The length is 5 for (0,0) to (3,4) plus 4 for (3,4) to (3,8), which gives 9, checked
            // to 9 decimal places.
            Assert.Equal(9, map.XyGetCurveLength(curve), 9);

            // The buffer starts with a layer line, and each coordinate line carries x, y and z;
            // one curve is added.
            Assert.Equal(1, map.AddBufferData("Layer 0 Faults\nCurve F2\n1 1 5\n2 2 6\nEnd\n"));
            string xyCurves = null;
            Assert.Equal(2, map.LayerGetCurves("Faults", ref xyCurves));
            Assert.EndsWith("Curve F2\n1 1 5\n2 2 6\nEnd\n", xyCurves);
            Assert.Equal(1, view.DeleteElement(new[] { (long)curve }));
            // Five elements (two curves and three points) minus the deleted one leave 4.
            Assert.Equal(4, view.GetElementCount());
        }

        [Fact]
        public void ElementsAreSearchedAndMeasured()
        {
            var map = new DrawerData();
            map.AddPoint("Wells", new PointData { Name = "Well-1", X = 10, Y = 20 });
            map.AddPoint("Wells", new PointData { Name = "well-2", X = -5, Y = 50 });
            map.AddCurve("Faults", Curve("F1", 0, 0, 100, 10));
            var view = new GeoSigmaXY(map);

            // With the first flag set, "WELL" matches both "Well-1" and "well-2"; with it cleared
            // nothing matches and the result is null, not an empty list; with the last flag set,
            // "well-2" matches only element 2.
            Assert.Equal(new List<long> { 1, 2 }, map.SearchElement("WELL", true, false));
            Assert.Null(map.SearchElement("WELL", false, false));
            Assert.Equal(new List<long> { 2 }, view.SearchElement("well-2", false, true));
            Assert.Equal(new long[] { 3 }, view.SearchElementByType((int)DrawElementType.Curve));
            Assert.Equal(new long[] { 1, 2 }, map.SearchElementByLayer("Wells"));
            Assert.Equal(new long[] { 1, 2 }, map.SearchElementExcludingType(new[] { (int)DrawElementType.Curve }));
            // A point is found only when name, coordinates and layer all match; one unit off in y
            // gives 0.
            Assert.Equal(2, map.FindPointByInfo("well-2", -5, 50, "Wells"));
            Assert.Equal(0, view.FindPointByInfo("well-2", -5, 51, "Wells"));

            RectangleD all = map.GetRange();
            // The full range spans all elements: x from -5 (well-2) to 100 (the curve end), y from
            // 0 to 50.
            Assert.Equal((-5.0, 0.0, 100.0, 50.0), (all.Left, all.Bottom, all.Right, all.Top));
            double left = 0, bottom = 0, right = 0, top = 0;
            Assert.True(view.GetElementsRange(new long[] { 1, 3 }, ref left, ref bottom, ref right, ref top));
            // Element 1 at (10,20) and curve 3 from (0,0) to (100,10) give left 0, bottom 0, right
            // 100, top 20.
            Assert.Equal((0.0, 0.0, 100.0, 20.0), (left, bottom, right, top));
            // An unknown position gives an all-zero rectangle rather than an exception.
            Assert.Equal(default(RectangleD), map.GetRange(99));
        }

        [Fact]
        public void WorldAndScreenPointsMapBothWays()
        {
            var map = new DrawerData();
            map.AddCurve("A", Curve("C", 0, 0, 1000, 500));
            using var view = new GeoSigmaXY(map);
            // ViewAll fits the 1000 by 500 extent into 200 by 200 pixels at 5 world units per
            // pixel, so the map is 100 pixels high and centred with 50 pixels above and below;
            // screen y grows downward, so world (1000,500) lands at (200,50) and world (0,0) at y
            // 150.
            view.SetViewRect(0, 0, 200, 200);
            view.ViewAll();

            Assert.Equal(0, view.Sigma_WorldToScreen(1000, 500, out int cx, out int cy));
            Assert.Equal((200, 50), (cx, cy));
            view.Sigma_ScreenToWorld(0, 150, out double wx, out double wy);
            Assert.Equal((0.0, 0.0), (wx, wy));
            Assert.Equal(5, view.GetScaleSize().Width);
            // 10 pixels at 5 units per pixel make 50 world units.
            Assert.Equal(50, view.GetRealWidth(10));

            // Enlarging at (200,50) keeps that world point under the mouse and halves the units
            // per pixel to 2.5.
            view.ViewEnlargeByMousePoint(200, 50);
            view.Sigma_WorldToScreen(1000, 500, out cx, out cy);
            Assert.Equal((200, 50), (cx, cy));
            Assert.Equal(2.5, view.GetScaleSize().Height);
        }

        [Fact]
        public void BitmapSizeFollowsTheMapExtent()
        {
            var map = new DrawerData();
            map.AddCurve("A", Curve("C", 0, 0, 1000, 500));
            using (var bitmap = map.GetBitmap(200, 200))
            {
                // Fitting 1000 by 500 into 200 by 200 keeps the 2:1 aspect, giving 200 by 100;
                // with the last argument false, the requested size is used as is.
                Assert.Equal((200, 100), (bitmap.Width, bitmap.Height));
            }

            using (var bitmap = map.GetBitmap(200, 200, 0, false))
            {
                Assert.Equal((200, 200), (bitmap.Width, bitmap.Height));
            }
        }

        [Fact]
        public void MeshComesBackAsItWasAdded()
        {
            var map = new DrawerData();
            // A grid of 2 rows by 3 columns needs 2 X values, 3 Y values and 6 Z values.
            var grid = new MeshGridData(new MeshMetadata { Version = 2, Rows = 2, Columns = 3 },
                new[] { 0.0, 10 }, new[] { 0.0, 5, 10 }, new double[] { 1, 2, 3, 4, 5, 6 });
            Assert.True(map.AddMesh("Mesh", grid));

            MeshGridData back = map.GetMesh();
            Assert.Equal((2, 2, 3), (back.Metadata.Version, back.Metadata.Rows, back.Metadata.Columns));
            Assert.Equal(grid.XValues, back.XValues);
            Assert.Equal(grid.YValues, back.YValues);
            Assert.Equal(grid.ZValues, back.ZValues);
            // For (9,9), near the far corner (10,10), the Z value returned is 6, the last value
            // added.
            Assert.Equal(6, map.MeshGetZ(9, 9));
            // A map without a mesh returns null.
            Assert.Null(new DrawerData().GetMesh());
        }

        [Fact]
        public void WellTrackJsonComesBack()
        {
            using var well = new GeoSigmaWellPoleXY();
            // The new well's handle is used as a ulong; the top and bottom, 1000 and 1200, come
            // back as floats in the base info.
            ulong wellHandle = (ulong)well.CreateNewWell("井1", 1000, 1200, 500, "");
            Assert.True(well.GetWellBaseInfo(wellHandle, out var info));
            Assert.Equal(("井1", 1000f, 1200f), (info.wellName, info.welltop, info.wellbottom));
            // Two tracks are added with the requested types 2 and 3, which are returned in the
            // same order along with their handles.
            Assert.True(well.AddTrackAfterSelectedWellObject(new[] { 2, 3 }, 2, out ulong[] tracks, out int[] types));
            Assert.Equal(new[] { 2, 3 }, types);

            // The JSON gives a data type, the column names, and rows of string cells; data[0, 1]
            // is row 0, column 1.
            Assert.True(well.SetWellTrackDataJson(tracks[0], "{\"dataType\":\"Depth\",\"columnName\":[\"Top\",\"Name\"],\"data\":[[\"1000\",\"砂层\"]]}"));
            string dataType = null;
            string[] columns = null;
            string[,] data = null;
            well.GetWellTrackData(tracks[0], ref dataType, ref columns, ref data);
            Assert.Equal("Depth", dataType);
            Assert.Equal(new[] { "Top", "Name" }, columns);
            Assert.Equal("砂层", data[0, 1]);

            well.GetWellTrackData(tracks[1], ref dataType, ref columns, ref data);
            // A track that was never given data returns empty arrays.
            Assert.Empty(columns);
            Assert.Empty(data);
            // a handle that is not a track has no data and leaves the results as they were
            well.GetWellTrackData(wellHandle, ref dataType, ref columns, ref data);
            Assert.Equal("", dataType);
            // The trajectory reader is static; for a well without a trajectory it still returns
            // true, with empty columns.
            Assert.True(GeoSigmaWellPoleXY.GetWellTrajectoryDatasJson(wellHandle, ref columns, ref data));
            Assert.Empty(columns);
            Assert.Equal("分层数据", GeoSigmaWellPoleXY.mWellTableInfos.getTableCHName("Stratification"));
        }
    }

    /// <summary>
    /// The C# rules the jobs rest on.
    /// </summary>
    public class EngineRuleTests
    {
        [Theory]
        [InlineData(100, 1)]
        [InlineData(50, 2)]
        [InlineData(150, 0)]
        public void SelectInCurveRangeScalesByTheConfiguredExtension(double extension, int selected)
        {
            // Both settings live on the shared Instance; SetConfigValue returns true only when the
            // node already exists, and the finally block puts back 100 so other tests are not
            // affected.
            DrawerConfig config = DrawerConfig.Instance;
            Assert.True(config.SetConfigValue("SelectRange", "Extension", extension));
            Assert.True(config.SetConfigValue("RangSelect", "AreaFactor", (int)extension));
            try
            {
                using var view = new GeoSigmaXY();
                // The range is a closed 10 by 10 square; "inside" lies wholly within it and "half"
                // runs from inside to outside. A setting of 100 selects 1 curve, 50 selects 2, and
                // 150 selects none.
                int range = view.AddCurve(new double[] { 0, 0, 10, 0, 10, 10, 0, 10, 0, 0 }, "range", "A");
                view.AddCurve(new double[] { 1, 1, 2, 2 }, "inside", "A");
                view.AddCurve(new double[] { 5, 5, 20, 20 }, "half", "A");
                view.ActiveElements(new long[] { range });
                Assert.Equal(selected, view.SelectInCurveRange());
                // Activating the range again gives the second call, which is limited to curves,
                // the same starting state as the first.
                view.ActiveElements(new long[] { range });
                Assert.Equal(selected, view.SelectInCurveRange(DrawElementType.Curve));
            }
            finally
            {
                config.SetConfigValue("SelectRange", "Extension", 100);
                config.SetConfigValue("RangSelect", "AreaFactor", 100);
            }
        }

        [Fact]
        public void CreateProportionFullChecksItsArguments()
        {
            using var view = new GeoSigmaXY();
            // A blank name throws ArgumentException; a 2 in the second or third argument, or a 0
            // in the sixth or seventh, is out of range, while -5 in the last argument is accepted.
            Assert.Throws<ArgumentException>(() => view.CreateProportionFull(" ", 0, 0, 1, 1, 1000, 1, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => view.CreateProportionFull("A", 2, 0, 1, 1, 1000, 1, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => view.CreateProportionFull("A", 0, 2, 1, 1, 1000, 1, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => view.CreateProportionFull("A", 0, 0, 1, 1, 0, 1, 0));
            Assert.Throws<ArgumentOutOfRangeException>(() => view.CreateProportionFull("A", 0, 0, 1, 1, 1000, 0, 0));
            Assert.True(view.CreateProportionFull("A", 1, 1, 1, 1, 1000, 1, -5));
        }

        [Theory]
        [InlineData("ab:Border")]
        [InlineData("abc")]
        [InlineData(null)]
        public void MapDownloadAndImageShareTheLayerRule(string borderLayer)
        {
            // Each border layer setting, including null, lets the image be added and the download
            // complete with progress 100.
            using var view = new GeoSigmaXY { MapBorderLayer = borderLayer };
            Assert.True(view.AddSigmaViewMapImage("tiles"));
            Assert.True(view.DownloadSigmaViewItemMapView(3, "tiles.db", "tiles"));
            Assert.True(view.MapIsView);
            Assert.Equal(100, view.downloadProgress);

            // After the border layer changes to a different name, a new download leaves MapIsView
            // false.
            view.MapBorderLayer = "ab:Other";
            view.DownloadSigmaViewItemMapView(3, "tiles.db", "tiles");
            Assert.False(view.MapIsView);
        }

        [Fact]
        public void ElementListsParseStrictlyAndFiltersLeniently()
        {
            var map = new DrawerData();
            // An empty map lists an empty array, not null; a filter that matches nothing gives an
            // empty result, while a null filter throws.
            Assert.Empty(map.ListAllElements());
            map.AddPoint("A", new PointData { Name = "P" });
            map.AddPoint("A", new PointData { Name = "Q" });
            Assert.Equal(new long[] { 1, 2 }, map.ListAllElements());
            Assert.Empty(map.GetElement("<Filter/>"));
            Assert.Throws<ArgumentNullException>(() => map.GetElement(null));
        }

        [Fact]
        public void CurveZIsAllOrNone()
        {
            var map = new DrawerData();
            // Mixing points that have Z with points that do not is rejected.
            var partial = new CurveData("P", new List<CurvePointData> { new CurvePointData { X = 0, Y = 0, Z = 1 }, new CurvePointData { X = 1, Y = 1 } });
            Assert.Throws<InvalidOperationException>(() => map.AddCurve("A", partial));

            var full = new CurveData("F", new List<CurvePointData> { new CurvePointData { X = 0, Y = 0, Z = 1 }, new CurvePointData { X = 1, Y = 1, Z = 0 } });
            Assert.True(map.AddCurve("A", full));
            string curves = null;
            map.LayerGetCurves("A", ref curves);
            // Z = 0 counts as given, so each point is written with three values.
            Assert.Equal("Curve F\n0 0 1\n1 1 0\nEnd\n", curves);
        }
    }
}
