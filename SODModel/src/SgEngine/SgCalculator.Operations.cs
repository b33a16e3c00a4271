using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using SODModel;

namespace SgEngine
{
    public unsafe partial class SgCalculator
    {
        /// <summary>
        /// The building of the last search, whose geometry the statics beam is made from.
        /// </summary>
        private SODBuilding currentBuilding;

        /// <summary>
        /// The database block doubles as the decoder: both hold the CodeTables address in their
        /// first eight bytes.
        /// </summary>
        private SgBuildingDecoder* Decoder()
        {
            return (SgBuildingDecoder*)database;
        }

        private SgDatabaseTables Tables()
        {
            return database == null ? null : Module1.Tables(*(long*)Decoder());
        }

        private void DatabaseWorker(string databasePath, AsyncOperation asyncOp)
        {
            Exception error = null;
            bool isReady = false;
            try
            {
                SgDatabaseTables tables = SgDatabaseTables.Load(databasePath,
                    percent => asyncOp.Post(onDatabaseProgressReportDelegate, new DatabaseProgressChangedEventArgs(databasePath, percent, asyncOp.UserSuppliedState)),
                    () => TaskCanceled(asyncOp.UserSuppliedState));
                if (tables != null)
                {
                    // A new database replaces the old one, and with it the seed of a next run,
                    // whose genes index the old lists.
                    ReleaseNativeResources();
                    database = null;
                    gaMaster = null;
                    SgDatabase* db = (SgDatabase*)Module1.@new(8UL);
                    CodeTables* codeTables = (CodeTables*)Module1.@new(520UL);
                    codeTables->handle = GCHandle.ToIntPtr(GCHandle.Alloc(tables));
                    *(CodeTables**)db = codeTables;
                    Module1.TopfloorTypeB = tables.topfloorB;
                    database = db;
                    isReady = true;
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }
            isDatabaseReady = database != null;
            DatabaseCompletionMethod(isReady, error, TaskCanceled(asyncOp.UserSuppliedState), asyncOp);
        }

        public void BuildActiveSteelGradeList(List<double> steelGrades)
        {
            Module1.Tables(*(long*)Decoder()).activeSteelGrades = new List<double>(steelGrades);
        }

        public ProfGeom ColumnProfGeomByName(string name)
        {
            return SgDatabaseTables.Find(Tables()?.activeColumns, name);
        }

        public ProfGeom PrimaryGirderProfGeomByName(string name)
        {
            return SgDatabaseTables.Find(Tables()?.activePrimaryGirders, name);
        }

        public ProfGeom SecondaryGirderProfGeomByName(string name)
        {
            return SgDatabaseTables.Find(Tables()?.activeSecondaryGirders, name);
        }

        public ProfGeom AllProfGeomByName(string name)
        {
            return SgDatabaseTables.Find(Tables()?.sections, name);
        }

        /// <summary>
        /// The seven indicators of the five quantities (cv mm3, msr, msp, mss kg, asc mm2). Every
        /// caller passes 3 as the mode; the database holds one set of figures, so it selects
        /// nothing further.
        /// </summary>
        public EcologyScore CalulateEcologyScore(int mode, double cv, double msr, double msp, double mss, double asc)
        {
            double[] s = Tables().Ecology(cv, msr, msp, mss, asc);
            return new EcologyScore(s[0], s[1], s[2], s[3], s[4], s[5], s[6]);
        }

        /// <summary>
        /// The search that SgCalculateWorker runs: the recorded solutions, best first. Without a
        /// database or with an empty active list it finds nothing; an exception, such as one for
        /// a missing building, reaches the completed event through the worker.
        /// </summary>
        private SgBuildingResult[] FindOptimizedStructures(SODBuilding building, AsyncOperation asyncOp)
        {
            currentBuilding = building;
            SgDatabaseTables tables = Tables();
            if (tables == null)
                return new SgBuildingResult[0];
            SgSearch search = new SgSearch(tables, building);
            if (!search.CanRun())
                return new SgBuildingResult[0];
            SODModelData model = building.SODModel();
            SgSearch.Seeds seeds = gaMaster == null ? null : (SgSearch.Seeds)GCHandle.FromIntPtr(gaMaster->handle).Target;
            SgBuildingResult[] results = search.Run(model.PopulationSize(), model.NofGenerations(), model.MutationProbability(), model.CrossoverProbability(), seeds,
                () => TaskCanceled(asyncOp.UserSuppliedState),
                (solutions, percent) => asyncOp.Post(onSgProgressReportDelegate, new SgCalculateProgressChangedEventArgs(solutions, percent, asyncOp.UserSuppliedState)));
            // The recorded genomes seed the next run on the same building.
            if (gaMaster == null)
            {
                gaMaster = (GAMaster*)Module1.@new(192UL);
                gaMaster->handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
            }
            GCHandle recorded = GCHandle.FromIntPtr(gaMaster->handle);
            recorded.Target = new SgSearch.Seeds { cardinality = search.cardinality, genomes = results.Select(SgSearch.Genome).ToList() };
            return results;
        }

        /// <summary>
        /// Fills the wrapper with a primary beam of the last searched building's first bar: across
        /// its width over the edges and the middle of each inner column zone, carrying the
        /// thinnest composite floor over the first selected column spacing. Only the geometry, no
        /// optimisation result; without a building the beam has no spans.
        /// </summary>
        public void CreateAnMultiSpanCompositeBeam(MultiSpanCompositeBeamWrapper beamWrapper)
        {
            MultiSpanCompositeBeam* beam = (MultiSpanCompositeBeam*)Module1.@new(4832UL);
            beam->nofSpans = 0;
            beam->load = 0;
            SgDatabaseTables tables = Tables();
            if (currentBuilding != null && currentBuilding.NofBars() > 0 && tables != null)
            {
                SODBar bar = currentBuilding.Bar(0);
                List<ColumnZone> zones = bar.ColumnZones();
                double support = 0;
                for (int i = 1; i < zones.Count; i++)
                {
                    double next = i == zones.Count - 1 ? bar.Width() : (zones[i].lower + zones[i].upper) / 2;
                    beam->spans[beam->nofSpans++] = next - support;
                    support = next;
                }
                SgSlab slab = tables.slabs[0];
                double gk = SgStatics.ConcreteWeight * (tables.slabHc[0] + slab.cr) + slab.msp * SgStatics.Gravity + SgStatics.AddedDeadLoad;
                List<int> spacings = bar.SelectedColumnSpacing();
                double width = spacings != null && spacings.Count > 0 ? spacings[0] : bar.ColumnSpacingRangeMin();
                beam->load = (SgStatics.GammaG * gk + SgStatics.GammaQ * SgStatics.LiveLoad) * width;
            }
            beamWrapper.Beam(beam);
        }
    }
}
