/*
 * Checks continuous-beam moments against standard coefficients for equal spans, both for a
 * two-span composite beam built and run through the engine and for the static helper functions.
 */
using System.Collections.Generic;
using SgEngine;
using SODModel;
using Xunit;

namespace sodEngine.Tests
{
    public class StaticsTests
    {
        [Fact]
        public unsafe void TheMaxMsOfTwoEqualSpansIsNineOver128()
        {
            SgCalculator calculator = Engine.Loaded();
            SODBuilding building = Engine.Building(Engine.Model(2, 0), Engine.Bar(18000, 12000, 1, new List<int> { 6000 }, ColumnZone.NewColumnZone(5000, 7000)));
            Engine.Run(calculator, building);
            MultiSpanCompositeBeamWrapper wrapper = new MultiSpanCompositeBeamWrapper();
            calculator.CreateAnMultiSpanCompositeBeam(wrapper);
            MultiSpanCompositeBeam* beam = wrapper.Beam();
            Assert.Equal(2, beam->nofSpans);
            Assert.True(beam->load > 0);
            // With two equal 6000 spans, the expected peak is 9/128 of load times span squared,
            // compared to 9 decimal places.
            Assert.Equal(9.0 / 128 * beam->load * 6000 * 6000 * 1e-6, wrapper.TheMaxMs(), 9);
            wrapper.Dispose();
            // Dispose must release the beam and leave the wrapper's pointer null.
            Assert.True(wrapper.Beam() == null);
        }

        [Fact]
        public void ContinuousBeamMoments()
        {
            Assert.Equal(0.125 * 2 * 100, SgStatics.MaxSpanMoment(new double[] { 10 }, 2), 9);
            double[] three = SgStatics.SupportMoments(new double[] { 10, 10, 10 }, 1);
            // For three equal spans of 10 under load 1, both interior supports carry -0.1 wL²,
            // which is -10.
            Assert.Equal(-10.0, three[1], 9);
            Assert.Equal(-10.0, three[2], 9);
            Assert.Equal(0.08 * 100, SgStatics.MaxSpanMoment(new double[] { 10, 10, 10 }, 1), 9);
            // MaxMoment gives 10, the support magnitude, which is larger than the span peak of
            // 0.08 wL², or 8.
            Assert.Equal(10.0, SgStatics.MaxMoment(new double[] { 10, 10, 10 }, 1), 9);
        }
    }
}
