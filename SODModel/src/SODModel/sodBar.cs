/*
 * Describes one bar, a rectangle on plan, together with its column layout and the building it
 * belongs to. Column zones are the core state: the first and last entries are fixed boundary zones
 * at 0 and at the rectangle width, and the entries between are inner zones whose bounds are
 * rounded to multiples of 100. NumberOfInnerColumnRows rebuilds the inner zones from fixed
 * fractions of the width, update_columnzone replaces one, and the IsValidBoundary checks test
 * positions against every zone. Both constructors set the rectangle, the connection list and the
 * zone list before InitializeParams, which depends on all three.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SODModel
{
    public class SODBar
    {
        public double design_l;

        public double design_w;

        public Rectangle rectangle;
        /// <summary>
        /// InitializeParams fills this with four empty hashtables.
        /// </summary>
        public List<Hashtable> connection;

        /// <summary>
        /// Boxed Guid; SODModelData.AddBar may replace it to keep keys unique.
        /// </summary>
        public ValueType guid;

        /// <summary>
        /// Back-reference maintained by SODBuilding; null while no building lists the bar.
        /// </summary>
        public SODBuilding building;
        protected SgBarResult result;
        protected bool isDataBaseReady_;
        protected int optStatus_;
        protected bool hasSolution_;
        protected List<int> pssbl_primary_directions_;
        #region parameters

        protected double construct_height_;
        protected int inner_col_rows_;

        protected int primary_direction_;

        protected int no_of_secondarys_;

        protected int no_of_spacing_;

        protected int no_of_stories_;

        protected double fitness_;

        protected int facade_width_;

        protected List<int> pssbl_col_spacing_;

        protected Dictionary<string, int> pssbl_col_spacing_dictionary_;

        protected List<int> selected_column_spacing_;

        protected List<int> column_spacing_;

        protected List<int> genes_string_;


        /// <summary>
        /// Start at 4000 and 15000 in InitializeParams.
        /// </summary>
        protected int columnSpacingRangeMin;
        protected int columnSpacingRangeMax;

        protected int Step_COL_;


        /// <summary>
        /// Ordered zones with lower and upper bounds; index 0 and the last index are the boundary
        /// zones.
        /// </summary>
        protected List<ColumnZone> columnZones;

        #endregion

        /// <summary>
        /// Appends to connection and columnZones instead of replacing them, so a second call adds
        /// four more hashtables and three more zones.
        /// </summary>
        public void InitializeParams()
        {
            connection.Add(new Hashtable());
            connection.Add(new Hashtable());
            connection.Add(new Hashtable());
            connection.Add(new Hashtable());


            pssbl_col_spacing_ = new List<int>();
            column_spacing_ = new List<int>();
            genes_string_ = new List<int>();
            selected_column_spacing_ = new List<int>();
            pssbl_col_spacing_dictionary_ = new Dictionary<string, int>();
            // Must come after genes_string_ is created, since No_of_stories sets that list's
            // capacity.
            No_of_stories(1);

            pssbl_primary_directions_ = new List<int>();
            pssbl_primary_directions_.Add(0);
            pssbl_primary_directions_.Add(1);

            columnSpacingRangeMin = 4000;
            columnSpacingRangeMax = 15000;

            ColumnZone c0, c1, c2;
            c0 = new ColumnZone();
            c0.lower = 0;
            c0.upper = 0;
            c1 = new ColumnZone();
            // Rounds to one decimal in thousands, so bounds land on multiples of 100; for width
            // 12345, 6172.5 becomes 6200 and 7407 becomes 7400. Math.Round uses banker's rounding
            // at exact midpoints.
            c1.lower = Math.Round(rectangle.Width() * 0.5 / 1000, 1) * 1000;
            c1.upper = Math.Round(rectangle.Width() * 0.6 / 1000, 1) * 1000;
            c2 = new ColumnZone();
            // The far boundary zone is the exact width, unrounded.
            c2.upper = c2.lower = rectangle.Width();

            columnZones.Add(c0);
            columnZones.Add(c1);
            columnZones.Add(c2);
        }

        public SODBar(Rectangle r, Guid aGuid)
        {
            rectangle = r;
            connection = new List<Hashtable>();
            guid = aGuid;
            building = null;
            facade_width_ = 1200;
            columnZones = new List<ColumnZone>();
            // Called last because it reads rectangle and appends to connection and columnZones.
            InitializeParams();
        }

        public SODBar(Rectangle r)
        {
            rectangle = r;
			connection = new List<Hashtable>();
            guid = Guid.NewGuid();
            building = null;
            facade_width_ = 1200;
            columnZones = new List<ColumnZone>();

            InitializeParams();
        }

        public override string ToString()
        {
            // With no inner rows, index 1 is the far boundary zone, so both printed bounds equal
            // the width.
            ColumnZone cz1 = columnZones[1];
            return "SODBar: " + "l1:" + rectangle.l1() + "  l2:" + rectangle.l2() +
                "\ncz: " + cz1.lower + " , " + cz1.upper;
        }
        public bool isInBuilding()
        {
            return building != null;
        }

        public double Width()
        {
            return rectangle.Width();
        }

        public double Length()
        {
            return rectangle.Length();
        }

        public void ConstructHeight(double val)
        {
            construct_height_ = val;
        }

        public double ConstructHeight()
        {
            return construct_height_;
        }

        public void FacadeWidth(int val)
        {
            facade_width_ = val;
        }

        public int FacadeWidth()
        {
            return facade_width_;
        }

        public void InnerColRows(int val)
        {
            inner_col_rows_ = val;
        }

        public int InnerColRows()
        {
            return inner_col_rows_;
        }

        public void No_of_stories(int val)
        {
            no_of_stories_ = val;
            // One storey gives 1 * 4 + 11 = 15 and three give 23; List throws
            // ArgumentOutOfRangeException if the new capacity is below the count already held.
            genes_string_.Capacity = val * 4 + 11;
        }

        public int No_of_stories()
        {
            return no_of_stories_;
        }

        public void ColumnSpacingRangeMin(int val)
        {
            columnSpacingRangeMin = val;
        }

        public int ColumnSpacingRangeMin()
        {
            return columnSpacingRangeMin;
        }

        public void ColumnSpacingRangeMax(int val)
        {
            columnSpacingRangeMax = val;
        }

        public int ColumnSpacingRangeMax()
        {
            return columnSpacingRangeMax;
        }

        public void Step_COL(int val)
        {
            Step_COL_ = val;
        }

        public int Step_COL()
        {
            return Step_COL_;
        }

        public void ColumnZones(List<ColumnZone> val)
        {
            columnZones = val;
        }
        public List<ColumnZone> ColumnZones()
        {
            return columnZones;
        }


        public void NumberOfInnerColumnRows(int val)
        {
            int nz = columnZones.Count; // nb of column zones
            int nInnerZones = nz - 2; //nb of inner column zones
            // A call with the current count changes nothing, so zones edited through
            // update_columnzone survive it.
            if (val != nInnerZones)
            {
                // Keeps only the two boundary zones; any value other than 1 or 2, including 0,
                // leaves just those.
                if (nz > 2)
                    columnZones.RemoveRange(1, nInnerZones);
                if (val == 1)
                {
                    ColumnZone c1 = new ColumnZone();
                    c1.lower = Math.Round(rectangle.Width() * 0.5 / 1000, 1) * 1000;
                    c1.upper = Math.Round(rectangle.Width() * 0.6 / 1000, 1) * 1000;
                    columnZones.Insert(1, c1);
                }
                else if (val == 2)
                {
                    ColumnZone c1 = new ColumnZone(); ColumnZone c2 = new ColumnZone();

                    // For width 10000 the two inner zones become 3000 to 4000 and 6000 to 7000.
                    c1.lower = Math.Round(rectangle.Width() * 0.3 / 1000, 1) * 1000;
                    c1.upper = Math.Round(rectangle.Width() * 0.4 / 1000, 1) * 1000;
                    c2.lower = Math.Round(rectangle.Width() * 0.6 / 1000, 1) * 1000;
                    c2.upper = Math.Round(rectangle.Width() * 0.7 / 1000, 1) * 1000;
                    columnZones.Insert(1, c1);
                    columnZones.Insert(2, c2);
                }
            }
        }
        public int NumberOfInnerColumnRows()
        { return columnZones.Count - 2; }

        /// <summary>
        /// i counts inner zones from 0, and the + 1 skips the start boundary zone; i equal to
        /// NumberOfInnerColumnRows() would overwrite the far boundary zone.
        /// </summary>
        public void update_columnzone(int i, double lower, double upper)
        {
            ColumnZone cz = new ColumnZone();
            cz.lower = lower;
            cz.upper = upper;

            columnZones[i + 1] = cz;
        }

        #region new single column
        /// <summary>
        /// Rejects only positions strictly inside a zone: with a zone of 6200 to 7400, 6200 passes
        /// and 6500 fails. Boundary zones have equal bounds and so never reject.
        /// </summary>
        public bool IsValidBoundaryAt(double val)
        {
            foreach (ColumnZone item in columnZones)
            {
                if (item.lower < val && val < item.upper)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Fails if either end lies strictly inside a zone or a zone lies strictly inside the
        /// range, in either end order; range 5000 to 8000 fails against zone 6200 to 7400 through
        /// the third test.
        /// </summary>
        public bool IsValidBoundaryRange(double val0, double val1)
        {
            foreach (ColumnZone item in columnZones)
            {
                double t = item.lower;
                if ((t < val0 && val0 < item.upper) ||
                    (t < val1 && val1 < item.upper) ||
                    (val0 < t && item.upper < val1) ||
                    (val1 < t && item.upper < val0))
                    return false;
            }
            return true;
        }
        #endregion

        #region getters
        public double Fitness()
        {
            return fitness_;
        }
        public bool HasSolution()
        {
            return hasSolution_;
        }

        /// <summary>
        /// Stores the caller's list itself, not a copy.
        /// </summary>
        public void PossibleColumnSpacing(List<int> values)
        {
            pssbl_col_spacing_ = values;
        }

        public List<int> PossibleColumnSpacing()
        {
            return pssbl_col_spacing_;
        }


        public void PossibleColumnSpacingDictionary(Dictionary<string, int> values)
        {
            pssbl_col_spacing_dictionary_ = values;
        }

        public Dictionary<string, int> PossibleColumnSpacingDictionary()
        {
            return pssbl_col_spacing_dictionary_;
        }

        public void SelectedColumnSpacing(List<int> values)
        {
            selected_column_spacing_ = values;
        }

        public List<int> SelectedColumnSpacing()
        {
            return selected_column_spacing_;
        }
        public void PossiblePrimaryDirections(List<int> values)
        {
            pssbl_primary_directions_ = values;
        }
        public List<int> PossiblePrimaryDirections()
        {
            return pssbl_primary_directions_;
        }
        public void OptStatus(int val)
        {
            optStatus_ = val;
        }
        public int OptStatus()
        {
            return optStatus_;
        }
        public bool IsDataBaseReady()
        {
            return isDataBaseReady_;
        }
        #endregion


        #region C++ methods
        /// <summary>
        /// Gives result a new gene array of size zeros.
        /// </summary>
        public void InitialBarResult(uint size)
        {
            result.geneString = new int[size];
        }
        #endregion

    }
}
