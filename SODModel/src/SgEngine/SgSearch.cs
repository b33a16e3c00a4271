using System;
using System.Collections.Generic;
using System.Linq;
using SODModel;

namespace SgEngine
{
    /// <summary>
    /// The genetic search over a building's designs. A genome is the shared gene string (floor
    /// type, slab type, slab depth) followed by each bar's string of 11 + 4 x storeys genes:
    /// direction, column spacing, secondary beams, inner rows, the two row positions, primary
    /// section and grade, secondary section and grade, top-floor type, then per storey (top
    /// first) the outer and inner column section and grade.
    /// </summary>
    internal class SgSearch
    {
        public const int SharedGenes = 3, BarGenes = 11, StoreyGenes = 4;
        const int MaxSecondary = 8, RowSteps = 10, Recorded = 10, Elites = 2;
        static readonly double[] DefaultWeights = { 3.0, 1.0, 1.0, 1.0, 1.0, 3.0, 2.0 };
        static readonly string[] FloorNames = { "Cofraplus", "Holorib", "TopFloor" };

        readonly SgDatabaseTables db;
        readonly SODBuilding building;
        readonly SODModelData model;
        readonly List<int> floorTypes;
        readonly List<double> grades;
        readonly int[] offsets;
        readonly Random random = new Random();
        public readonly int[] cardinality;

        /// <summary>
        /// The genomes a run recorded, kept for the next run on the same gene layout.
        /// </summary>
        public class Seeds
        {
            public int[] cardinality;
            public List<int[]> genomes;
        }

        public SgSearch(SgDatabaseTables tables, SODBuilding aBuilding)
        {
            db = tables;
            building = aBuilding;
            model = building.SODModel();
            // Floor types the database holds nothing for are left out.
            floorTypes = (model.PossibleFloorTypes() ?? new List<int>()).FindAll(t => t == 2 || (t >= 0 && t < 2 && db.slabs.Exists(s => s.family == FloorNames[t])));
            grades = db.activeSteelGrades;
            List<int> card = new List<int> { floorTypes.Count, db.slabs.Count, db.slabHc.Count };
            offsets = new int[building.NofBars()];
            for (int i = 0; i < building.NofBars(); i++)
            {
                SODBar bar = building.Bar(i);
                offsets[i] = card.Count;
                int innerZones = Math.Max(0, bar.ColumnZones().Count - 2);
                card.AddRange(new int[] { Directions(bar).Count, Spacings(bar).Count, MaxSecondary + 1, innerZones == 0 ? 1 : innerZones == 1 ? 2 : 4,
                    RowSteps + 1, RowSteps + 1, db.activePrimaryGirders.Count, grades.Count, db.activeSecondaryGirders.Count, grades.Count, db.topfloors.Count });
                for (int j = 0; j < bar.No_of_stories(); j++)
                    card.AddRange(new int[] { db.activeColumns.Count, grades.Count, db.activeColumns.Count, grades.Count });
            }
            cardinality = card.ToArray();
        }

        /// <summary>
        /// A search needs bars with a size and at least one choice for every gene.
        /// </summary>
        public bool CanRun()
        {
            for (int i = 0; i < building.NofBars(); i++)
                if (!(building.Bar(i).Length() > 0 && building.Bar(i).Width() > 0))
                    return false;
            return building.NofBars() > 0 && cardinality.All(c => c > 0);
        }

        static List<int> Directions(SODBar bar)
        {
            List<int> d = bar.PossiblePrimaryDirections();
            return d == null || d.Count == 0 ? new List<int> { 0, 1 } : d;
        }

        /// <summary>
        /// The selected spacings, or without a selection the range in steps of 1000 mm.
        /// </summary>
        static List<int> Spacings(SODBar bar)
        {
            List<int> s = bar.SelectedColumnSpacing();
            if (s != null && s.Count > 0) return s;
            s = new List<int>();
            for (int v = bar.ColumnSpacingRangeMin(); v <= bar.ColumnSpacingRangeMax(); v += 1000)
                s.Add(v);
            return s;
        }

        /// <summary>
        /// Decodes and checks one genome; every field the window reads is filled.
        /// </summary>
        public SgBuildingResult Evaluate(int[] genome)
        {
            SgBuildingResult r = new SgBuildingResult();
            r.sharedGeneString = genome.Take(SharedGenes).ToArray();
            r.buildingGuid = building.GUID();
            r.objectiveOption = model.ObjectiveOption();
            int floorType = floorTypes[genome[0]];
            r.FloorName = FloorNames[floorType];
            SgSlab slab = null;
            double hc = 0;
            if (floorType < 2)
            {
                List<SgSlab> family = db.slabs.FindAll(s => s.family == r.FloorName);
                slab = family[genome[1] % family.Count];
                hc = db.slabHc[genome[2]];
                r.slabhp = slab.hp;
                r.slabhc = hc;
                r.slabT = slab.t;
            }
            double maxHeight = model.ConstrutHeight();
            r.barResults = new SgBarResult[building.NofBars()];
            double[] excess = new double[building.NofBars()];
            double[][] bays = new double[building.NofBars()][];
            // First the floors and beams of every bar, which fix the construction height that the
            // columns of the whole building then stand on.
            for (int i = 0; i < building.NofBars(); i++)
            {
                r.barResults[i] = Floor(building.Bar(i), genome, offsets[i], slab, hc, out excess[i], out bays[i]);
                r.actual_construct_height = Math.Max(r.actual_construct_height, bays[i][5]);
            }
            double storeyHeight = model.RoomHeight() + r.actual_construct_height + model.FlexibilityHeight();
            double totalExcess = 0;
            for (int i = 0; i < building.NofBars(); i++)
            {
                SODBar bar = building.Bar(i);
                SgBarResult b = r.barResults[i];
                excess[i] += Columns(bar, genome, offsets[i], ref b, bays[i], storeyHeight);
                if (maxHeight > 0)
                    excess[i] += Math.Max(0, bays[i][5] / maxHeight - 1);
                b.r_7score = db.Ecology(b.r_mat_cv, b.r_mat_msr, b.r_mat_msp, b.r_mat_mss, b.r_mat_asc);
                b.r_weighted7score = Objective(b.r_7score, b.r_mat_cv, b.r_mat_msr, b.r_mat_msp, b.r_mat_mss, b.r_mat_asc);
                b.isFeasible = excess[i] == 0;
                b.r_score_with_penalty = Penalised(b.r_weighted7score, excess[i]);
                b.score = b.r_score_with_penalty;
                r.barResults[i] = b;
                totalExcess += excess[i];
                r.r_mat_cv += b.r_mat_cv;
                r.r_mat_msr += b.r_mat_msr;
                r.r_mat_msp += b.r_mat_msp;
                r.r_mat_mss += b.r_mat_mss;
                r.r_mat_asc += b.r_mat_asc;
            }
            r.r_7score = db.Ecology(r.r_mat_cv, r.r_mat_msr, r.r_mat_msp, r.r_mat_mss, r.r_mat_asc);
            r.epd_score = Weighted(DefaultWeights, r.r_7score);
            r.ud_score = Weighted(model.UserDefinedMassWeights(), Masses(r.r_mat_cv, r.r_mat_msr, r.r_mat_msp, r.r_mat_mss, r.r_mat_asc));
            r.r_weighted7score = Objective(r.r_7score, r.r_mat_cv, r.r_mat_msr, r.r_mat_msp, r.r_mat_mss, r.r_mat_asc);
            r.r_score_with_penalty = Penalised(r.r_weighted7score, totalExcess);
            r.score = r.r_score_with_penalty;
            return r;
        }

        /// <summary>
        /// An infeasible design costs at least ten times its objective, and more the further it
        /// misses, so any feasible design of a similar size ranks before it.
        /// </summary>
        static double Penalised(double objective, double excess)
        {
            return excess == 0 ? objective : objective * (10 + 100 * excess);
        }

        static double Weighted(double[] weights, double[] values)
        {
            double sum = 0;
            for (int i = 0; i < values.Length; i++)
                sum += weights[i] * values[i];
            return sum;
        }

        /// <summary>
        /// The five quantities in the report's units: m3, kg, kg, kg, m2.
        /// </summary>
        static double[] Masses(double cv, double msr, double msp, double mss, double asc)
        {
            return new double[] { cv * 1e-9, msr, msp, mss, asc * 1e-6 };
        }

        /// <summary>
        /// Objective 1 is the default weighting of the seven indicators, 2 the user's weights on
        /// them (EPD), 3 the user's weights on the five quantities.
        /// </summary>
        double Objective(double[] score7, double cv, double msr, double msp, double mss, double asc)
        {
            if (model.ObjectiveOption() == 2) return Weighted(model.TEkologischeQualitaetWeights(), score7);
            if (model.ObjectiveOption() == 3) return Weighted(model.UserDefinedMassWeights(), Masses(cv, msr, msp, mss, asc));
            return Weighted(DefaultWeights, score7);
        }

        static double Over(double utilisation)
        {
            return double.IsNaN(utilisation) ? 1 : Math.Max(0, utilisation - 1);
        }

        /// <summary>
        /// The bar's layout, floor, beams and their quantities. bays returns the column field
        /// length, the outer and inner tributary widths the columns carry, the floor's dead load,
        /// the number of inner rows and the construction height.
        /// </summary>
        SgBarResult Floor(SODBar bar, int[] genome, int offset, SgSlab slab, double hc, out double excess, out double[] bays)
        {
            SgBarResult b = new SgBarResult();
            double l = bar.Length(), w = bar.Width();
            int storeys = bar.No_of_stories();
            b.geneString = genome.Skip(offset).Take(BarGenes + StoreyGenes * storeys).ToArray();
            b.barGuid = bar.guid;
            b.l = l;
            b.w = w;
            b.design_l = bar.design_l;
            b.design_w = bar.design_w;
            b.r_nofStoreys = storeys;
            b.r_direct = Directions(bar)[genome[offset]];
            b.r_nofClmSpc = Math.Max(1, (int)Math.Round(l / Spacings(bar)[genome[offset + 1]]));
            b.r_nofSecond = genome[offset + 2];
            b.r_selrows = genome[offset + 3];
            List<ColumnZone> zones = bar.ColumnZones();
            if (zones.Count > 2)
                b.r_clm1Pos = zones[1].lower + (zones[1].upper - zones[1].lower) * genome[offset + 4] / RowSteps;
            if (zones.Count > 3)
                b.r_clm2Pos = zones[2].lower + (zones[2].upper - zones[2].lower) * genome[offset + 5] / RowSteps;

            // The lines across the width that carry columns: the two edges and the chosen rows.
            List<double> lines = new List<double> { 0 };
            if ((b.r_selrows & 1) != 0) lines.Add(b.r_clm1Pos);
            if ((b.r_selrows & 2) != 0) lines.Add(b.r_clm2Pos);
            lines.Add(w);
            List<double> widths = new List<double>();
            for (int k = 1; k < lines.Count; k++)
                if (lines[k] - lines[k - 1] > 1)
                    widths.Add(lines[k] - lines[k - 1]);
            double field = l / b.r_nofClmSpc;
            double outer = Math.Max(widths[0], widths[widths.Count - 1]) / 2, inner = 0, height;
            for (int k = 1; k < widths.Count; k++)
                inner = Math.Max(inner, (widths[k - 1] + widths[k]) / 2);
            int rows = lines.Count - 2;

            SgSection primary = db.activePrimaryGirders[genome[offset + 6]];
            b.r_pri_beam_name = primary.name;
            b.r_pri_beam_steel = grades[genome[offset + 7]];
            double area = l * w * storeys, gk, slabSpan, slabLimit;
            excess = 0;
            if (slab != null)
            {
                SgSection secondary = db.activeSecondaryGirders[genome[offset + 8]];
                b.r_sec_beam_name = secondary.name;
                b.r_sec_beam_steel = grades[genome[offset + 9]];
                b.r_mat_cv = area * (hc + slab.cr);
                b.r_mat_msp = area * slab.msp;
                gk = SgStatics.ConcreteWeight * (hc + slab.cr) + slab.msp * SgStatics.Gravity + SgStatics.AddedDeadLoad;
                slabSpan = b.r_direct == 0 ? w / (b.r_nofSecond + 1) : field / (b.r_nofSecond + 1);
                slabLimit = SgStatics.SlabSlenderness * (hc + slab.hp);
                if (!model.IsProppedConstruction())
                    slabLimit = Math.Min(slabLimit, slab.span);
                // Secondary beams: simply supported between the primary lines.
                double secondarySpan = b.r_direct == 0 ? field : widths.Max();
                double selfWeight = secondary.geom.G * SgStatics.Gravity;
                double wd = Design(gk, slabSpan) + SgStatics.GammaG * selfWeight, wk = (gk + SgStatics.LiveLoad) * slabSpan + selfWeight;
                excess += Over(SgStatics.Bending(secondary.geom, b.r_sec_beam_steel, wd * secondarySpan * secondarySpan / 8));
                excess += Over(SgStatics.Deflection(secondary.geom, wk, secondarySpan));
                double count = b.r_direct == 0 ? (b.r_nofSecond + 2) * storeys * b.r_nofClmSpc : ((b.r_nofSecond + 1) * b.r_nofClmSpc + 1) * storeys * widths.Count;
                AddSteel(ref b, secondary.geom, count * secondarySpan);
                b.composite_hcnp = hc + slab.hp;
                height = b.composite_hcnp + Math.Max(primary.geom.h, secondary.geom.h);
            }
            else
            {
                SgTopfloor topfloor = db.topfloors[genome[offset + 10]];
                b.r_sec_beam_name = "";
                b.topfloor_name = topfloor.section;
                b.topfloor_hc = topfloor.hc;
                // The elements span between the primary lines; as many lie side by side as their
                // width needs.
                slabSpan = b.r_direct == 0 ? field : widths.Max();
                b.r_nofSecond = (int)Math.Ceiling((b.r_direct == 0 ? w : field) / db.topfloorB - 1e-9) - 1;
                b.topfloor_l = slabSpan;
                slabLimit = topfloor.span;
                b.r_mat_cv = area * topfloor.cv;
                gk = SgStatics.ConcreteWeight * topfloor.cv + SgStatics.AddedDeadLoad;
                double count = (b.r_nofSecond + 1) * b.r_nofClmSpc * storeys * 0.5 * (b.r_direct == 0 ? 1 : widths.Count);
                AddSteel(ref b, SgDatabaseTables.Find(db.sections, topfloor.section), count * slabSpan);
                height = topfloor.hc + primary.geom.h;
            }
            b.r_mat_msr = b.r_mat_cv * SgStatics.ReinforcementRate;
            excess += Over(slabSpan / slabLimit);

            // Primary beams: continuous over the column lines they meet.
            double[] spans = b.r_direct == 0 ? widths.ToArray() : Enumerable.Repeat(field, b.r_nofClmSpc).ToArray();
            double tributary = b.r_direct == 0 ? field : Math.Max(outer, inner);
            double primaryWeight = primary.geom.G * SgStatics.Gravity;
            double pd = Design(gk, tributary) + SgStatics.GammaG * primaryWeight, pk = (gk + SgStatics.LiveLoad) * tributary + primaryWeight;
            excess += Over(SgStatics.Bending(primary.geom, b.r_pri_beam_steel, SgStatics.MaxMoment(spans, pd)));
            excess += Over(SgStatics.Deflection(primary.geom, pk, spans.Max()));
            AddSteel(ref b, primary.geom, b.r_direct == 0 ? (b.r_nofClmSpc + 1) * storeys * w : (rows + 2) * storeys * l);
            bays = new double[] { field, outer, inner, gk, rows, height };
            return b;
        }

        static double Design(double gk, double width)
        {
            return (SgStatics.GammaG * gk + SgStatics.GammaQ * SgStatics.LiveLoad) * width;
        }

        static void AddSteel(ref SgBarResult b, ProfGeom p, double length)
        {
            b.r_mat_mss += length * p.G;
            b.r_mat_asc += length * p.Um;
        }

        /// <summary>
        /// Outer and inner columns of each storey, the top storey first, each carrying the
        /// storeys above it over its tributary area.
        /// </summary>
        double Columns(SODBar bar, int[] genome, int offset, ref SgBarResult b, double[] bays, double storeyHeight)
        {
            int storeys = bar.No_of_stories(), rows = (int)bays[4];
            b.r_prfOuClms = new int[storeys];
            b.r_stlOuClms = new double[storeys];
            b.r_prfOuClmsName = new string[storeys];
            b.r_prfInClms = new int[storeys];
            b.r_stlInClms = new double[storeys];
            b.r_prfInClmsName = new string[storeys];
            double excess = 0, floorLoad = Design(bays[3], bays[0]);
            for (int j = 0; j < storeys; j++)
            {
                int g = offset + BarGenes + StoreyGenes * j;
                b.r_prfOuClms[j] = genome[g];
                b.r_stlOuClms[j] = grades[genome[g + 1]];
                b.r_prfInClms[j] = genome[g + 2];
                b.r_stlInClms[j] = grades[genome[g + 3]];
                SgSection outer = db.activeColumns[genome[g]], inner = db.activeColumns[genome[g + 2]];
                b.r_prfOuClmsName[j] = outer.name;
                b.r_prfInClmsName[j] = inner.name;
                excess += Over(SgStatics.Buckling(outer.geom, b.r_stlOuClms[j], (j + 1) * floorLoad * bays[1], storeyHeight));
                AddSteel(ref b, outer.geom, (b.r_nofClmSpc + 1) * 2 * storeyHeight);
                if (rows > 0)
                {
                    excess += Over(SgStatics.Buckling(inner.geom, b.r_stlInClms[j], (j + 1) * floorLoad * bays[2], storeyHeight));
                    AddSteel(ref b, inner.geom, (b.r_nofClmSpc + 1) * rows * storeyHeight);
                }
            }
            return excess;
        }

        int[] RandomGenome()
        {
            int[] g = new int[cardinality.Length];
            for (int i = 0; i < g.Length; i++)
                g[i] = random.Next(cardinality[i]);
            return g;
        }

        /// <summary>
        /// Evolves the population for the given generations, starting from the seeds that fit
        /// this layout. After each generation progress gets the recorded solutions, best first,
        /// and the percentage done; canceled is asked before each one.
        /// </summary>
        public SgBuildingResult[] Run(uint populationSize, uint generations, double mutation, double crossover, Seeds seeds,
            Func<bool> canceled, Action<SgBuildingResult[], int> progress)
        {
            int size = (int)Math.Max(populationSize, 2u);
            List<int[]> population = new List<int[]>();
            if (seeds != null && seeds.cardinality.SequenceEqual(cardinality))
                population.AddRange(seeds.genomes.Take(size));
            while (population.Count < size)
                population.Add(RandomGenome());
            SortedList<double, SgBuildingResult> recorded = new SortedList<double, SgBuildingResult>();
            List<SgBuildingResult> evaluated = Record(population, recorded);
            for (uint generation = 0; generation < generations && !canceled(); generation++)
            {
                // The best designs go on unchanged; the rest are children of two tournaments.
                List<int[]> next = evaluated.OrderBy(e => e.r_score_with_penalty).Take(Elites).Select(e => Genome(e)).ToList();
                while (next.Count < size)
                {
                    int[] a = Genome(Tournament(evaluated)), c = Genome(Tournament(evaluated));
                    bool cross = random.NextDouble() < crossover;
                    for (int i = 0; i < a.Length; i++)
                    {
                        if (cross && random.Next(2) == 1) a[i] = c[i];
                        if (random.NextDouble() < mutation) a[i] = random.Next(cardinality[i]);
                    }
                    next.Add(a);
                }
                evaluated = Record(next, recorded);
                progress(recorded.Values.ToArray(), (int)((generation + 1) * 100 / generations));
            }
            if (generations == 0)
                progress(recorded.Values.ToArray(), 100);
            return recorded.Values.ToArray();
        }

        SgBuildingResult Tournament(List<SgBuildingResult> evaluated)
        {
            SgBuildingResult a = evaluated[random.Next(evaluated.Count)], c = evaluated[random.Next(evaluated.Count)];
            return a.r_score_with_penalty <= c.r_score_with_penalty ? a : c;
        }

        public static int[] Genome(SgBuildingResult r)
        {
            return r.sharedGeneString.Concat(r.barResults.SelectMany(b => b.geneString)).ToArray();
        }

        /// <summary>
        /// Evaluates a population and keeps the best distinct designs seen so far in recorded.
        /// </summary>
        List<SgBuildingResult> Record(List<int[]> population, SortedList<double, SgBuildingResult> recorded)
        {
            List<SgBuildingResult> evaluated = population.Select(g => Evaluate(g)).ToList();
            foreach (SgBuildingResult e in evaluated)
            {
                if (recorded.ContainsKey(e.r_score_with_penalty)) continue;
                if (recorded.Count == Recorded && e.r_score_with_penalty >= recorded.Keys[Recorded - 1]) continue;
                recorded.Add(e.r_score_with_penalty, e);
                if (recorded.Count > Recorded) recorded.RemoveAt(Recorded);
            }
            return evaluated;
        }
    }
}
