/*
 * Exercises the SODModel objects without the engine. The tests cover the model's Guid-keyed bar
 * store with remove and undo, the column zones a bar derives from its width and inner row count,
 * and the rule that a boundary must not fall inside a zone. They also cover how a building groups
 * bars and marks them as in a building, and how a quad bar takes its length and width from its
 * vertices.
 */
using System;
using SODModel;
using Xunit;

namespace sodEngine.Tests
{
    public class ModelTests
    {
        [Fact]
        public void ModelKeepsBarsByGuidWithRemoveAndUndo()
        {
            SODModelData model = new SODModelData();
            SODBar bar = new SODBar(new Rectangle(20000, 12000));
            Guid first = (Guid)bar.guid;
            Assert.True(model.AddBar(bar));
            SODBar twin = new SODBar(new Rectangle(10000, 8000), first);
            // The model accepts a bar whose Guid is already taken, but it gives that bar a new
            // Guid, so the first bar keeps the lookup by first.
            Assert.True(model.AddBar(twin));
            Assert.NotEqual(first, (Guid)twin.guid);
            Assert.Same(bar, model.SodBarWithGuid(first));

            Assert.True(model.RemoveBar(first));
            Assert.Null(model.SodBarWithGuid(first));
            // Undo restores the same instance under its old Guid, and the count shows the twin was
            // never touched.
            Assert.True(model.UndoRemoveBar(first));
            Assert.Same(bar, model.SodBarWithGuid(first));
            Assert.Equal(2, model.SodBars().Count);
        }

        [Fact]
        public void ColumnZonesOfABar()
        {
            SODBar bar = new SODBar(new Rectangle(20000, 12345));
            // A new bar has one inner row, so its zones are the left edge, one inner zone, and the
            // right edge at the width, 12345.
            Assert.Equal(1, bar.NumberOfInnerColumnRows());
            Assert.Equal(6200, bar.ColumnZones()[1].lower);
            Assert.Equal(7400, bar.ColumnZones()[1].upper);
            Assert.Equal(12345, bar.ColumnZones()[2].lower);

            bar.NumberOfInnerColumnRows(2);
            // The zone count is always inner rows plus two: two rows give four zones, and zero
            // rows leave only the two edge zones.
            Assert.Equal(4, bar.ColumnZones().Count);
            Assert.Equal(3700, bar.ColumnZones()[1].lower);
            Assert.Equal(8600, bar.ColumnZones()[2].upper);
            bar.NumberOfInnerColumnRows(0);
            Assert.Equal(2, bar.ColumnZones().Count);

            bar.NumberOfInnerColumnRows(1);
            // Index 0 addresses the first inner zone, which is ColumnZones()[1], not the edge zone
            // at 0.
            bar.update_columnzone(0, 5000, 6000);
            Assert.Equal(ColumnZone.NewColumnZone(5000, 6000), bar.ColumnZones()[1]);
        }

        [Fact]
        public void BoundariesMustNotCutAZone()
        {
            SODBar bar = new SODBar(new Rectangle(20000, 12000));
            bar.update_columnzone(0, 5000, 6000);
            Assert.True(bar.IsValidBoundaryAt(5000));
            // 5500 lies inside the zone 5000..6000, while 5000 lies on its edge.
            Assert.False(bar.IsValidBoundaryAt(5500));
            Assert.True(bar.IsValidBoundaryRange(1000, 5000));
            Assert.False(bar.IsValidBoundaryRange(1000, 5500));
            // A range given high-to-low is rejected even though neither end cuts a zone.
            Assert.False(bar.IsValidBoundaryRange(7000, 4000));
            // A range may run from a zone edge up to the bar's width.
            Assert.True(bar.IsValidBoundaryRange(6000, 12000));
        }

        [Fact]
        public void BuildingGroupsBars()
        {
            SODBuilding building = new SODBuilding(new SODModelData());
            SODBar a = new SODBar(new Rectangle(20000, 12000)), b = new SODBar(new Rectangle(10000, 8000));
            building.AddSodBar(a);
            building.AddSodBar(b);
            Assert.Equal(2, building.NofBars());
            Assert.Same(b, building.Bar(1));
            Assert.True(a.isInBuilding());
            building.ClearBars();
            Assert.Equal(0, building.NofBars());
            // ClearBars also clears each bar's in-building flag, not just the building's list.
            Assert.False(a.isInBuilding());
        }

        [Fact]
        public void QuadBarTakesItsSizesFromTheVertices()
        {
            // The vertices are x,y pairs (1000,2000), (25000,2000), (25000,14000), (1000,14000).
            // Length is 25000-1000 = 24000 and width is 14000-2000 = 12000.
            RectangleQuad quad = new RectangleQuad(new double[] { 1000, 2000, 25000, 2000, 25000, 14000, 1000, 14000 });
            SODBarQuad bar = new SODBarQuad(quad, Guid.NewGuid());
            Assert.Equal(24000, bar.Length());
            Assert.Equal(12000, bar.Width());
            // Through the SODBar type the quad bar reports the same length, so callers that hold
            // it as a SODBar see the vertex-based size.
            Assert.Equal(24000, ((SODBar)bar).Length());
            Assert.Equal(12000, bar.ColumnZones()[2].lower);
        }
    }
}
