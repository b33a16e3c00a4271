/*
 * Drives the engine from a console: it loads the database, narrows the profile and steel-grade
 * lists, optimises a building of two bars, then prints the best design, its ecology figures and
 * the statics beam's maximum span moment. Each asynchronous call is followed by a wait on one
 * AutoResetEvent that the matching completed event sets. Because the event resets itself when a
 * wait is released, the same object serves both waits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using SgEngine;
using SODModel;

// What the window does with the engine: load the database, choose the active lists, optimise a
// building of two bars, then report the best design and the statics beam.
class Program
{
    static void Main()
    {
        SgCalculator calculator = new SgCalculator();
        AutoResetEvent done = new AutoResetEvent(false);
        calculator.DatabaseCompletedEvent += (s, e) => done.Set();
        calculator.DatabaseAsync(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "Database.txt"), "data");
        done.WaitOne();
        calculator.BuildActivePrimaryGirderProfileList(true, true, true, true);
        calculator.BuildActiveSecondaryGirderProfileList(true, true, false, false);
        calculator.BuildActiveColumnProfileList(false, true, true, false);
        calculator.BuildActiveSteelGradeList(new List<double> { 235, 355 });

        SODModelData model = new SODModelData();
        model.PopulationSize(100);
        model.NofGenerations(100);
        SODBuilding building = new SODBuilding(model);
        // Each pair is length and width in millimetres. Both bars get a column spacing of 6000 mm
        // and three stories, and each bar is added to both the model and the building.
        foreach (double[] size in new[] { new double[] { 24000, 12000 }, new double[] { 18000, 10000 } })
        {
            SODBar bar = new SODBar(new Rectangle(size[0], size[1]));
            bar.SelectedColumnSpacing(new List<int> { 6000 });
            bar.No_of_stories(3);
            model.AddBar(bar);
            building.AddSodBar(bar);
        }

        SgBuildingResult[] results = null;
        // The handler is attached before the calculation starts. A completion that arrives before
        // WaitOne still leaves the event set, so the wait does not hang.
        calculator.SgCalculateCompletedEvent += (s, e) => { results = e.Results; done.Set(); };
        calculator.SgCalculateAsync(building);
        done.WaitOne();

        SgBuildingResult best = results[0];
        Console.WriteLine("{0} floor, construction height {1} mm, objective {2:0.000E+0}", best.FloorName, best.actual_construct_height, best.r_weighted7score);
        foreach (SgBarResult bar in best.barResults)
        {
            Console.WriteLine("bar {0} x {1} mm: direction {2}, {3} fields, {4} secondary beams, inner rows {5}, feasible {6}",
                bar.l, bar.w, bar.r_direct, bar.r_nofClmSpc, bar.r_nofSecond, bar.r_selrows, bar.isFeasible);
            Console.WriteLine("  primary {0} S{1}, secondary {2}, top floor {3}, outer columns {4}",
                bar.r_pri_beam_name, bar.r_pri_beam_steel, bar.r_sec_beam_name, bar.topfloor_name, string.Join(", ", bar.r_prfOuClmsName));
            EcologyScore eco = calculator.CalulateEcologyScore(3, bar.r_mat_cv, bar.r_mat_msr, bar.r_mat_msp, bar.r_mat_mss, bar.r_mat_asc);
            // The factor 1e-9 turns cubic millimetres into cubic metres: for example, 2.4e10 mm3
            // prints as 24.0 m3.
            Console.WriteLine("  concrete {0:0.0} m3, section steel {1:0} kg, GWP {2:0} kg CO2 eqv., PE_ne {3:0} MJ",
                bar.r_mat_cv * 1e-9, bar.r_mat_mss, eco.gwp, eco.pene);
        }

        // The using block disposes the wrapper after its moment is read, and the calculator is
        // disposed only after that.
        using (MultiSpanCompositeBeamWrapper beam = new MultiSpanCompositeBeamWrapper())
        {
            calculator.CreateAnMultiSpanCompositeBeam(beam);
            Console.WriteLine("statics beam: max span moment {0:0.0} kNm", beam.TheMaxMs());
        }
        calculator.Dispose();
    }
}
