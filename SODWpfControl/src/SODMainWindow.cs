/*
 * Builds and runs the main window of the structure optimizer. The constructor creates the model
 * data and an SgCalculator, subscribes to its calculation, progress and database events, and sets
 * up the controls. Loading the window starts asynchronous database loading from a fixed folder
 * under the user's roaming application data. sod_draw_structure_model turns each bar of a building
 * result into lists of beam and column coordinates grouped by profile, sends them to
 * sod_draw_beams one bar at a time and reports progress in percent. Closing only hides the window,
 * so the same instance, its calculator and its statik window stay alive and can be shown again.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Controls;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using Xceed.Wpf.Toolkit;

using SgEngine;
using SODModel;
using System.Threading.Tasks;

namespace SODWpfControl
{
    public partial class SODMainWindow : Window
    {     
        string _checklistboxDelimiter = ";";

        /// <summary>
        /// Started when the field is initialized, so it measures elapsed time from the construction
        /// of this window onward.
        /// </summary>
        System.Diagnostics.Stopwatch sodWatch = System.Diagnostics.Stopwatch.StartNew();

        /// <summary>
        /// Stays null until the Loaded handler calls InitialStatikWindow, so the show and hide
        /// handlers below depend on Loaded having run first.
        /// </summary>
        StatikWindow _statikWindow = null;

        /// <summary>
        /// Only the two-argument constructor sets this; with the default constructor it stays null.
        /// </summary>
        SODWpfAccess sodWpfAccess = null;    //define hook for callbacks
        /// <summary>
        /// Like sodWpfAccess, this is set only by the two-argument constructor, after all of the
        /// default setup has run.
        /// </summary>
        public System.Windows.Threading.Dispatcher sodAccessDispatcher = null;

        bool IsDatabaseReady = false;
        /// <summary>
        /// The finalizer reads this flag to decide whether to ask the calculator to cancel.
        /// </summary>
        bool IsOptimizationRunning = false;

        /// <summary>
        /// Created first in the constructor, because InitialDatagrid binds to its bars and the
        /// drawing code reads room, construction and flexibility heights from it.
        /// </summary>
        SODModel.SODModelData sodModel = null;

        public SODMainWindow()
        {
            // The model and both result lists must exist before InitializeComponent and the
            // Initial helpers run, because those helpers bind controls to them.
            sodModel = new SODModel.SODModelData();
            recordSolutionsForView = new List<object>();
            recordSolutions = new List<SODModel.SgBuildingResult>();

            // Creates the named controls. Every later line that touches a grid, panel or checkbox
            // depends on this call coming first.
            InitializeComponent();
            components = new System.ComponentModel.Container();

            // Handlers are attached here, before Loaded can call DatabaseAsync, so that database
            // progress and completion events reach this window.
            sgCalculator = new SgEngine.SgCalculator();
            sgCalculator.SgCalculateCompletedEvent += new SgCalculateCompletedEventHandler(this.SgCalculator_SgCalculateCompleted);
            sgCalculator.SgProgressChangedEvent += new SgProgressChangedEventHandler(this.SgCalculator_ProgressChanged);
            sgCalculator.DatabaseProgressChangedEvent += new DatabaseProgressChangedEventHandler(this.SgCalculator_DatabaseProgressChanged);
            sgCalculator.DatabaseCompletedEvent += new DatabaseCompletedEventHandler(this.SgCalculator_DatabaseCompleted);

            // Loaded starts the database load and builds the statik window. Closing turns a close
            // request into a hide.
            this.Loaded += new System.Windows.RoutedEventHandler(this.SODMainWindow_Loaded);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SODMainWindow_Closing);

            // These helpers run after InitializeComponent and after sodModel exists.
            // InitialDatagrid, for example, reads sodModel.SodBars().
            InitialRichTextBoxes();
            InitialCommands();
            InitialComboBox();
            InitialSliders();
            InitialLabelsBinging();
            InitialDatagrid();

            // Adds one placeholder row whose eight properties, ColumnOne to ColumnEight, all show
            // "-". The grid therefore displays a row before any solution is recorded.
            recordSolutionsForView.Add(new { ColumnOne = "-", ColumnTwo = "-", ColumnThree = "-", ColumnFour = "-", ColumnFive = "-", ColumnSix = "-", ColumnSeven = "-", ColumnEight = "-"});

            // Generated columns are cleared and the grid is made read-only with single selection.
            // The grid is then bound to the list that holds the placeholder row.
            RecordedsolutionsDatagrid.Columns.Clear();
            RecordedsolutionsDatagrid.SelectionMode = DataGridSelectionMode.Single;
            RecordedsolutionsDatagrid.IsReadOnly = true;
            RecordedsolutionsDatagrid.ItemsSource = recordSolutionsForView;

            // These picked-element panels start disabled.
            StackPanelPickedAddonStorey.IsEnabled = false;
            GridPickedFootprintData.IsEnabled = false;
            GridPickedBuildingData.IsEnabled = false;

            // Sets the initial checkbox states: propped on, and both column profile families off.
            checkBox_Propped.IsChecked = true;
            CheckBoxColumnUsingIPE.IsChecked = false;
            CheckBoxColumnUsingHEM.IsChecked = false;

            // Runs after the sliders and combo boxes are initialized.
            LoadObjectiveFactor();

            // Brings the new window to the foreground.
            Activate();
        }


        /// <summary>
        /// Chains to the default constructor so that all control and event setup is done before the
        /// access hook and its dispatcher are stored.
        /// </summary>
        public SODMainWindow(SODWpfAccess aSODWpfAccess, System.Windows.Threading.Dispatcher theSodAccessDispatcher) : this()
        {
            sodWpfAccess = aSODWpfAccess;
            sodAccessDispatcher = theSodAccessDispatcher;
        }

        /// <summary>
        /// Runs on the garbage collector's finalizer thread. If the running flag is still set, it
        /// asks the calculator to cancel its asynchronous work.
        /// </summary>
        ~SODMainWindow()
        {
            if(IsOptimizationRunning)
            {
                sgCalculator.CancelAsync();
            }
        }

        /// /////////////////////////////////////////////////////////////////////////////////////////////
        private void sod_draw_structure_model(SgBuildingResult buildingResult, IProgress<int> progress)
        {
            // Reports 0 first. If barResults is empty, the loop never runs and 0 is the only value
            // reported.
            progress.Report(0);

            // just0/just1/just2 and vjust0/vjust1/vjust2 are two sets of the values 0, 1 and 2, passed as node codes.
            // The loops choose one by whether an element is the first, an inner or the last in its
            // row. Keep this mapping unchanged across beams and columns.
            ulong just0 = rb_int2inum(0);
            ulong just1 = rb_int2inum(1);
            ulong just2 = rb_int2inum(2);
            ulong vjust0 = rb_int2inum(0);
            ulong vjust1 = rb_int2inum(1);
            ulong vjust2 = rb_int2inum(2);

            // Angle handles in degrees, created once and reused for every element of every bar.
            ulong rot0 = rb_float_new(0.0);
            ulong rot90 = rb_float_new(90.0);
            ulong rot180 = rb_float_new(180.0);
            ulong rot270 = rb_float_new(270.0);

            // hs_topframe_steel is the height of one storey: room, construction and flexibility
            // height added together. For example, 3.0 + 0.2 + 0.3 gives 3.5, and storey j starts
            // at j times this value.
            double hr = sodModel.RoomHeight();
            double hc = sodModel.ConstrutHeight();
            double hs = sodModel.ConstrutHeight();
            double hp = sodModel.FlexibilityHeight();
            double hs_topframe_steel = hr + hc + hp;

            double hp_slab=0.0, hc_slab=0.0;

            // Slab heights from the result are read only for floors other than the one named
            // "TopFloor"; on that floor both stay 0.0.
            if (buildingResult.FloorName != "TopFloor")
            {
                hp_slab = buildingResult.slabhp;
                hc_slab = buildingResult.slabhc;
            }

            // Bar i of the result is paired with sodModel bar i, so both lists are expected to be
            // in the same order.
            for (int i = 0; i < buildingResult.barResults.Length; i++)
            { 
                SgBarResult barResult = buildingResult.barResults[i];
                double dd_beam = 0.0;

                // The guid names the drawing group of this bar; it is converted to a string and
                // passed to sod_draw_beams at the end of the iteration.
                System.Guid guid = (Guid)buildingResult.barResults[i].barGuid;
                SODBar curBar = sodModel.SodBuilding().Bar(i);

                // Collects two-element arrays of the form [profile array, list of element
                // coordinates], one for each profile group of this bar.
                ulong aryElements = rb_ary_new();

                // The span length passed with the primary beam profile. It is set to w in the
                // transverse branch and to l otherwise.
                double hp_pri_real = 0.0;
                ProfGeom profPri;

                // The beam level inside a storey, dd_beam, is the storey height minus the
                // thickness above the beam. On the top floor that thickness is topfloor_hc; on
                // other floors it is the slab hc plus hp.
                if (buildingResult.FloorName == "TopFloor")
                {
                    // A negative h from a profile lookup means the name was not found. The
                    // exception leaves this method, and the bars after this one are not drawn.
                    if(sgCalculator.AllProfGeomByName(barResult.topfloor_name).h<0.0)
                        throw new Exception("AllProfGeomByName Error: " + barResult.topfloor_name);

                    profPri = sgCalculator.PrimaryGirderProfGeomByName(barResult.r_pri_beam_name);
                    if (profPri.h < 0)
                        throw new Exception("PrimaryGirderProfGeomByName Error: " + barResult.r_pri_beam_name);
                    dd_beam = hs_topframe_steel - barResult.topfloor_hc;
                }
                else
                {
                    profPri = sgCalculator.PrimaryGirderProfGeomByName(barResult.r_pri_beam_name);
                    if (profPri.h < 0)
                        throw new Exception("PrimaryGirderProfGeomByName Error: " + barResult.r_pri_beam_name);

                    ProfGeom profSec = sgCalculator.SecondaryGirderProfGeomByName(barResult.r_sec_beam_name);
                    if (profSec.h < 0)
                        throw new Exception("SecondaryGirderProfGeomByName Error: " + barResult.r_sec_beam_name);

                    // Example: a storey height of 3.5 with slabhc 0.2 and slabhp 0.1 puts the
                    // beams at 3.5 - 0.3 = 3.2 above the storey floor.
                    dd_beam = hs_topframe_steel - (buildingResult.slabhc + buildingResult.slabhp);
                }

                int storeys = barResult.r_nofStoreys;

                // Holds the primary beams of all storeys of this bar. It is pushed only once, in
                // the column loop, together with the primary profile.
                ulong aryBeamColumns = rb_ary_new();

                // Transverse case: one primary beam runs across the width at each column axis.
                // With l = 12 and 3 column spaces, dx_step is 4 and beams lie at x = 0, 4, 8 and
                // 12.
                if (barResult.r_direct == (int)PrimaryDirection.Transverse) //erste Richtung längs
                {
                    //Balken über mehrere Stiele (die beiden Äußeren und Innenstiele)
                    for (int j = 0; j < storeys; j++)
                    {
                        // hier ist keine Berücksichtigung der Verschiebung erfolgt. Das erfolgt beim zeichnen. x- und y- Koord. 
                        double dx_step = barResult.l / barResult.r_nofClmSpc;
                        // There is one more column axis than column spaces, so every space has an
                        // axis at each of its ends.
                        int nofCols = barResult.r_nofClmSpc + 1;
                        hp_pri_real = barResult.w;

                        for (int k = 0; k < nofCols; k++)
                        {
                            // Every primary beam also receives an array of the ten integers 0 to 9
                            // as its last argument. Secondary beams and columns receive Qnil in
                            // that place.
                            double x = k * dx_step, y = 0.0;

                            // The beam runs from y = 0 to y = w at a constant height of j times
                            // the storey height plus dd_beam.
                            double xBeam = x, yBeam = y + barResult.w;
                            // The first axis takes just0, the last takes just2, and inner axes take just1.
                            if (k == 0)
                                rb_ary_push(aryBeamColumns, build_one_beam_coords_array(SODModel.Point3D.NewPoint3D(x, y, j * hs_topframe_steel + dd_beam), SODModel.Point3D.NewPoint3D(xBeam, yBeam, j * hs_topframe_steel + dd_beam), rot0, just0, vjust0, rb_float_new(0.0), rb_ary_new3(10, rb_int2inum(0), rb_int2inum(1), rb_int2inum(2), rb_int2inum(3), rb_int2inum(4), rb_int2inum(5), rb_int2inum(6), rb_int2inum(7), rb_int2inum(8), rb_int2inum(9))));
                            else if (nofCols - 1 == k)
                                rb_ary_push(aryBeamColumns, build_one_beam_coords_array(SODModel.Point3D.NewPoint3D(x, y, j * hs_topframe_steel + dd_beam), SODModel.Point3D.NewPoint3D(xBeam, yBeam, j * hs_topframe_steel + dd_beam), rot0, just2, vjust0, rb_float_new(0.0), rb_ary_new3(10, rb_int2inum(0), rb_int2inum(1), rb_int2inum(2), rb_int2inum(3), rb_int2inum(4), rb_int2inum(5), rb_int2inum(6), rb_int2inum(7), rb_int2inum(8), rb_int2inum(9))));
                            else
                                rb_ary_push(aryBeamColumns, build_one_beam_coords_array(SODModel.Point3D.NewPoint3D(x, y, j * hs_topframe_steel + dd_beam), SODModel.Point3D.NewPoint3D(xBeam, yBeam, j * hs_topframe_steel + dd_beam), rot0, just1, vjust0, rb_float_new(0.0), rb_ary_new3(10, rb_int2inum(0), rb_int2inum(1), rb_int2inum(2), rb_int2inum(3), rb_int2inum(4), rb_int2inum(5), rb_int2inum(6), rb_int2inum(7), rb_int2inum(8), rb_int2inum(9))));
                        }
                    }
                }
                else
                {
                    //Balken über mehrere Stiele (die beiden Äußeren und Innenstiele)
                    hp_pri_real = barResult.l;

                    // Longitudinal case: primary beams run along the full length from x = 0 to x =
                    // l. There are always two edge beams, at y = 0 and y = w, plus beams on any
                    // inner column rows.
                    for (int j = 0; j < storeys; j++)
                    {
                        double y = 0.0, yBeam = 0.0;

                        // hier ist keine Berücksichtigung der Verschiebung erfolgt. Das erfolgt beim zeichnen. x- und y- Koord. 
                        double x0 = 0.0, x0Beam = 0.0;
                        x0Beam = x0 + barResult.l;

                        ulong beamRot = rb_float_new(90.0);

                        y = 0.0;
                        yBeam = y;
                        // The edge beam at y = 0 passes just2 and the edge beam at y = w passes
                        // just0, the same codes that the outer columns use at these edges.
                        rb_ary_push(aryBeamColumns, build_one_beam_coords_array(SODModel.Point3D.NewPoint3D(x0, y, j * hs_topframe_steel + dd_beam), SODModel.Point3D.NewPoint3D(x0Beam, yBeam, j * hs_topframe_steel + dd_beam), rot0, just2, vjust0, rb_float_new(0.0), rb_ary_new3(10, rb_int2inum(0), rb_int2inum(1), rb_int2inum(2), rb_int2inum(3), rb_int2inum(4), rb_int2inum(5), rb_int2inum(6), rb_int2inum(7), rb_int2inum(8), rb_int2inum(9))));

                        y = barResult.w;
                        yBeam = y;
                        rb_ary_push(aryBeamColumns, build_one_beam_coords_array(SODModel.Point3D.NewPoint3D(x0, y, j * hs_topframe_steel + dd_beam), SODModel.Point3D.NewPoint3D(x0Beam, yBeam, j * hs_topframe_steel + dd_beam), rot0, just0, vjust0, rb_float_new(0.0), rb_ary_new3(10, rb_int2inum(0), rb_int2inum(1), rb_int2inum(2), rb_int2inum(3), rb_int2inum(4), rb_int2inum(5), rb_int2inum(6), rb_int2inum(7), rb_int2inum(8), rb_int2inum(9))));

                        // Row counts select the inner row positions. For 1 the row is at
                        // r_clm1Pos, for 2 the single inner row is at r_clm2Pos, and for 3 there
                        // are rows at both positions. For any other count only the edge beams are
                        // drawn.
                        if (barResult.r_selrows == 1)       // 1 Reihe
                        {
                            y = barResult.r_clm1Pos;
                            yBeam = y;
                            rb_ary_push(aryBeamColumns, build_one_beam_coords_array(SODModel.Point3D.NewPoint3D(x0, y, j * hs_topframe_steel + dd_beam), SODModel.Point3D.NewPoint3D(x0Beam, yBeam, j * hs_topframe_steel + dd_beam), rot0, just1, vjust0, rb_float_new(0.0), rb_ary_new3(10, rb_int2inum(0), rb_int2inum(1), rb_int2inum(2), rb_int2inum(3), rb_int2inum(4), rb_int2inum(5), rb_int2inum(6), rb_int2inum(7), rb_int2inum(8), rb_int2inum(9))));
                        }
                        if (barResult.r_selrows == 2)       // 2 Reihen
                        {
                            y = barResult.r_clm2Pos;
                            yBeam = y;
                            rb_ary_push(aryBeamColumns, build_one_beam_coords_array(SODModel.Point3D.NewPoint3D(x0, y, j * hs_topframe_steel + dd_beam), SODModel.Point3D.NewPoint3D(x0Beam, yBeam, j * hs_topframe_steel + dd_beam), rot0, just1, vjust0, rb_float_new(0.0), rb_ary_new3(10, rb_int2inum(0), rb_int2inum(1), rb_int2inum(2), rb_int2inum(3), rb_int2inum(4), rb_int2inum(5), rb_int2inum(6), rb_int2inum(7), rb_int2inum(8), rb_int2inum(9))));
                        }
                        if (barResult.r_selrows == 3)       // 3 Reihen
                        {
                            y = barResult.r_clm1Pos;
                            yBeam = y;
                            rb_ary_push(aryBeamColumns, build_one_beam_coords_array(SODModel.Point3D.NewPoint3D(x0, y, j * hs_topframe_steel + dd_beam), SODModel.Point3D.NewPoint3D(x0Beam, yBeam, j * hs_topframe_steel + dd_beam), rot0, just1, vjust0, rb_float_new(0.0), rb_ary_new3(10, rb_int2inum(0), rb_int2inum(1), rb_int2inum(2), rb_int2inum(3), rb_int2inum(4), rb_int2inum(5), rb_int2inum(6), rb_int2inum(7), rb_int2inum(8), rb_int2inum(9))));
                            y = barResult.r_clm2Pos;
                            yBeam = y;
                            rb_ary_push(aryBeamColumns, build_one_beam_coords_array(SODModel.Point3D.NewPoint3D(x0, y, j * hs_topframe_steel + dd_beam), SODModel.Point3D.NewPoint3D(x0Beam, yBeam, j * hs_topframe_steel + dd_beam), rot0, just1, vjust0, rb_float_new(0.0), rb_ary_new3(10, rb_int2inum(0), rb_int2inum(1), rb_int2inum(2), rb_int2inum(3), rb_int2inum(4), rb_int2inum(5), rb_int2inum(6), rb_int2inum(7), rb_int2inum(8), rb_int2inum(9))));
                        }
                    }
                }

                /////////////////////////

                if (buildingResult.FloorName != "TopFloor")
                {
                    // Secondary beams exist only below the top floor. Their profile is looked up
                    // again here and checked the same way as above.
                    ProfGeom profSec = sgCalculator.SecondaryGirderProfGeomByName(barResult.r_sec_beam_name);
                    if (profSec.h < 0)
                        throw new Exception("SecondaryGirderProfGeomByName Error: " + barResult.r_sec_beam_name);

                    // Transverse case: secondary beams run along x within each column space. They
                    // sit on parallel lines across the width, and the lines include both edges.
                    if (barResult.r_direct == (int)PrimaryDirection.Transverse) //erste Richtung längs
                    {
                        ulong aryBeamSecond = rb_ary_new();


                        // Sekundärträger, wenn Längsträger auf Stielen liegen
                        double sec_dx = barResult.l / barResult.r_nofClmSpc;
                        // Zahl der sekundären Balken mit Deckenabmessung +1 (zusätzliche Spalt z.B. für Treppe oder Hauseingang)
                        int nofbeams = barResult.r_nofSecond + 2;
                        // Example: w = 6 and r_nofSecond = 2 give spaceBs = 2 and nofbeams = 4, so
                        // the lines lie at y = 0, 2, 4 and 6. Each storey then gets r_nofClmSpc
                        // times 4 beams.
                        double spaceBs = barResult.w / (barResult.r_nofSecond + 1);

                        for (int j = 0; j < storeys; j++)
                        {
                            for (int k = 0; k < barResult.r_nofClmSpc; k++)
                            {
                                for (int ss = 0; ss < nofbeams; ss++)
                                {
                                    double yyy2 = ss * spaceBs;
                                    double y2Beam = yyy2;

                                    double xxx = sec_dx * k;
                                    double x2 = sec_dx * (k + 1);

                                    // The line at y = 0 passes just2 and the last line, at y = w,
                                    // passes just0. Inner lines pass vjust1, so the edge codes
                                    // match those of the outer columns.
                                    if (ss == 0)
                                        rb_ary_push(aryBeamSecond, build_one_beam_coords_array(SODModel.Point3D.NewPoint3D(xxx, yyy2, j * hs_topframe_steel + dd_beam), SODModel.Point3D.NewPoint3D(x2, y2Beam, j * hs_topframe_steel + dd_beam), rot0, just2, just0, rb_float_new(0.0), Qnil));
                                    else if (nofbeams - 1 == ss)
                                        rb_ary_push(aryBeamSecond, build_one_beam_coords_array(SODModel.Point3D.NewPoint3D(xxx, yyy2, j * hs_topframe_steel + dd_beam), SODModel.Point3D.NewPoint3D(x2, y2Beam, j * hs_topframe_steel + dd_beam), rot0, just0, vjust0, rb_float_new(0.0), Qnil));
                                    else
                                        rb_ary_push(aryBeamSecond, build_one_beam_coords_array(SODModel.Point3D.NewPoint3D(xxx, yyy2, j * hs_topframe_steel + dd_beam), SODModel.Point3D.NewPoint3D(x2, y2Beam, j * hs_topframe_steel + dd_beam), rot0, vjust1, just0, rb_float_new(0.0), Qnil));
                                }
                            }
                        }
                        // The group is pushed only when it holds beams. Its profile carries
                        // sec_dx, the length of one column space, as span.
                        if (rb_ary_length(aryBeamSecond) > 0)
                            rb_ary_push(aryElements, rb_ary_new3(2, build_H_prof_array(profSec, sec_dx, barResult.r_sec_beam_name), aryBeamSecond));
                    }
                    else
                    {
                        // Longitudinal case: secondary beams run across y. They are split into up
                        // to three fields by the inner column rows, and each field has its own
                        // list and its own span.
                        ulong aryBeamSecond = rb_ary_new(); //Feld1
                        ulong aryBeamSecond2 = rb_ary_new(); //Feld2
                        ulong aryBeamSecond3 = rb_ary_new(); //Feld3

                        // szFeld is the length of one column space. azF1 to azF3 record the span
                        // of each field for its profile array.
                        double azF1 = 0, azF2 = 0, azF3 = 0, szFeld = barResult.l / barResult.r_nofClmSpc;
                        // Number of secondary lines along x, with both ends included. Example: l =
                        // 12, 3 spaces and r_nofSecond = 1 give dds_beam = 2 and 7 lines at x = 0,
                        // 2, 4 and so on up to 12.
                        int nofcolumns = (barResult.r_nofSecond + 1) * barResult.r_nofClmSpc + 1;
                        // Sekundärträger, wenn Längsträger auf Stielen liegen, gilt beim Stab quer
                        double dds_beam = szFeld / (barResult.r_nofSecond + 1);

                        for (int j = 0; j < storeys; j++)
                        {
                            for (int k = 0; k < nofcolumns; k++)
                            {
                                double xxx3 = k * dds_beam;
                                double x3Beam = xxx3;

                                ulong node_typ = just1;

                                // Secondary beams on the first line take vjust0 and those on the last
                                // line take vjust2. All lines in between take vjust1.
                                if (k == 0)
                                    node_typ = vjust0;
                                else if (nofcolumns - 1 == k)
                                    node_typ = vjust2;
                                else
                                    node_typ = vjust1;

                                // 0 rows gives one field across the full width. 1 or 2 rows split
                                // the width at r_clm1Pos or r_clm2Pos. 3 rows give the fields 0 to
                                // clm1, clm1 to clm2 and clm2 to w; for example w = 6, clm1 = 2
                                // and clm2 = 4 give spans of 2, 2 and 2.
                                if (barResult.r_selrows == 0)      // 0 Reihen
                                {
                                    double yyy2 = 0, y2Beam = yyy2 + barResult.w;
                                    azF1 = barResult.w;
                                    rb_ary_push(aryBeamSecond, build_one_beam_coords_array(SODModel.Point3D.NewPoint3D(xxx3, yyy2, j * hs_topframe_steel + dd_beam), SODModel.Point3D.NewPoint3D(x3Beam, y2Beam, j * hs_topframe_steel + dd_beam), rot0, node_typ, just0, rb_float_new(0.0), Qnil));

                                }
                                else if (barResult.r_selrows == 1)      // 1 Reihe
                                {
                                    double yyy2 = 0, y2Beam = yyy2 + barResult.r_clm1Pos;
                                    azF1 = barResult.r_clm1Pos;
                                    rb_ary_push(aryBeamSecond, build_one_beam_coords_array(SODModel.Point3D.NewPoint3D(xxx3, yyy2, j * hs_topframe_steel + dd_beam), SODModel.Point3D.NewPoint3D(x3Beam, y2Beam, j * hs_topframe_steel + dd_beam), rot0, node_typ, just0, rb_float_new(0.0), Qnil));

                                    yyy2 = barResult.r_clm1Pos;
                                    y2Beam = barResult.w;
                                    azF2 = barResult.w - barResult.r_clm1Pos;
                                    rb_ary_push(aryBeamSecond2, build_one_beam_coords_array(SODModel.Point3D.NewPoint3D(xxx3, yyy2, j * hs_topframe_steel + dd_beam), SODModel.Point3D.NewPoint3D(x3Beam, y2Beam, j * hs_topframe_steel + dd_beam), rot0, node_typ, just0, rb_float_new(0.0), Qnil));

                                }
                                else if (barResult.r_selrows == 2)      // 2 Reihen
                                {
                                    double yyy2 = 0, y2Beam = yyy2 + barResult.r_clm2Pos;
                                    azF1 = barResult.r_clm2Pos;
                                    rb_ary_push(aryBeamSecond, build_one_beam_coords_array(SODModel.Point3D.NewPoint3D(xxx3, yyy2, j * hs_topframe_steel + dd_beam), SODModel.Point3D.NewPoint3D(x3Beam, y2Beam, j * hs_topframe_steel + dd_beam), rot0, node_typ, just0, rb_float_new(0.0), Qnil));

                                    yyy2 = barResult.r_clm2Pos;
                                    y2Beam = barResult.w;
                                    azF2 = barResult.w - barResult.r_clm2Pos;
                                    rb_ary_push(aryBeamSecond2, build_one_beam_coords_array(SODModel.Point3D.NewPoint3D(xxx3, yyy2, j * hs_topframe_steel + dd_beam), SODModel.Point3D.NewPoint3D(x3Beam, y2Beam, j * hs_topframe_steel + dd_beam), rot0, node_typ, just0, rb_float_new(0.0), Qnil));

                                }
                                else if (barResult.r_selrows == 3)      // 3 Reihen
                                {

                                    double yyy2 = 0, y2Beam = yyy2 + barResult.r_clm1Pos;
                                    azF1 = barResult.r_clm1Pos;
                                    rb_ary_push(aryBeamSecond, build_one_beam_coords_array(SODModel.Point3D.NewPoint3D(xxx3, yyy2, j * hs_topframe_steel + dd_beam), SODModel.Point3D.NewPoint3D(x3Beam, y2Beam, j * hs_topframe_steel + dd_beam), rot0, node_typ, just0, rb_float_new(0.0), Qnil));

                                    yyy2 = barResult.r_clm1Pos;
                                    y2Beam = barResult.r_clm2Pos;
                                    azF2 = barResult.r_clm2Pos - barResult.r_clm1Pos;
                                    rb_ary_push(aryBeamSecond2, build_one_beam_coords_array(SODModel.Point3D.NewPoint3D(xxx3, yyy2, j * hs_topframe_steel + dd_beam), SODModel.Point3D.NewPoint3D(x3Beam, y2Beam, j * hs_topframe_steel + dd_beam), rot0, node_typ, just0, rb_float_new(0.0), Qnil));

                                    yyy2 = barResult.r_clm2Pos;
                                    y2Beam = barResult.w;
                                    azF3 = barResult.w - barResult.r_clm2Pos;
                                    rb_ary_push(aryBeamSecond3, build_one_beam_coords_array(SODModel.Point3D.NewPoint3D(xxx3, yyy2, j * hs_topframe_steel + dd_beam), SODModel.Point3D.NewPoint3D(x3Beam, y2Beam, j * hs_topframe_steel + dd_beam), rot0, node_typ, just0, rb_float_new(0.0), Qnil));

                                }

                            }
                        }
                        // Each field is pushed with its own span. Fields that the row count does
                        // not use stay empty and are skipped; with 0 rows, for example, only the
                        // first field is drawn.
                        if (rb_ary_length(aryBeamSecond) > 0)
                            rb_ary_push(aryElements, rb_ary_new3(2, build_H_prof_array(profSec, azF1, barResult.r_sec_beam_name), aryBeamSecond));

                        if (rb_ary_length(aryBeamSecond2) > 0)
                            rb_ary_push(aryElements, rb_ary_new3(2, build_H_prof_array(profSec, azF2, barResult.r_sec_beam_name), aryBeamSecond2));

                        if (rb_ary_length(aryBeamSecond3) > 0)
                            rb_ary_push(aryElements, rb_ary_new3(2, build_H_prof_array(profSec, azF3, barResult.r_sec_beam_name), aryBeamSecond3));
                    }
                }


                // Stiele zeichnen /////////////

                for (int j = 0; j < storeys; j++)
                {
                    // The inner column profile is looked up only when inner rows exist; otherwise
                    // it stays a default value and is never drawn.
                    ProfGeom profIn = new ProfGeom();
                    if (barResult.r_selrows > 0)
                    {
                        // The profile name arrays are read from the end: with 3 storeys, storey j
                        // = 0 uses index 2 and storey j = 2 uses index 0. Each array needs at
                        // least as many entries as there are storeys.
                        profIn = sgCalculator.ColumnProfGeomByName(barResult.r_prfInClmsName[storeys - j - 1]);
                        if (profIn.h < 0)
                            throw new Exception("ColumnProfGeomByName Error: " + barResult.r_prfInClmsName[storeys - j - 1]);
                    }

                    ProfGeom profOu = sgCalculator.ColumnProfGeomByName(barResult.r_prfOuClmsName[storeys - j - 1]);
                    if (profOu.h < 0)
                        throw new Exception("ColumnProfGeomByName Error: " + barResult.r_prfOuClmsName[storeys - j - 1]);

                    // Innenstiele
                    ulong aryClmsIn = rb_ary_new();
                    // Außenstiele
                    ulong aryClmsOu = rb_ary_new();

                    // Transverse case: columns stand at every column axis along x, in the outer
                    // rows at y = 0 and y = w and in any inner rows.
                    if (barResult.r_direct == (int)PrimaryDirection.Transverse)           ////horizont.
                    {
                        // Columns in this direction pass 90.0 in the slot where beams pass rot0
                        // (0.0). The other direction passes 0.0.
                        ulong clmRot = rb_float_new(90.0);

                        // 2 äußere Stiele dazu

                        double[] ziel = new double[2];
                        ziel[0] = 0.0;
                        ziel[1] = barResult.w;

                        // The loop runs r_nofClmSpc + 1 times, once for each column axis, and each
                        // pass adds two outer columns.
                        for (int k = 0; k < barResult.r_nofClmSpc + 1; k++)                                       // Feld+1 Stiele!
                        {
                            SODModel.Point3D p1, p2;
                            // Storey 0 starts at z = 0. Higher storeys start at (j - 1) times the
                            // storey height plus dd_beam, the beam level of the storey below. With
                            // a storey height of 3.5 and dd_beam = 3.2, the columns run 0 to 3.5,
                            // 3.2 to 6.7 and 6.7 to 10.2.
                            p1.z = j * hs_topframe_steel - (hs_topframe_steel - dd_beam) * Convert.ToInt32(j > 0);
                            p2.z = p1.z + hs_topframe_steel;

                            double dx_clm = barResult.l / barResult.r_nofClmSpc;
                            double xppp = dx_clm * k;
                            p1.x = p2.x = xppp;

                            xppp = dx_clm * k; p1.x = p2.x = xppp;

                            ulong vjust = vjust0;   // node_typ

                            // The first column axis takes vjust0 and the last (k == r_nofClmSpc) takes
                            // vjust2. Inner axes take vjust1, matching the secondary beam codes.
                            if (k == 0) vjust = vjust0;
                            else if (barResult.r_nofClmSpc == k) vjust = vjust2;
                            else vjust = vjust1;

                            double ziely = ziel[0];
                            p1.y = p2.y = ziely;

                            // The outer column at y = 0 takes just2 and the one at y = w takes just0.
                            // These match the edge beams in the other direction.
                            rb_ary_push(aryClmsOu, build_one_beam_coords_array(p1, p2, clmRot, just2, vjust, rb_float_new(0.0), Qnil));

                            ziely = ziel[1];
                            p1.y = p2.y = ziely;

                            rb_ary_push(aryClmsOu, build_one_beam_coords_array(p1, p2, clmRot, just0, vjust, rb_float_new(0.0), Qnil));
                        }

                        // With one inner row, the inner columns stand at r_clm1Pos when r_selrows
                        // is 1 and at r_clm2Pos when it is 2, the same rule the inner beams use.
                        if (barResult.r_selrows == 1 || barResult.r_selrows == 2)
                        {
                            for (int k = 0; k < barResult.r_nofClmSpc + 1; k++)                                       // Feld+1 Stiele!
                            {
                                SODModel.Point3D p1, p2;
                                p1.z = j * hs_topframe_steel - (hs_topframe_steel - dd_beam) * Convert.ToInt32(j > 0);
                                p2.z = p1.z + hs_topframe_steel;

                                double dx_clm = barResult.l / barResult.r_nofClmSpc;
                                double xpos = dx_clm * k;
                                p1.x = p2.x = xpos;

                                double ziely = barResult.r_selrows == 1 ? barResult.r_clm1Pos : barResult.r_clm2Pos;
                                p1.y = p2.y = ziely;

                                ulong vjust = vjust0;

                                if (k == 0) vjust = vjust0;
                                else if (barResult.r_nofClmSpc == k) vjust = vjust2;
                                else vjust = vjust1;

                                // All inner columns pass just1, the same code as the inner-row
                                // beams.
                                rb_ary_push(aryClmsIn, build_one_beam_coords_array(p1, p2, clmRot, just1, vjust, rb_float_new(0.0), Qnil));
                            }
                        }
                        else if (barResult.r_selrows == 3)
                        {
                            double[] zielxx = new double[2];
                            zielxx[0] = barResult.r_clm1Pos;
                            zielxx[1] = barResult.r_clm2Pos;

                            // With three rows, columns stand in both inner rows, giving 2 times
                            // (r_nofClmSpc + 1) inner columns per storey.
                            for (int s = 0; s < 2; s++)
                            {
                                for (int k = 0; k < barResult.r_nofClmSpc + 1; k++)                                       // Feld+1 Stiele!
                                {
                                    SODModel.Point3D p1, p2;
                                    p1.z = j * hs_topframe_steel - (hs_topframe_steel - dd_beam) * Convert.ToInt32(j > 0);
                                    p2.z = p1.z + hs_topframe_steel;

                                    double dx_clm = barResult.l / barResult.r_nofClmSpc;
                                    double xpos = dx_clm * k;
                                    p1.x = p2.x = xpos;

                                    double ziely = zielxx[s];
                                    p1.y = p2.y = ziely;

                                    ulong vjust = vjust0;

                                    if (k == 0) vjust = vjust0;
                                    else if (barResult.r_nofClmSpc == k) vjust = vjust2;
                                    else vjust = vjust1;

                                    rb_ary_push(aryClmsIn, build_one_beam_coords_array(p1, p2, clmRot, just1, vjust, rb_float_new(0.0), Qnil));
                                }
                            }
                        }
                    }
                    else
                    {
                        // The column layout and codes are the same as in the transverse branch;
                        // only the rotation handle differs, 0.0 here instead of 90.0.
                        ulong clmRot = rb_float_new(0.0);   //normalerweise Winkel

                        // 2 äußere Stiele dazu

                        double[] ziel = new double[2];
                        ziel[0] = 0.0;
                        ziel[1] = barResult.w;

                        // Adds two outer columns at each axis, at y = 0 with just2 and at y = w
                        // with just0.
                        for (int k = 0; k < barResult.r_nofClmSpc + 1; k++)                                       // Feld+1 Stiele!
                        {
                            SODModel.Point3D p1, p2;
                            p1.z = j * hs_topframe_steel - (hs_topframe_steel - dd_beam) * Convert.ToInt32(j > 0);
                            p2.z = p1.z + hs_topframe_steel;

                            double dx_clm = barResult.l / barResult.r_nofClmSpc;
                            double xppp = dx_clm * k;

                            p1.x = xppp;
                            p2.x = xppp;

                            ulong vjust;

                            if (k == 0) vjust = vjust0;
                            else if (barResult.r_nofClmSpc == k) vjust = vjust2;
                            else vjust = vjust1;

                            double ziely = ziel[0];

                            p1.y = p2.y = ziely;

                            rb_ary_push(aryClmsOu, build_one_beam_coords_array(p1, p2, clmRot, just2, vjust, rb_float_new(0.0), Qnil));

                            ziely = ziel[1];
                            p1.y = p2.y = ziely;

                            rb_ary_push(aryClmsOu, build_one_beam_coords_array(p1, p2, clmRot, just0, vjust, rb_float_new(0.0), Qnil));
                        }

                        // One inner row, placed at r_clm1Pos or r_clm2Pos depending on the row
                        // count, as in the transverse branch.
                        if (barResult.r_selrows == 1 || barResult.r_selrows == 2)
                        {
                            for (int k = 0; k < barResult.r_nofClmSpc + 1; k++)                                       // Feld+1 Stiele!
                            {
                                SODModel.Point3D p1, p2;
                                p1.z = j * hs_topframe_steel - (hs_topframe_steel - dd_beam) * Convert.ToInt32(j > 0);
                                p2.z = p1.z + hs_topframe_steel;

                                double dx_clm = barResult.l / barResult.r_nofClmSpc;
                                double xpos = dx_clm * k;
                                p1.x = xpos;
                                p2.x = xpos;

                                double ziely = barResult.r_selrows == 1 ? barResult.r_clm1Pos : barResult.r_clm2Pos;
                                p1.y = p2.y = ziely;

                                ulong vjust;

                                if (k == 0) vjust = vjust0;
                                else if (barResult.r_nofClmSpc == k) vjust = vjust2;
                                else vjust = vjust1;

                                rb_ary_push(aryClmsIn, build_one_beam_coords_array(p1, p2, clmRot, just1, vjust, rb_float_new(0.0), Qnil));
                            }
                        }
                        else if (barResult.r_selrows == 3)
                        {
                            double[] zielxx = new double[2];
                            zielxx[0] = barResult.r_clm1Pos;
                            zielxx[1] = barResult.r_clm2Pos;

                            // The three-row case covers both inner positions, one after the other.
                            for (int s = 0; s < 2; s++)
                            {
                                for (int k = 0; k < barResult.r_nofClmSpc + 1; k++)                                       // Feld+1 Stiele!
                                {
                                    SODModel.Point3D p1, p2;
                                    p1.z = j * hs_topframe_steel - (hs_topframe_steel - dd_beam) * Convert.ToInt32(j > 0);
                                    p2.z = p1.z + hs_topframe_steel;

                                    double dx_clm = barResult.l / barResult.r_nofClmSpc;
                                    double xpos = dx_clm * k;
                                    p1.x = xpos;
                                    p2.x = xpos;

                                    double ziely = zielxx[s];
                                    p1.y = p2.y = ziely;

                                    ulong vjust;

                                    if (k == 0) vjust = vjust0;
                                    else if (barResult.r_nofClmSpc == k) vjust = vjust2;
                                    else vjust = vjust1;

                                    rb_ary_push(aryClmsIn, build_one_beam_coords_array(p1, p2, clmRot, just1, vjust, rb_float_new(0.0), Qnil));
                                }
                            }
                        }
                    }


                    // Äußere Stiele
                    if (j == 0)
                    {
                        // Each storey pushes its own column groups, because its profiles can
                        // differ. Storey 0 passes dd_beam as length and higher storeys pass the
                        // full storey height.
                        rb_ary_push(aryElements, rb_ary_new3(2, build_H_prof_array(profOu, dd_beam, barResult.r_prfOuClmsName[storeys - j - 1]), aryClmsOu));

                        if (barResult.r_selrows > 0)
                        {
                            // The inner profile is looked up again by the same name before its
                            // group is pushed, and an empty group is skipped.
                            profIn = sgCalculator.ColumnProfGeomByName(barResult.r_prfInClmsName[storeys - j - 1]);
                            if (profIn.h < 0)
                                throw new Exception("ColumnProfGeomByName Error: " + barResult.r_prfInClmsName[storeys - j - 1]);

                            // Innenstiele
                            if (rb_ary_length(aryClmsIn) > 0)
                                rb_ary_push(aryElements, rb_ary_new3(2, build_H_prof_array(profIn, dd_beam, barResult.r_prfInClmsName[storeys - j - 1]), aryClmsIn));
                        }
                    }
                    else
                    {
                        // Above the ground storey, columns are grouped with the full storey height
                        // as length.
                        rb_ary_push(aryElements, rb_ary_new3(2, build_H_prof_array(profOu, hs_topframe_steel, barResult.r_prfOuClmsName[storeys - j - 1]), aryClmsOu));

                        if (barResult.r_selrows > 0)
                        {
                            profIn = sgCalculator.ColumnProfGeomByName(barResult.r_prfInClmsName[storeys - j - 1]);
                            if (profIn.h < 0)
                                throw new Exception("ColumnProfGeomByName Error: " + barResult.r_prfInClmsName[storeys - j - 1]);

                            // Innenstiele
                            if (rb_ary_length(aryClmsIn) > 0)
                                rb_ary_push(aryElements, rb_ary_new3(2, build_H_prof_array(profIn, hs_topframe_steel, barResult.r_prfInClmsName[storeys - j - 1]), aryClmsIn));
                        }
                    }

                    // Balken zeichnen in Ruby: aryBeamColumns holds every storey's primary beams, so
                    // it is pushed once.
                    if (j == 0 && rb_ary_length(aryBeamColumns) > 0)
                        rb_ary_push(aryElements, rb_ary_new3(2, build_H_prof_array(profPri, hp_pri_real, barResult.r_pri_beam_name), aryBeamColumns));

                }


                // End of Ruby call for individual Bar

                sod_draw_beams(SystemGuid2RString(guid),
                                aryElements);
                // Uses integer percent after each bar. With 4 bars the reports are 25, 50, 75 and
                // 100; with 3 bars they are 33, 66 and 100.
                progress.Report((i + 1) * 100 / buildingResult.barResults.Length);
            }

        } //end of void sod_draw_structure_model(){...}
        //////////////////////////////////////////////////////////////////////////////////////////////
        private void InitialStatikWindow()
        {
            // Passes this window to the statik window. When that window closes, its Dispatcher is
            // shut down, which stops message processing on the thread that owns it.
            _statikWindow = new StatikWindow(this);
            _statikWindow.Closed += new EventHandler((object sender2, EventArgs e2) =>
            {
                _statikWindow.Dispatcher.InvokeShutdown();
            });
        }

        private void ShowStatik_Executed(object sender, ExecutedRoutedEventArgs e)
        {
        }

        private void ShowStatik_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command can always execute.
            e.CanExecute = true;
        }

        private void ShowStatikCheck(Object sender, RoutedEventArgs e)
        {
            // Needs _statikWindow from the Loaded handler; the window is reused rather than
            // created again on each show.
            _statikWindow.Show();
            _statikWindow.Activate();
        }

        private void ShowStatikUnchecked(Object sender, RoutedEventArgs e)
        {
            // Hides the window, keeping the instance and its state for the next show.
            _statikWindow.Hide();
        }

        /// <summary>
        /// This method delivers an object "MultiSpanCompositeBeamWrapper" wrapping
        /// only the SodOptimization geometry ... no optimization result.
        /// </summary>
        /// <returns> The "MultiSpanCompositeBeamWrapper" wrapps only "MultiSpanCompositeBeam" </returns>
        public async Task<MultiSpanCompositeBeamWrapper> GetSelectedBeam()
        {
            // The wrapper is filled on this window's dispatcher thread, and the method returns
            // only after that work has finished. Callers on other threads can therefore await a
            // fully built beam.
            MultiSpanCompositeBeamWrapper beam = new SgEngine.MultiSpanCompositeBeamWrapper();
            await this.Dispatcher.InvokeAsync(new Action(() => sgCalculator.CreateAnMultiSpanCompositeBeam(beam)));

            return beam;
        }

        private void SODMainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Starts empty, so if the first block fails, the database path below is built from an
            // empty base.
            string appDataPath = "";

            try
            {
                // This runs in its own try block, so a failure here is shown in a message box
                // while the database load is still attempted.
                InitialStatikWindow();

                //create database-path
                appDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }

            try
            {
                // The data folder is a fixed relative path under the roaming application data
                // folder, and the database file is expected directly inside it.
                string dataFolder = System.IO.Path.Combine(appDataPath, @"SketchUp\SketchUp 2017\SketchUp\Plugins\sod_autostructure\data");
                string dataPath = System.IO.Path.Combine(dataFolder, @"Database.txt");
                string errorMessage = "Error loading database file \"Database.txt\". Please load it manually. \nThe dafault location should be: " +
                    appDataPath + @"\SketchUp\SketchUp 2017\SketchUp\Plugins\sod_autostructure\data\Database.txt.";
                // If the file exists, DatabaseAsync starts the load, and progress and completion
                // arrive through the events wired in the constructor. If it is missing, a message
                // box is shown with a timeout argument of 10000.
                if (File.Exists(dataPath))
                {
                    sgCalculator.DatabaseAsync(dataPath, dataFolder);
                }
                else
                {
                    AutoClosingMessageBox.Show(errorMessage, "Error loading database.", 10000);
                }
            }
            catch (Exception ex)
            {
                // Any exception from building the path or starting the load is shown with the
                // expected location and the exception message appended.
                string errorMessage = "Error loading database file \"Database.txt\". Please load it manually. \nThe dafault location should be: " +
                    appDataPath + "\\SketchUp\\SketchUp 2017\\SketchUp\\Plugins\\sod_autostructure\\data\\Database.txt.\n" + ex.Message;
                System.Windows.MessageBox.Show(errorMessage);
            }
        }

        /// <summary>
        /// Because every close request is cancelled, the window, its calculator and the loaded
        /// database stay in memory, and showing the window again reuses them.
        /// </summary>
        private void SODMainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //also cancel the window close event
            e.Cancel = true;
            //hide window we are running inside sketchup so we dont want to close it
            this.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Called from the constructor after sodModel exists. The bar grid is read-only and shows
        /// the model's bars directly.
        /// </summary>
        void InitialDatagrid()
        {
            DatagridSodBars.IsReadOnly = true;
            DatagridSodBars.ItemsSource = sodModel.SodBars();
        }
    }

    public partial class SODMainWindow : System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
    {
        // The layout is built in code by InitializeComponent, so there is nothing to connect.
        public void Connect(int connectionId, object target) { }
    }

}
