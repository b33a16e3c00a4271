/*
 * Runs full searches through Engine.Run on a calculator loaded by Engine.Loaded and checks the
 * designs that come back. The tests cover results that fit the input bars and the active lists,
 * cancelling a run, recovering after a failed run, and the score formula behind each objective
 * option. They also cover the ecology score of fixed quantities and the penalty given to
 * infeasible input. Each test waits for the completed event, and results arrive sorted by
 * r_score_with_penalty, so results[0] is the best design.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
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
            // Starting a second search on the same calculator while one runs throws
            // ArgumentException, and the first run still completes.
            var completed = Engine.Run(calculator, building, progress, () =>
                Assert.Throws<ArgumentException>(() => calculator.SgCalculateAsync(building)));
            SgBuildingResult[] results = completed.Results;
            // Without a synchronisation context the thread pool may run the last progress post
            // after the completed one.
            Assert.True(SpinWait.SpinUntil(() => { lock (progress) return progress.Any(p => p.ProgressPercentage == 100); }, 10000));
            Assert.NotEmpty(results);
            // Results must already be in ascending order of r_score_with_penalty, which makes
            // results[0] the best design.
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
                // The number of column spacings is the bar length over one of the chosen spacings,
                // rounded. For bar a, 24000/6000 = 4 or 24000/8000 = 3.
                Assert.Contains(bar.SelectedColumnSpacing(), s => Math.Round(r.l / s) == r.r_nofClmSpc);
                // There is one outer column profile name per storey: three for bar a and two for
                // bar b.
                Assert.Equal(bar.No_of_stories(), r.r_prfOuClmsName.Length);
                Assert.All(r.r_prfOuClmsName, n => Assert.True(calculator.ColumnProfGeomByName(n).h > 0));
                Assert.All(r.r_stlOuClms, g => Assert.Contains(g, new[] { 235.0, 355.0 }));
                Assert.True(calculator.PrimaryGirderProfGeomByName(r.r_pri_beam_name).h > 0);
                // A TopFloor design names a top floor profile from all profiles and has no
                // secondary beam from the secondary list, so each floor type is checked against
                // its own list.
                if (best.FloorName == "TopFloor")
                    Assert.True(calculator.AllProfGeomByName(r.topfloor_name).h > 0);
                else
                    Assert.True(calculator.SecondaryGirderProfGeomByName(r.r_sec_beam_name).h > 0);
                Assert.True(r.r_mat_cv > 0 && r.r_mat_mss > 0 && r.r_mat_asc > 0);
            }
        }
    
        [Fact]
        public void CancelEndsARunAsCancelled()
        {
            SgCalculator calculator = Engine.Loaded();
            // 100000 generations keep the run going well past the 300 ms sleep, so CancelAsync
            // lands while the search is still running.
            SODBuilding building = Engine.Building(Engine.Model(50, 100000), Engine.Bar(24000, 12000, 2, new List<int> { 6000 }));
            var completed = Engine.Run(calculator, building, null, () => { System.Threading.Thread.Sleep(300); calculator.CancelAsync(); });
            Assert.True(completed.Cancelled);
            // Reading Results of a cancelled run throws instead of giving partial designs.
            Assert.Throws<InvalidOperationException>(() => completed.Results);
        }

        [Fact]
        public void AFailedSearchEndsWithItsErrorAndFreesTheNextStart()
        {
            SgCalculator calculator = Engine.Loaded();
            // A null building fails inside the run and is reported as the completed event's Error,
            // not thrown to the caller. The next start on the same calculator then works, so the
            // failed run did not leave it busy.
            Assert.IsType<NullReferenceException>(Engine.Run(calculator, null).Error);
            SODBuilding building = Engine.Building(Engine.Model(10, 2), Engine.Bar(18000, 12000, 1, new List<int> { 6000 }));
            Assert.NotEmpty(Engine.Run(calculator, building).Results);
        }

        /// <summary>
        /// Sums the pairwise products, and Zip stops at the shorter array. For example, weights
        /// {1,0,0,2,0} with masses m gives m[0] + 2*m[3].
        /// </summary>
        static double Weighted(double[] weights, params double[] values)
        {
            return weights.Zip(values, (a, b) => a * b).Sum();
        }

        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        public void EachObjectiveRanksByItsOwnFormula(int option)
        {
            SgCalculator calculator = Engine.Loaded();
            SODModelData model = Engine.Model(30, 10);
            model.ObjectiveOption(option);
            // Seven weights match the seven entries of r_7score, and the five mass weights below
            // match the five masses built in the loop.
            model.TEkologischeQualitaetWeights(new double[] { 1, 0, 0, 0, 0, 0, 2 });
            model.UserDefinedMassWeights(new double[] { 1, 0, 0, 2, 0 });
            SODBuilding building = Engine.Building(model, Engine.Bar(18000, 12000, 2, new List<int> { 6000 }, ColumnZone.NewColumnZone(5000, 7000)));
            SgBuildingResult[] results = Engine.Run(calculator, building).Results;
            Assert.True(results.Length > 1);
            foreach (SgBuildingResult r in results)
            {
                // Concrete and the last mass are scaled by 1e-9 and 1e-6 before weighting, so the
                // expected ud_score uses the same scaled values.
                double[] masses = { r.r_mat_cv * 1e-9, r.r_mat_msr, r.r_mat_msp, r.r_mat_mss, r.r_mat_asc * 1e-6 };
                // The EPD score always uses the fixed weights {3,1,1,1,1,3,2}. Option 1 ranks by
                // it, option 2 by the user's seven weights, and option 3 by the weighted masses.
                double epd = Weighted(new double[] { 3, 1, 1, 1, 1, 3, 2 }, r.r_7score);
                double expected = option == 1 ? epd : option == 2 ? Weighted(model.TEkologischeQualitaetWeights(), r.r_7score) : Weighted(model.UserDefinedMassWeights(), masses);
                Assert.Equal(option, r.objectiveOption);
                Assert.Equal(epd, r.epd_score, 6);
                // epd_score and ud_score are filled whatever the option, and only r_weighted7score
                // follows the chosen option.
                Assert.Equal(Weighted(model.UserDefinedMassWeights(), masses), r.ud_score, 6);
                Assert.Equal(expected, r.r_weighted7score, 6);
            }
            Assert.Equal(results.Select(r => r.r_score_with_penalty).OrderBy(v => v), results.Select(r => r.r_score_with_penalty));
        }

        [Fact]
        public void EcologyScoreOfKnownQuantities()
        {
            SgCalculator calculator = Engine.Loaded();
            EcologyScore concrete = calculator.CalulateEcologyScore(3, 2e9, 0, 0, 0, 0);
            // Concrete alone is linear in its quantity: 2e9 gives gwp 440 here, and 1e9 gives 220
            // in the next call.
            Assert.Equal(440, concrete.gwp, 6);
            Assert.Equal(2600, concrete.pene, 6);
            EcologyScore all = calculator.CalulateEcologyScore(3, 1e9, 100, 10, 1000, 5e6);
            // With several materials the score is the sum of each material's own contribution, and
            // 220 is the concrete part at 1e9.
            Assert.Equal(220 + 68 + 24 + 750 + 6, all.gwp, 6);
            Assert.Equal(150 + 120 + 25 + 900 + 4, all.pee, 6);
        }

        [Fact]
        public void InfeasibleInputIsPenalisedNotReportedFeasible()
        {
            SgCalculator calculator = Engine.Loaded();
            // A 30000 by 24000 bar with a 15000 spacing and no inner column row is input the test
            // expects no design to satisfy.
            SODBuilding building = Engine.Building(Engine.Model(30, 10), Engine.Bar(30000, 24000, 2, new List<int> { 15000 }));
            // Nor does any floor fit under a maximum construction height of 100.
            SODModelData low = Engine.Model(30, 10);
            low.ConstrutHeight(100);
            SODBuilding tooLow = Engine.Building(low, Engine.Bar(24000, 12000, 1, new List<int> { 6000 }, ColumnZone.NewColumnZone(5000, 7000)));
            foreach (SODBuilding b in new[] { building, tooLow })
            {
                SgBuildingResult[] results = Engine.Run(calculator, b).Results;
                Assert.NotEmpty(results);
                Assert.All(results, r =>
                {
                    Assert.False(r.barResults[0].isFeasible);
                    // An infeasible design is kept in the results, but its penalised score is at
                    // least ten times its weighted score.
                    Assert.True(r.r_score_with_penalty >= 10 * r.r_weighted7score);
                });
            }
        }
    }
}
