using System;
using System.Collections.Generic;
using System.Linq;
using SgEngine;
using SODModel;
using Xunit;

namespace sodEngine.Tests
{
    public class SearchTests
    {
        [Fact]
        public void TwoBarsGiveFeasibleDesignsThatFitTheInput()
        {
            SgCalculator calculator = Engine.Loaded();
            SODModelData model = Engine.Model(60, 40);
            SODBar a = Engine.Bar(24000, 12000, 3, new List<int> { 6000, 8000 }, ColumnZone.NewColumnZone(5000, 7000));
            SODBar b = Engine.Bar(18000, 10000, 2, new List<int> { 6000 }, ColumnZone.NewColumnZone(4000, 6000));
            SODBuilding building = Engine.Building(model, a, b);
            var progress = new List<SgCalculateProgressChangedEventArgs>();
            var completed = Engine.Run(calculator, building, progress, () =>
                Assert.Throws<ArgumentException>(() => calculator.SgCalculateAsync(building)));
            SgBuildingResult[] results = completed.Results;
            Assert.NotEmpty(progress);
            Assert.Equal(100, progress.Max(p => p.ProgressPercentage));
            Assert.NotEmpty(results);
            Assert.Equal(results.OrderBy(r => r.r_score_with_penalty).Select(r => r.r_score_with_penalty), results.Select(r => r.r_score_with_penalty));
            SgBuildingResult best = results[0];
            Assert.Equal(building.GUID(), best.buildingGuid);
            Assert.True(best.actual_construct_height <= model.ConstrutHeight());
            Assert.Contains(best.FloorName, new[] { "Cofraplus", "Holorib", "TopFloor" });
            for (int i = 0; i < 2; i++)
            {
                SODBar bar = building.Bar(i);
                SgBarResult r = best.barResults[i];
                Assert.True(r.isFeasible);
                Assert.Equal(bar.guid, r.barGuid);
                Assert.Equal(bar.Length(), r.l);
                Assert.Contains(bar.SelectedColumnSpacing(), s => Math.Round(r.l / s) == r.r_nofClmSpc);
                Assert.Equal(bar.No_of_stories(), r.r_prfOuClmsName.Length);
                Assert.All(r.r_prfOuClmsName, n => Assert.True(calculator.ColumnProfGeomByName(n).h > 0));
                Assert.All(r.r_stlOuClms, g => Assert.Contains(g, new[] { 235.0, 355.0 }));
                Assert.True(calculator.PrimaryGirderProfGeomByName(r.r_pri_beam_name).h > 0);
                if (best.FloorName == "TopFloor")
                    Assert.True(calculator.AllProfGeomByName(r.topfloor_name).h > 0);
                else
                    Assert.True(calculator.SecondaryGirderProfGeomByName(r.r_sec_beam_name).h > 0);
                Assert.True(r.r_mat_cv > 0 && r.r_mat_mss > 0 && r.r_mat_asc > 0);
            }
        }
    }
}
