using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace SgEngine
{
    /// <summary>
    /// One steel section: its family (IPE, HEA, HEB, HEM), its name such as "IPE 300", and its
    /// geometry with G in kg per mm and Um in mm2 per mm of length.
    /// </summary>
    internal class SgSection
    {
        public string family, name;
        public ProfGeom geom;
    }

    /// <summary>
    /// A composite slab's steel sheet: rib height hp and thickness t in mm, sheet mass in kg per
    /// mm2, rib concrete in mm3 per mm2 and the longest unpropped span in mm.
    /// </summary>
    internal class SgSlab
    {
        public string family, name;
        public double hp, t, msp, cr, span;
    }

    /// <summary>
    /// A top-floor type: the section of its half beams, its depth hc and longest span in mm, and
    /// its concrete in mm3 per mm2 of floor.
    /// </summary>
    internal class SgTopfloor
    {
        public string section;
        public double hc, span, cv;
    }

    /// <summary>
    /// The contents of Database.txt and the active lists chosen from it; the native CodeTables
    /// block holds a handle to it.
    /// </summary>
    internal class SgDatabaseTables
    {
        public static readonly string[] Families = { "IPE", "HEA", "HEB", "HEM" };
        public static readonly string[] Materials = { "concrete", "reinforcement", "sheeting", "section", "coating" };

        public List<SgSection> sections = new List<SgSection>();
        public List<SgSlab> slabs = new List<SgSlab>();
        public List<double> slabHc = new List<double>();
        public List<SgTopfloor> topfloors = new List<SgTopfloor>();
        public double topfloorB;
        /// <summary>
        /// Seven indicators per material, in the order of Materials.
        /// </summary>
        public double[][] epd = new double[5][];

        public List<SgSection> activeColumns = new List<SgSection>();
        public List<SgSection> activePrimaryGirders = new List<SgSection>();
        public List<SgSection> activeSecondaryGirders = new List<SgSection>();
        public List<double> activeSteelGrades = new List<double>();

        /// <summary>
        /// Reads the file line by line, reporting the percentage read; returns null when canceled
        /// says so. A missing file or a malformed line throws.
        /// </summary>
        public static SgDatabaseTables Load(string path, Action<int> progress, Func<bool> canceled)
        {
            string[] lines = File.ReadAllLines(path);
            SgDatabaseTables tables = new SgDatabaseTables();
            int percent = -1;
            for (int i = 0; i < lines.Length; i++)
            {
                if (canceled())
                    return null;
                string line = lines[i].Trim();
                if (line.Length > 0 && !line.StartsWith("#"))
                {
                    try
                    {
                        tables.Read(line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
                    }
                    catch (Exception ex)
                    {
                        throw new FormatException(string.Format("{0}, line {1}: {2}", path, i + 1, ex.Message), ex);
                    }
                }
                if ((i + 1) * 100 / lines.Length != percent)
                {
                    percent = (i + 1) * 100 / lines.Length;
                    progress(percent);
                }
            }
            if (tables.sections.Count == 0 || tables.slabs.Count == 0 || tables.slabHc.Count == 0 || tables.topfloors.Count == 0
                || tables.topfloorB <= 0 || Array.IndexOf(tables.epd, null) >= 0)
                throw new FormatException(path + ": sections, slabs, SLABHC, top floors, TOPFLOORB and the five EPD lines are all needed");
            return tables;
        }

        static double Number(string s)
        {
            return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        static void Count(string[] f, int n)
        {
            if (f.Length != n)
                throw new FormatException(f[0] + " takes " + (n - 1) + " fields, not " + (f.Length - 1));
        }

        void Read(string[] f)
        {
            switch (f[0])
            {
                case "SECTION":
                    Count(f, 9);
                    if (Array.IndexOf(Families, f[1]) < 0)
                        throw new FormatException("unknown section family " + f[1]);
                    // G is given in kg/m and Um in m2/m; the engine keeps both per mm of length.
                    sections.Add(new SgSection { family = f[1], name = f[1] + " " + f[2],
                        geom = new ProfGeom(Number(f[3]), Number(f[4]), Number(f[5]), Number(f[6]), Number(f[7]) * 1e-3, Number(f[8]) * 1e3) });
                    break;
                case "SLAB":
                    Count(f, 8);
                    if (f[1] != "Cofraplus" && f[1] != "Holorib")
                        throw new FormatException("unknown slab family " + f[1]);
                    slabs.Add(new SgSlab { family = f[1], name = f[1] + " " + f[2], hp = Number(f[3]), t = Number(f[4]),
                        msp = Number(f[5]) * 1e-6, cr = Number(f[6]), span = Number(f[7]) });
                    break;
                case "SLABHC":
                    for (int i = 1; i < f.Length; i++)
                        slabHc.Add(Number(f[i]));
                    break;
                case "TOPFLOOR":
                    Count(f, 6);
                    topfloors.Add(new SgTopfloor { section = f[1] + " " + f[2], hc = Number(f[3]), span = Number(f[4]), cv = Number(f[5]) });
                    if (Find(sections, topfloors[topfloors.Count - 1].section).h < 0)
                        throw new FormatException("top floor section " + f[1] + " " + f[2] + " is not listed before it");
                    break;
                case "TOPFLOORB":
                    Count(f, 2);
                    topfloorB = Number(f[1]);
                    break;
                case "EPD":
                    Count(f, 9);
                    int m = Array.IndexOf(Materials, f[1]);
                    if (m < 0)
                        throw new FormatException("unknown EPD material " + f[1]);
                    epd[m] = new double[7];
                    for (int i = 0; i < 7; i++)
                        epd[m][i] = Number(f[i + 2]);
                    break;
                default:
                    throw new FormatException("unknown record " + f[0]);
            }
        }

        /// <summary>
        /// The sections of the chosen families, in the file's order.
        /// </summary>
        public List<SgSection> SectionsOf(bool hasIPE, bool hasHEA, bool hasHEB, bool hasHEM)
        {
            bool[] has = { hasIPE, hasHEA, hasHEB, hasHEM };
            return sections.FindAll(s => has[Array.IndexOf(Families, s.family)]);
        }

        /// <summary>
        /// An unknown name, or no list, gives a geometry with h = -1.
        /// </summary>
        public static ProfGeom Find(List<SgSection> list, string name)
        {
            SgSection section = list == null ? null : list.Find(s => s.name == name);
            return section == null ? new ProfGeom(-1, -1, -1, -1, -1, -1) : section.geom;
        }

        /// <summary>
        /// The seven indicators of concrete cv in mm3, reinforcement msr, sheeting msp and
        /// section steel mss in kg, and coated surface asc in mm2.
        /// </summary>
        public double[] Ecology(double cv, double msr, double msp, double mss, double asc)
        {
            double[] quantities = { cv * 1e-9, msr, msp, mss, asc * 1e-6 };
            double[] score = new double[7];
            for (int m = 0; m < 5; m++)
                for (int i = 0; i < 7; i++)
                    score[i] += quantities[m] * epd[m][i];
            return score;
        }
    }
}
