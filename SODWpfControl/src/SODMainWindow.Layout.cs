/*
 * Bridges the WPF window to an embedded Ruby runtime and builds the window's controls in code.
 * Static helpers turn C# strings into Ruby strings and back, and wrap fixed-arity Ruby method
 * calls. They also fetch handles such as Kernel, Object, Exception and the
 * SOD::AutoStructure::SODDllWrapper instance on first use, caching each in a static field that
 * starts at Qnil. Most sod_ helpers forward to a Ruby method on that wrapper instance, so those
 * Ruby constants must exist before the first such call. InitializeComponent builds a toolbar and
 * two tab controls and wires their handlers once, and a third part holds small data types for
 * lists, reports and Ruby's object header.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using SODModel;
using System.Windows.Ink;
using Xceed.Wpf.Toolkit;
using System.Windows.Threading;
using System.Windows.Shell;
using System.Windows.Media.Animation;
using System.Runtime.CompilerServices;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using System.Windows.Markup;
using SgEngine;

namespace SODWpfControl
{
    /// <summary>
    /// the main window that is wrapping ruby types and methods;
    /// </summary>
    public partial class SODMainWindow : Window
    {
        #region main panel heper functions and properties

        /// <summary>
        /// Shared by every caller of ToCBytes; it starts as UTF-8 from the backing field below, and
        /// a change affects all later conversions in the process.
        /// </summary>
        public static System.Text.Encoding Encoding {
            get { return encoding; }
            set { encoding = value; }
        }

        public static byte[] ToCBytes(string str) {
            // Appends a zero character before encoding so the array ends in a terminator byte:
            // under UTF-8, "ab" becomes 61 62 00, three bytes.
            return Encoding.GetBytes(str + "\0");
        }

        /// <summary>
        /// Hands the text to rb_str_new2, which builds a new Ruby String; the returned ulong is the
        /// Ruby VALUE handle that all other helpers here pass around.
        /// </summary>
        public static ulong rb_string(string str) {
            return rb_str_new2(str);
        }

        /// <summary>
        /// Overload that raises with the cached Exception class, so callers need not look it up.
        /// The message goes in as the argument of a "%s" format, so a '%' in it is kept as text.
        /// </summary>
        public static ulong rb_raise(string message) {
            return rb_raise(rb_eException, "%s", message);
        }

        /// <summary>
        /// Each overload passes its argument count ahead of the arguments to rb_funcall_, so the
        /// count and the number of trailing values always agree; a call with more than five
        /// arguments has no overload here.
        /// </summary>
        public static ulong rb_funcall(ulong recv, ulong mid) {
            return rb_funcall_(recv, mid, 0);
        }

        public static ulong rb_funcall(ulong recv, ulong mid, ulong a1) {
            return rb_funcall_(recv, mid, 1, a1);
        }

        public static ulong rb_funcall(ulong recv, ulong mid, ulong a1, ulong a2) {
            return rb_funcall_(recv, mid, 2, a1, a2);
        }

        public static ulong rb_funcall(ulong recv, ulong mid, ulong a1, ulong a2, ulong a3) {
            return rb_funcall_(recv, mid, 3, a1, a2, a3);
        }

        public static ulong rb_funcall(ulong recv, ulong mid, ulong a1, ulong a2, ulong a3, ulong a4) {
            return rb_funcall_(recv, mid, 4, a1, a2, a3, a4);
        }

        public static ulong rb_funcall(ulong recv, ulong mid, ulong a1, ulong a2, ulong a3, ulong a4, ulong a5) {
            return rb_funcall_(recv, mid, 5, a1, a2, a3, a4, a5);
        }

        public static int rb_ary_length(ulong ary) {
            // Asks Ruby for length and converts the result with rb_num2int, so any object
            // answering length works, not only arrays.
            return rb_num2int(rb_funcall(ary, rb_intern("length")));
        }

        /// <summary>
        /// Returns null for Qnil, which the code treats as "no object". Otherwise it
        /// measures the zero-terminated bytes and decodes them as UTF-8. For example, bytes 61 62
        /// 00 give len 2 and the string "ab".
        /// </summary>
        public static unsafe string StringValuePtr(ulong v) {
            if (v == Qnil) return null;
            int len = 0;
            // rb_string_value_cstr takes v by reference and returns a pointer into the Ruby
            // string's own buffer, so the bytes are copied out with Marshal.Copy before decoding.
            IntPtr ptr = rb_string_value_cstr(ref v);
            byte[] buffer;
            byte* buff = (byte*)ptr.ToPointer();

            // Counts bytes up to the terminating zero; an empty Ruby string gives len 0 and
            // returns an empty C# string, not null.
            while (*buff != 0) {
                len++;
                buff++;
            }

            buffer = new byte[len];
            Marshal.Copy(ptr, buffer, 0, len);
            // Encoding.UTF8 resolves to the static member of System.Text.Encoding, so this
            // decoding stays UTF-8 even when the Encoding property above is set to something else.
            return Encoding.UTF8.GetString(buffer);
        }

        #region helper global variables
        /// <summary>
        /// The cached Ruby handles below start at Qnil and are fetched once on first use. Each one is
        /// fetched again while the cache still holds Qnil.
        /// </summary>
        internal static ulong rb_mKernel {
            get {
                if (_rb_mKernel == Qnil) _rb_mKernel = wrapper_rb_mKernel();
                return _rb_mKernel;
            }
        }

        internal static ulong rb_cObject {
            get {
                if (_rb_cObject == Qnil) _rb_cObject = wrapper_rb_cObject();
                return _rb_cObject;
            }
        }

        internal static ulong rb_eException {
            get {
                if (_rb_eException == Qnil) _rb_eException = wrapper_rb_eException();
                return _rb_eException;
            }
        }

        private static ulong SODDllWrapper {
            get {
                // The cache is used only when it differs from Qnil, so a lookup that returns Qnil is
                // repeated on every access.
                if (_SODDllWrapper != Qnil) return _SODDllWrapper;
                // Resolves the nested constant path SOD::AutoStructure::SODDllWrapper one level at
                // a time starting from Object, then calls instance on that class and caches the
                // returned object.
                ulong sym_cSOD= rb_intern("SOD");
                ulong cSOD = rb_const_get(rb_cObject, sym_cSOD);
                ulong sym_cAS= rb_intern("AutoStructure");
                ulong cAS= rb_const_get(cSOD, sym_cAS);
                ulong sym_cSD= rb_intern("SODDllWrapper");
                ulong cSD = rb_const_get(cAS, sym_cSD);
                _SODDllWrapper = rb_funcall(cSD, rb_intern("instance"));
                return _SODDllWrapper;
            }
        }

        /// <summary>
        /// A value of Qnil raises inside Ruby. Any other text must be a format Guid.Parse accepts, or
        /// a FormatException follows.
        /// </summary>
        private Guid RString2SystemGuid(ulong rb_guid) {
            // Goes through StringValuePtr, so a Qnil argument yields null here.
            string guid_string = StringValuePtr(rb_guid);
            if (guid_string == null) {
                rb_raise("in RString2SystemGuid: guid_string is null");
                return Guid.Empty;
            }
            return Guid.Parse(guid_string);
        }
        private ulong SystemGuid2RString(Guid guid) {
            // Guid.ToString() with no format gives the hyphenated form of 32 hex digits and four
            // hyphens, 36 characters, which Guid.Parse in RString2SystemGuid reads back to the
            // same value.
            return rb_string(guid.ToString());
        }

        /// <summary>
        /// Parses text, not a Ruby integer, using the current culture. Convert.ToInt32 turns a null
        /// string (from Qnil) into 0.
        /// </summary>
        private int RStr2Int32(ulong rb_num_str) {
            return Convert.ToInt32(StringValuePtr(rb_num_str));
        }

        private double RStr2Dbl(ulong rb_num_str) {
            // Same rule as RStr2Int32: null text gives 0.0 and the separators follow the current
            // culture, so under a culture with a decimal comma the text "2.5" reads as 25.
            return Convert.ToDouble(StringValuePtr(rb_num_str));
        }

        public static ulong sod_update_dictionary(string key, ulong value, ulong prev_trans) {
            // The three overloads call the same Ruby method with three, four or five arguments;
            // the key is always sent as a new Ruby string, while the other values pass through as
            // handles unchanged.
            return rb_funcall(SODDllWrapper, rb_intern("update_dictionary"), rb_string(key), value, prev_trans);
        }

        public static ulong sod_update_dictionary(string key, ulong value, ulong prev_trans, ulong need_redraw) {
            return rb_funcall(SODDllWrapper, rb_intern("update_dictionary"), rb_string(key), value, prev_trans, need_redraw);
        }

        public static ulong sod_update_dictionary(string key, ulong value, ulong prev_trans, ulong need_redraw, ulong draw_facades) {
            return rb_funcall(SODDllWrapper, rb_intern("update_dictionary"), rb_string(key), value, prev_trans, need_redraw, draw_facades);
        }

        public static ulong sod_update_dictionary_values(ulong roomHeight, ulong otherHeight, ulong constHeight) {
            // This and the next helper take the same three height handles in the same order but
            // call different Ruby methods, update_dictionary_values and
            // update_building_dictionary_heights.
            return rb_funcall(SODDllWrapper, rb_intern("update_dictionary_values"), roomHeight, otherHeight, constHeight);
        }

        public static ulong sod_update_building_dictionary_heights(ulong roomHeight, ulong otherHeight, ulong constHeight) {
            return rb_funcall(SODDllWrapper, rb_intern("update_building_dictionary_heights"), roomHeight, otherHeight, constHeight);
        }

        public static ulong sod_call_method(string method) {
            // Interns the given name on every call, so any public method of the wrapper instance
            // can be reached by name; an unknown name makes Ruby raise NoMethodError.
            return rb_funcall(SODDllWrapper, rb_intern(method));
        }

        public static ulong sod_call_method(string method, ulong arg1) {
            return rb_funcall(SODDllWrapper, rb_intern(method), arg1);
        }

        public static ulong sod_call_method(string method, ulong arg1, ulong arg2) {
            return rb_funcall(SODDllWrapper, rb_intern(method), arg1, arg2);
        }

        public static ulong sod_get_footprint_by_guid(ulong guid) {
            // Forwards to the Ruby method get_footprint_with_guid; the guid argument is already a
            // Ruby value, for example one made by SystemGuid2RString.
            return rb_funcall(SODDllWrapper, rb_intern("get_footprint_with_guid"), guid);
        }

        public static ulong sod_rb_puts(object obj) {
            // Calls ToString on obj before building the Ruby string, so a null obj throws
            // NullReferenceException in C# and never reaches Ruby.
            return rb_funcall(rb_mKernel, rb_intern("puts"), rb_string(obj.ToString()));
        }

        public static ulong sod_rb_puts(ulong val) {
            // Passes the handle unchanged and lets Kernel#puts format it.
            return rb_funcall(rb_mKernel, rb_intern("puts"), val);
        }

        public static ulong sod_get_attribute(ulong entity, string key) {
            // The key travels as a new Ruby string and the entity as a handle; the result is
            // whatever the Ruby method sod_get_attribute returns.
            return rb_funcall(SODDllWrapper, rb_intern("sod_get_attribute"), entity, rb_string(key));
        }

        public static ulong sod_get_footprint_face(ulong fp_group) {
            return rb_funcall(SODDllWrapper, rb_intern("get_footprint_face_from_group"), fp_group);
        }

        /// <summary>
        /// The untransformed variant adds a fourth argument, Qfalse, to the same Ruby method. The Ruby
        /// side tells the two cases apart only by whether that argument is present.
        /// </summary>
        public static ulong get_footprint_face_vertex_pos(ulong fp, ulong fp_group, int index,bool transformed = true) {
            // In both branches the index is turned into a Ruby Integer with rb_int2inum before the
            // call.
            if(transformed) return rb_funcall(SODDllWrapper, rb_intern("get_footprint_face_vertex_pos"), fp, fp_group, rb_int2inum(index));
            else
            return rb_funcall(SODDllWrapper, rb_intern("get_footprint_face_vertex_pos"), fp, fp_group, rb_int2inum(index), Qfalse);
        }

        public static ulong su_length_to_m(ulong length) {
            // Calls to_m on the value, so the argument must be a Ruby object that answers to_m.
            return rb_funcall(length, rb_intern("to_m"));
        }

        public static double get_point_x(ulong point) {
            // Reads x, converts it to meters with to_m and then to a C# double with rb_num2dbl;
            // get_point_y does the same with y.
            return rb_num2dbl(su_length_to_m(rb_funcall(point, rb_intern("x"))));
        }

        public static double get_point_y(ulong point) {
            return rb_num2dbl(su_length_to_m(rb_funcall(point, rb_intern("y"))));
        }

        private static string _cStr_SOD_Footprint= null;
        private static string _cStr_SOD_QuadLayout = null;

        /// <summary>
        /// Backing field for the Encoding property; it starts as UTF-8.
        /// </summary>
        private static System.Text.Encoding encoding = System.Text.Encoding.UTF8;
        /// <summary>
        /// Qnil marks "not yet fetched" for the cached handles; see the getters above.
        /// </summary>
        private static ulong _rb_mKernel = Qnil;
        private static ulong _rb_cObject = Qnil;
        private static ulong _rb_eException = Qnil;
        private static ulong _SODDllWrapper = Qnil;

        #endregion
        #endregion

        #region property windows names and refs
        /// <summary>
        /// Each command is a plain RoutedCommand with no name or input gestures, so it is known
        /// only by its static instance; a binding or command source must refer to the same field.
        /// Being static, these objects are shared by every window.
        /// </summary>
        public static RoutedCommand ShowStatik = new RoutedCommand();   
        
        public static RoutedCommand DrawRectangle = new RoutedCommand();
        
        public static RoutedCommand EditRectangle = new RoutedCommand();
        
        public static RoutedCommand UniteRectangle = new RoutedCommand();

        public static RoutedCommand ViewFootprint = new RoutedCommand();

        public static RoutedCommand MakeCore = new RoutedCommand();
        
        public static RoutedCommand MakeAddon = new RoutedCommand();
        
        public static RoutedCommand ViewAddon = new RoutedCommand();

        public static RoutedCommand MakeLayout = new RoutedCommand();
        
        public static RoutedCommand QuadAxisRealign = new RoutedCommand();

        public static RoutedCommand DrawFloors = new RoutedCommand();

        public static RoutedCommand ViewFloors = new RoutedCommand();

        public static RoutedCommand View2D3D = new RoutedCommand();

        public static RoutedCommand StructurePick = new RoutedCommand();

        public static RoutedCommand ColumnZoneAdd = new RoutedCommand();

        public static RoutedCommand ColumnZoneEdit = new RoutedCommand();

        public static RoutedCommand ColumnZoneView = new RoutedCommand();

        public static RoutedCommand SgRunOne = new RoutedCommand();

        public static RoutedCommand SgRunOneBenchMark = new RoutedCommand();

        public static RoutedCommand SgRunContinuously = new RoutedCommand();

        public static RoutedCommand SgRunQuick = new RoutedCommand();

        public static RoutedCommand SgRunCoffee = new RoutedCommand();

        public static RoutedCommand SgRunLunch = new RoutedCommand();

        public static RoutedCommand SgRunHours = new RoutedCommand();

        public static RoutedCommand SgRunLong = new RoutedCommand();

        public static RoutedCommand SgRubNext = new RoutedCommand();

        public static RoutedCommand SgStop = new RoutedCommand();

        public static RoutedCommand ExportResult = new RoutedCommand();

        public static RoutedCommand LoadDatabase = new RoutedCommand();

        public static RoutedCommand DrawStructureOnSketchUp = new RoutedCommand();

        public static RoutedCommand ViewStructureOnSketchUp = new RoutedCommand();

        #endregion
    }

    /// <summary>
    /// layout of the main window
    /// </summary>
    public partial class SODMainWindow : Window {

        #region layout controls
        /// <summary>
        /// These fields stay null until InitializeComponent runs, which creates and assigns every
        /// one of them.
        /// </summary>
        internal Button ButtonawRectangle;
        internal Button ButtonViewFootprint;
        internal Button ButtonEditRectangle;
        internal Button ButtonCombineRectangle;
        internal Button ButtonStructurePick;
        internal Button ButtonAddLayout;
        internal Button ButtonQuadAxis;
        internal Button Button_MakeCore;
        internal Button Button_MakeAddon;
        internal Button Button_ViewAddon;
        internal Button ButtonColumnEdit;
        internal Button ButtonColumnView;
        internal Button ButtonArchi2;
        internal Button ButtonViewBounday;
        internal Button ButtonViewFacadeWidth;
        internal Button ButtonRedraw;
        internal Button ButtonStruct2;
        internal Button ButtonStruct3;
        internal Button ButtonLoadDatabase;
        internal ProgressBar ProgressBarDrawStructure;
        internal TextBlock ProgressBarDrawStructureText;
        internal TabControl DesignInforTabControl;
        internal Grid GridPickedBuildingData;
        internal ComboBox ComboBoxMaxRoomSize;
        internal ComboBox ComboBoxFlexibility;
        internal Label LabelMaxConstructionHeight;
        internal TextBlock TextBlockLabelMaxConstructionHeight;
        internal Slider SliderMaxConstructionHeight;
        internal Button ButtonBuildingUpdateApply;
        internal StackPanel StackPanelPickedAddonStorey;
        internal ComboBox ComboBoxStoreys;
        internal Grid GridPickedFootprintData;
        internal Label LabelBarLength;
        internal TextBlock TextBlockLabelBarLength;
        internal Label LabelBarWidth;
        internal TextBlock TextBlockLabelBarWidth;
        internal Label LabelColumnSpacing;
        internal TextBlock TextBlockLabelColumnSpacing;
        internal RangeSlider SliderColumnSpacing;
        internal Label Label_FacadeWidthPre;
        internal TextBlock TextBlock_Label_FacadeWidthPre;
        internal Slider SliderFacadeWidth;
        internal Button ButtonUpdateFacadeWidth;
        internal CheckListBox CheckListBoxColumnSpacing;
        internal ComboBox ComboBoxNumberOfColumnRows;
        internal TextBlock TextBlock_Label_SelectedSpans;
        internal Button ButtonFootprintUpdateApply;
        internal Slider SliderPopulationSize;
        internal Slider SliderNofGeneration;
        internal Slider SliderMutationProbability;
        internal Slider SliderCrossoverProbability;
        internal Label LabelPopulationSize;
        internal Label LabelNofGeneration;
        internal Label LabelMutationProbability;
        internal Label LabelCrossoverProbability;
        internal Button ButtonStructureGeneratorRunNext;
        internal Slider SliderRunNextSteps;
        internal CheckListBox CheckListBoxFloorType;
        internal CheckBox checkBox_Propped;
        internal CheckBox checkBox_Precambered;
        internal CheckBox CheckBoxColumnUsingIPE;
        internal CheckBox CheckBoxColumnUsingHEM;
        internal CheckBox CheckBoxPrimaryDirectionTransverse;
        internal CheckBox CheckBoxPrimaryDirectionLongitudinal;
        internal CheckBox CheckBoxSteelGradeS235;
        internal CheckBox CheckBoxSteelGradeS355;
        internal CheckBox CheckBoxSteelGradeS460;
        internal System.Windows.Controls.Primitives.ToggleButton ToggleButtonShowStatik;
        internal RadioButton RadioObjectiveDefault;
        internal TextBlock EcologicalMeasurement;
        internal RadioButton RadioObjectiveEcology;
        internal DoubleUpDown EpdFactorGwp;
        internal DoubleUpDown EpdFactorOdp;
        internal DoubleUpDown EpdFactorPocp;
        internal DoubleUpDown EpdFactorAp;
        internal DoubleUpDown EpdFactorEp;
        internal DoubleUpDown EpdFactorPene;
        internal DoubleUpDown EpdFactorPee;
        internal RadioButton RadioObjectiveUserDefined;
        internal DoubleUpDown UserDefFactor1;
        internal DoubleUpDown UserDefFactor2;
        internal DoubleUpDown UserDefFactor3;
        internal DoubleUpDown UserDefFactor4;
        internal DoubleUpDown UserDefFactor5;
        internal System.Windows.Controls.RichTextBox RichTextBoxAboutObjective;
        internal Xceed.Wpf.Toolkit.RichTextBox RichTextBoxAboutSod;
        internal TabControl GeneratorTabControl;
        internal Button ButtonStructureGeneratorRunOne;
        internal Button ButtonStructureGeneratorRunQuick;
        internal Button ButtonStructureGeneratorRunCoffee;
        internal Button ButtonStructureGeneratorRunLunch;
        internal Button ButtonStructureGeneratorStop;
        internal Button ButtonStructureViewDetail;
        internal ProgressBar ProgressBarOpt;
        internal TextBlock SolutionTextBlock;
        internal DataGrid RecordedsolutionsDatagrid;
        internal Button ButtonStructureGeneratorRunOneBenchMark;
        internal ProgressBar ProgressBarOptBenchMark;
        internal DataGrid DatagridSodBars;

        /// <summary>
        /// Set on the first InitializeComponent call so a second call returns at once instead of
        /// building a second set of controls and subscribing every handler twice.
        /// </summary>
        private bool _contentLoaded;
        #endregion

        /// <summary>
        /// Builds the whole visual tree in code and assigns it to Content. The root DockPanel docks
        /// the toolbar at the top and, since its last child fills by default, gives the rest to a
        /// grid of two equal star columns: design tabs (Building, Footprint, Generator, Objective,
        /// About) on the left and generator run tabs on the right. The Generator and Objective
        /// panels sit in ScrollViewers, and the three objective radio buttons share the group name
        /// Objective, so checking one clears the others. A typed Hyperlink style in the About box's
        /// resources routes mouse presses on its hyperlinks to
        /// Hyperlink_PreviewMouseLeftButtonDown.
        /// </summary>
        public void InitializeComponent() {
            if (_contentLoaded) return;
            _contentLoaded = true;

            #region tool bar
            var toolBar = new WrapPanel { Orientation = Orientation.Horizontal };
            ButtonawRectangle = new Button { Content = "Draw Rectangle" };
            ButtonViewFootprint = new Button { Content = "View Footprint" };
            ButtonEditRectangle = new Button { Content = "Edit Rectangle" };
            ButtonCombineRectangle = new Button { Content = "Combine Rectangles" };
            ButtonStructurePick = new Button { Content = "Pick Structure" };
            ButtonAddLayout = new Button { Content = "Add Layout" };
            ButtonQuadAxis = new Button { Content = "Quad Axis" };
            Button_MakeCore = new Button { Content = "Make Core" };
            Button_MakeAddon = new Button { Content = "Make Addon" };
            Button_ViewAddon = new Button { Content = "View Addon" };
            ButtonColumnEdit = new Button { Content = "Edit Columns" };
            ButtonColumnView = new Button { Content = "View Columns" };
            ButtonArchi2 = new Button { Content = "Architecture" };
            ButtonViewBounday = new Button { Content = "View Boundary" };
            ButtonViewBounday.Click += ButtonViewBounday_Click;
            ButtonViewFacadeWidth = new Button { Content = "View Facade Width" };
            ButtonViewFacadeWidth.Click += ButtonViewFacadeWidth_Click;
            ButtonRedraw = new Button { Content = "Redraw" };
            ButtonRedraw.Click += ButtonRedraw_Click;
            ButtonStruct2 = new Button { Content = "Draw Structure" };
            ButtonStruct3 = new Button { Content = "View Structure" };
            ButtonLoadDatabase = new Button { Content = "Load Database" };
            ProgressBarDrawStructure = new ProgressBar { Width = 120, Height = 16 };
            ProgressBarDrawStructureText = new TextBlock();

            foreach (var button in new[] {
                ButtonawRectangle, ButtonViewFootprint, ButtonEditRectangle, ButtonCombineRectangle,
                ButtonStructurePick, ButtonAddLayout, ButtonQuadAxis, Button_MakeCore, Button_MakeAddon,
                Button_ViewAddon, ButtonColumnEdit, ButtonColumnView, ButtonArchi2, ButtonViewBounday,
                ButtonViewFacadeWidth, ButtonRedraw, ButtonStruct2, ButtonStruct3, ButtonLoadDatabase }) {
                toolBar.Children.Add(button);
            }
            toolBar.Children.Add(ProgressBarDrawStructure);
            toolBar.Children.Add(ProgressBarDrawStructureText);
            #endregion

            #region building tab
            GridPickedBuildingData = new Grid();
            var buildingPanel = new StackPanel();
            ComboBoxMaxRoomSize = new ComboBox();
            ComboBoxMaxRoomSize.SelectionChanged += ComboBoxMaxRoomSize_SelectionChanged;
            ComboBoxFlexibility = new ComboBox();
            ComboBoxFlexibility.SelectionChanged += ComboBoxFlexibility_SelectionChanged;
            TextBlockLabelMaxConstructionHeight = new TextBlock();
            LabelMaxConstructionHeight = new Label { Content = TextBlockLabelMaxConstructionHeight };
            SliderMaxConstructionHeight = new Slider();
            SliderMaxConstructionHeight.ValueChanged += SliderMaxConstructionHeight_ValueChanged;
            ButtonBuildingUpdateApply = new Button { Content = "Apply" };
            ButtonBuildingUpdateApply.Click += ButtonBuildingUpdateApply_Click;
            buildingPanel.Children.Add(ComboBoxMaxRoomSize);
            buildingPanel.Children.Add(ComboBoxFlexibility);
            buildingPanel.Children.Add(LabelMaxConstructionHeight);
            buildingPanel.Children.Add(SliderMaxConstructionHeight);
            buildingPanel.Children.Add(ButtonBuildingUpdateApply);
            GridPickedBuildingData.Children.Add(buildingPanel);

            StackPanelPickedAddonStorey = new StackPanel();
            ComboBoxStoreys = new ComboBox();
            ComboBoxStoreys.SelectionChanged += ComboBoxStoreys_SelectionChanged;
            StackPanelPickedAddonStorey.Children.Add(ComboBoxStoreys);

            var buildingTabPanel = new StackPanel();
            buildingTabPanel.Children.Add(GridPickedBuildingData);
            buildingTabPanel.Children.Add(StackPanelPickedAddonStorey);
            #endregion

            #region footprint tab
            GridPickedFootprintData = new Grid();
            var footprintPanel = new StackPanel();
            TextBlockLabelBarLength = new TextBlock();
            LabelBarLength = new Label { Content = TextBlockLabelBarLength };
            TextBlockLabelBarWidth = new TextBlock();
            LabelBarWidth = new Label { Content = TextBlockLabelBarWidth };
            TextBlockLabelColumnSpacing = new TextBlock();
            LabelColumnSpacing = new Label { Content = TextBlockLabelColumnSpacing };
            SliderColumnSpacing = new RangeSlider();
            TextBlock_Label_FacadeWidthPre = new TextBlock();
            Label_FacadeWidthPre = new Label { Content = TextBlock_Label_FacadeWidthPre };
            SliderFacadeWidth = new Slider();
            SliderFacadeWidth.ValueChanged += SliderFacadeWidth_ValueChanged;
            ButtonUpdateFacadeWidth = new Button { Content = "Update Facade Width" };
            ButtonUpdateFacadeWidth.Click += Button_UpdateFacadeWidth_Click;
            CheckListBoxColumnSpacing = new CheckListBox();
            ComboBoxNumberOfColumnRows = new ComboBox();
            ComboBoxNumberOfColumnRows.SelectionChanged += ComboBoxNumberOfColumnRows_SelectionChanged;
            TextBlock_Label_SelectedSpans = new TextBlock();
            ButtonFootprintUpdateApply = new Button { Content = "Apply" };
            ButtonFootprintUpdateApply.Click += ButtonFootprintUpdateApply_Click;
            footprintPanel.Children.Add(LabelBarLength);
            footprintPanel.Children.Add(LabelBarWidth);
            footprintPanel.Children.Add(LabelColumnSpacing);
            footprintPanel.Children.Add(SliderColumnSpacing);
            footprintPanel.Children.Add(Label_FacadeWidthPre);
            footprintPanel.Children.Add(SliderFacadeWidth);
            footprintPanel.Children.Add(ButtonUpdateFacadeWidth);
            footprintPanel.Children.Add(CheckListBoxColumnSpacing);
            footprintPanel.Children.Add(ComboBoxNumberOfColumnRows);
            footprintPanel.Children.Add(TextBlock_Label_SelectedSpans);
            footprintPanel.Children.Add(ButtonFootprintUpdateApply);
            GridPickedFootprintData.Children.Add(footprintPanel);
            #endregion

            #region generator settings tab
            var generatorPanel = new StackPanel();
            SliderPopulationSize = new Slider();
            SliderNofGeneration = new Slider();
            SliderMutationProbability = new Slider();
            SliderCrossoverProbability = new Slider();
            LabelPopulationSize = new Label();
            LabelNofGeneration = new Label();
            LabelMutationProbability = new Label();
            LabelCrossoverProbability = new Label();
            ButtonStructureGeneratorRunNext = new Button { Content = "Run Next" };
            SliderRunNextSteps = new Slider();
            CheckListBoxFloorType = new CheckListBox();
            checkBox_Propped = new CheckBox { Content = "Propped" };
            checkBox_Precambered = new CheckBox { Content = "Precambered" };
            CheckBoxColumnUsingIPE = new CheckBox { Content = "IPE" };
            CheckBoxColumnUsingHEM = new CheckBox { Content = "HEM" };
            CheckBoxPrimaryDirectionTransverse = new CheckBox { Content = "Transverse" };
            CheckBoxPrimaryDirectionLongitudinal = new CheckBox { Content = "Longitudinal" };
            CheckBoxSteelGradeS235 = new CheckBox { Content = "S235" };
            CheckBoxSteelGradeS355 = new CheckBox { Content = "S355" };
            CheckBoxSteelGradeS460 = new CheckBox { Content = "S460" };
            ToggleButtonShowStatik = new System.Windows.Controls.Primitives.ToggleButton { Content = "Statik" };
            ToggleButtonShowStatik.Checked += ShowStatikCheck;
            ToggleButtonShowStatik.Unchecked += ShowStatikUnchecked;
            generatorPanel.Children.Add(LabelPopulationSize);
            generatorPanel.Children.Add(SliderPopulationSize);
            generatorPanel.Children.Add(LabelNofGeneration);
            generatorPanel.Children.Add(SliderNofGeneration);
            generatorPanel.Children.Add(LabelMutationProbability);
            generatorPanel.Children.Add(SliderMutationProbability);
            generatorPanel.Children.Add(LabelCrossoverProbability);
            generatorPanel.Children.Add(SliderCrossoverProbability);
            generatorPanel.Children.Add(ButtonStructureGeneratorRunNext);
            generatorPanel.Children.Add(SliderRunNextSteps);
            generatorPanel.Children.Add(CheckListBoxFloorType);
            generatorPanel.Children.Add(checkBox_Propped);
            generatorPanel.Children.Add(checkBox_Precambered);
            generatorPanel.Children.Add(CheckBoxColumnUsingIPE);
            generatorPanel.Children.Add(CheckBoxColumnUsingHEM);
            generatorPanel.Children.Add(CheckBoxPrimaryDirectionTransverse);
            generatorPanel.Children.Add(CheckBoxPrimaryDirectionLongitudinal);
            generatorPanel.Children.Add(CheckBoxSteelGradeS235);
            generatorPanel.Children.Add(CheckBoxSteelGradeS355);
            generatorPanel.Children.Add(CheckBoxSteelGradeS460);
            generatorPanel.Children.Add(ToggleButtonShowStatik);
            #endregion

            #region objective tab
            var objectivePanel = new StackPanel();
            RadioObjectiveDefault = new RadioButton { Content = "Default", GroupName = "Objective" };
            EcologicalMeasurement = new TextBlock();
            RadioObjectiveEcology = new RadioButton { Content = "Ecology", GroupName = "Objective" };
            EpdFactorGwp = new DoubleUpDown();
            EpdFactorOdp = new DoubleUpDown();
            EpdFactorPocp = new DoubleUpDown();
            EpdFactorAp = new DoubleUpDown();
            EpdFactorEp = new DoubleUpDown();
            EpdFactorPene = new DoubleUpDown();
            EpdFactorPee = new DoubleUpDown();
            RadioObjectiveUserDefined = new RadioButton { Content = "User defined", GroupName = "Objective" };
            UserDefFactor1 = new DoubleUpDown();
            UserDefFactor2 = new DoubleUpDown();
            UserDefFactor3 = new DoubleUpDown();
            UserDefFactor4 = new DoubleUpDown();
            UserDefFactor5 = new DoubleUpDown();
            var buttonObjectiveInfo = new Button { Content = "Info" };
            buttonObjectiveInfo.Click += ButtonObjectiveInfo_Click;
            var buttonSave = new Button { Content = "Save" };
            buttonSave.Click += ButtonSave_Click;
            RichTextBoxAboutObjective = new System.Windows.Controls.RichTextBox { IsReadOnly = true };
            objectivePanel.Children.Add(RadioObjectiveDefault);
            objectivePanel.Children.Add(EcologicalMeasurement);
            objectivePanel.Children.Add(RadioObjectiveEcology);
            objectivePanel.Children.Add(EpdFactorGwp);
            objectivePanel.Children.Add(EpdFactorOdp);
            objectivePanel.Children.Add(EpdFactorPocp);
            objectivePanel.Children.Add(EpdFactorAp);
            objectivePanel.Children.Add(EpdFactorEp);
            objectivePanel.Children.Add(EpdFactorPene);
            objectivePanel.Children.Add(EpdFactorPee);
            objectivePanel.Children.Add(RadioObjectiveUserDefined);
            objectivePanel.Children.Add(UserDefFactor1);
            objectivePanel.Children.Add(UserDefFactor2);
            objectivePanel.Children.Add(UserDefFactor3);
            objectivePanel.Children.Add(UserDefFactor4);
            objectivePanel.Children.Add(UserDefFactor5);
            objectivePanel.Children.Add(buttonObjectiveInfo);
            objectivePanel.Children.Add(buttonSave);
            objectivePanel.Children.Add(RichTextBoxAboutObjective);
            #endregion

            #region about tab
            RichTextBoxAboutSod = new Xceed.Wpf.Toolkit.RichTextBox { IsReadOnly = true };
            var hyperlinkStyle = new Style(typeof(Hyperlink));
            hyperlinkStyle.Setters.Add(new EventSetter(ContentElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(Hyperlink_PreviewMouseLeftButtonDown)));
            RichTextBoxAboutSod.Resources.Add(typeof(Hyperlink), hyperlinkStyle);
            #endregion

            DesignInforTabControl = new TabControl();
            DesignInforTabControl.Items.Add(new TabItem { Header = "Building", Content = buildingTabPanel });
            DesignInforTabControl.Items.Add(new TabItem { Header = "Footprint", Content = GridPickedFootprintData });
            DesignInforTabControl.Items.Add(new TabItem { Header = "Generator", Content = new ScrollViewer { Content = generatorPanel } });
            DesignInforTabControl.Items.Add(new TabItem { Header = "Objective", Content = new ScrollViewer { Content = objectivePanel } });
            DesignInforTabControl.Items.Add(new TabItem { Header = "About", Content = RichTextBoxAboutSod });

            #region generator run tabs
            var runPanel = new StackPanel();
            ButtonStructureGeneratorRunOne = new Button { Content = "Run One" };
            ButtonStructureGeneratorRunQuick = new Button { Content = "Run Quick" };
            ButtonStructureGeneratorRunCoffee = new Button { Content = "Run Coffee" };
            ButtonStructureGeneratorRunLunch = new Button { Content = "Run Lunch" };
            ButtonStructureGeneratorStop = new Button { Content = "Stop" };
            ButtonStructureViewDetail = new Button { Content = "View Detail" };
            ProgressBarOpt = new ProgressBar { Height = 16 };
            SolutionTextBlock = new TextBlock();
            RecordedsolutionsDatagrid = new DataGrid { IsReadOnly = true };
            runPanel.Children.Add(ButtonStructureGeneratorRunOne);
            runPanel.Children.Add(ButtonStructureGeneratorRunQuick);
            runPanel.Children.Add(ButtonStructureGeneratorRunCoffee);
            runPanel.Children.Add(ButtonStructureGeneratorRunLunch);
            runPanel.Children.Add(ButtonStructureGeneratorStop);
            runPanel.Children.Add(ButtonStructureViewDetail);
            runPanel.Children.Add(ProgressBarOpt);
            runPanel.Children.Add(SolutionTextBlock);
            runPanel.Children.Add(RecordedsolutionsDatagrid);

            var benchMarkPanel = new StackPanel();
            ButtonStructureGeneratorRunOneBenchMark = new Button { Content = "Run One Bench Mark" };
            ProgressBarOptBenchMark = new ProgressBar { Height = 16 };
            DatagridSodBars = new DataGrid { IsReadOnly = true };
            benchMarkPanel.Children.Add(ButtonStructureGeneratorRunOneBenchMark);
            benchMarkPanel.Children.Add(ProgressBarOptBenchMark);
            benchMarkPanel.Children.Add(DatagridSodBars);

            GeneratorTabControl = new TabControl();
            GeneratorTabControl.Items.Add(new TabItem { Header = "Solutions", Content = runPanel });
            GeneratorTabControl.Items.Add(new TabItem { Header = "Bench Mark", Content = benchMarkPanel });
            #endregion

            var body = new Grid();
            body.ColumnDefinitions.Add(new ColumnDefinition());
            body.ColumnDefinitions.Add(new ColumnDefinition());
            Grid.SetColumn(DesignInforTabControl, 0);
            Grid.SetColumn(GeneratorTabControl, 1);
            body.Children.Add(DesignInforTabControl);
            body.Children.Add(GeneratorTabControl);

            var root = new DockPanel();
            DockPanel.SetDock(toolBar, Dock.Top);
            root.Children.Add(toolBar);
            root.Children.Add(body);
            Content = root;
        }
    }

    /// <summary>
    /// structure generator helper functions
    /// </summary>
    public partial class SODMainWindow : Window {

        /// <summary>
        /// ToString returns Name, so a list that shows the item without a template displays its
        /// name; ID and IsChecked are plain properties with no change notification, so a bound
        /// control does not see later changes to them.
        /// </summary>
        public class CheckBoxItem {
            #region Public Properties
            public int ID { get; set; }
            public string Name { get; set; }
            public bool IsChecked { get; set; }
            #endregion Public Properties

            #region Constructor
            public CheckBoxItem(int id, string name, bool isChecked) {
                ID = id;
                Name = name;
                IsChecked = isChecked;
            }
            #endregion Constructor
            public override string ToString() {
                return Name;
            }
        }

        #region local helper classes
        /// <summary>
        /// Holds one row of key and value texts with a font size, a weight and two span counts; no
        /// constructor sets k3 or v3, so they stay empty unless assigned directly.
        /// </summary>
        private class ReportField
        {
            public string k1 = "";
            public string v1 = "";
            public string k2 = "";
            public string v2 = "";
            public string k3 = "";
            public string v3 = "";
            public int fz = 12;
            public int span1 = 1;
            public int span2 = 1;
            public FontWeight fw = System.Windows.FontWeights.Normal;
            /// <summary>
            /// Single-key form: only k1 is set, span1 becomes 4 and the given weight is used, while
            /// every value stays empty.
            /// </summary>
            public ReportField(string key1, int fontSize, FontWeight fontweight)
            {
                k1 = key1;
                fz = fontSize;
                span1 = 4;
                fw = fontweight;
            }
            /// <summary>
            /// One key and value pair with the weight left Normal; both spans default to 1.
            /// </summary>
            public ReportField(string key1, string val1, int fontSize, int s1 = 1, int s2 = 1)
            {
                k1 = key1;
                v1 = val1;
                fz = fontSize;
                span1 = s1;
                span2 = s2;
            }
            /// <summary>
            /// Two pairs on one row; as in the single-pair form, the weight stays Normal.
            /// </summary>
            public ReportField(string key1, string val1, string key2, string val2, int fontSize, int s1=1, int s2=1) {
                k1 = key1;
                v1 = val1;
                k2 = key2;
                v2 = val2;
                fz = fontSize;
                span1 = s1;
                span2 = s2;
            }

        }

        /// <summary>
        /// A value type, so copies are independent; a default instance has null strings and zero
        /// numbers.
        /// </summary>
        private struct SectionField {
            public string Name { get; set; }
            public double Count { get; set; }
            public string Profile { get; set; }
            public string Steel { get; set; }
            public double Length { get; set; }
            public double Tweight { get; set; }
            public double Tarea { get; set; }
        }

        /// <summary>
        /// Mirrors Ruby's object header of two machine words, flags first and klass second; a
        /// struct uses sequential layout by default, so the field order matters whenever an
        /// instance is marshalled.
        /// </summary>
        internal struct RBasic {
            public ulong flags;
            public ulong klass;
            internal RBasic(ulong flags, ulong klass) {
                this.flags = flags;
                this.klass = klass;// the klass of this object;
            }
        };

        /// <summary>
        /// The first argument is passed by ref, so the target can replace the caller's variable,
        /// which the Action delegates cannot express.
        /// </summary>
        private delegate void ActionRef1<TR1, T1, T2>(ref TR1 arg1, T1 arg2, T2 arg3);
        #endregion
    }
}
