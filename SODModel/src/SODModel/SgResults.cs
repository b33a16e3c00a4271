/*
 * Declares plain data holders for results: SgBarResult holds one bar's gene string, feasibility
 * flag, score and r_-prefixed result fields, and SgBuildingResult groups an array of these under a
 * shared gene string with building-level totals. Three delegate types take no argument, an int or
 * a string. Both structs are value types with public fields and no constructors, so their arrays
 * and strings start null and their numbers start at zero until code fills them.
 */
using System;

namespace SODModel
{
    public delegate void GenerationHandler();
    public delegate void reportIntEvent(int x);
    public delegate void reportStringEvent(string x);


    public struct SgBarResult
    {
        public int[] geneString;

        public bool isFeasible;
        public double score;

        /// <summary>
        /// The type is System.ValueType, so storing any struct here boxes it, and == on two such
        /// fields compares references, not contents.
        /// </summary>
        public System.ValueType barGuid;
        public int[] innerCzs;
        public int[] clmSpcs;

        /// <summary>
        /// l and w (mm) sit beside design_l and design_w, so a bay keeps two separate pairs of
        /// dimensions.
        /// </summary>
        public double l, w, design_l, design_w;
        public int[] r_clmZone;
        public int r_direct;
        public int r_nofSecond, r_selrows;

        public double r_clm1Pos,r_clm2Pos;
        public int r_nofClmSpc;
        public int r_nofStoreys;
        public int[] r_prfInClms;
        public double[] r_stlInClms;
        public string[] r_prfInClmsName;
        public int[] r_prfOuClms;
        public double[] r_stlOuClms;
        public string[] r_prfOuClmsName;
        public double r_sec_beam_steel;
        public string r_sec_beam_name;
        public double r_pri_beam_steel;
        public string r_pri_beam_name;

        public double r_mat_cv;
        public double r_mat_msr;
        public double r_mat_msp;
        public double r_mat_mss;
        public double r_mat_asc;
        public double composite_hcnp;
        public string topfloor_name;
        public double topfloor_hc;
        public double topfloor_scd_h;
        public double topfloor_l;
        public double[] r_7score, r_7score_one;
        public double r_score_with_penalty;
        public double r_weighted7score;
    }

    public struct SgBuildingResult
    {
        public int[] sharedGeneString;
        /// <summary>
        /// Copying an SgBuildingResult copies only this array reference, so both copies share and
        /// change the same SgBarResult elements.
        /// </summary>
        public SgBarResult[] barResults;

        public System.ValueType buildingGuid;
        public double slabhp, slabhc, slabT;
        public double actual_construct_height;
        public string FloorName;

        public double[] r_7score;
        public double[] r_7score_one;
        public double r_mat_cv;
        public double r_mat_msr;
        public double r_mat_msp;
        public double r_mat_mss;
        public double r_mat_asc;
        public double r_score_with_penalty;
        public double r_weighted7score;
        public double epd_score, ud_score;
        public string filename_statik;

        public int objectiveOption;
        public double score;
    }



    /// <summary>
    /// The members have explicit values, so casting any other int to this enum still compiles and
    /// gives a value with no name.
    /// </summary>
    public enum SODPropertyId
    {
        PropertyColumnSpacing = 30,
        PropertyColumnZones = 31
    };




}
