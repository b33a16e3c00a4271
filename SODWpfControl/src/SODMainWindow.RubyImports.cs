/*
 * Binds the Ruby runtime's C API and two Win32 window-style calls through P/Invoke, and holds the
 * window commands that start an optimization run. Each run handler reads a population size and
 * generation count, from sliders or a fixed preset, and passes it to
 * SgRun_Execution_With_PSize_NGeneration. That method copies the floor, girder, column and
 * steel-grade choices into sodModel. It then rebuilds sgCalculator's active lists on
 * sodAccessDispatcher and queues PrepareMarkedSODBuildingForOptimization, whose completion calls
 * GetMarkedBarsCompleted_SearchForOptimizedStructure. Calls into Ruby are marshalled onto
 * sodAccessDispatcher, and IsOptimizationRunning gates the run commands while a run is in
 * progress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;

using SODModel;
using SgEngine;

namespace SODWpfControl
{
    public partial class SODMainWindow : Window
    {
        /// <summary>
        /// Index passed to GetWindowLong and SetWindowLong to select the window style word, the
        /// standard Win32 GWL_STYLE value.
        /// </summary>
        private const int GWL_STYLE = -16;

        /// <summary>
        /// Win32 style bit for the title-bar system menu; clearing it in the style word removes
        /// that menu and its close button.
        /// </summary>
        private const int WS_SYSMENU = 0x80000;

        private ulong sodBeamsArrayWait4Draw;

        List<object> recordSolutionsForView;
        List<SODModel.SgBuildingResult> recordSolutions;
        /// <summary>
        /// Its active primary, secondary, column and steel-grade lists are rebuilt on
        /// sodAccessDispatcher at the start of each run.
        /// </summary>
        SgEngine.SgCalculator sgCalculator;

        DispatcherTimer timer;

        private IContainer components;

        /// <summary>
        /// Fills the static backing field with the fixed name on first read; every later read
        /// returns the same cached string.
        /// </summary>
        private static string cStr_SOD_Footprint
        {
            get
            {
                if (_cStr_SOD_Footprint == null) _cStr_SOD_Footprint = "SOD_Footprint";
                return _cStr_SOD_Footprint;
            }
        }

        /// <summary>
        /// Same lazy pattern as cStr_SOD_Footprint, for the quad layout name.
        /// </summary>
        private static string cStr_SOD_QuadLayout
        {
            get
            {
                if (_cStr_SOD_QuadLayout == null) _cStr_SOD_QuadLayout = "SOD_QuadLayout";
                return _cStr_SOD_QuadLayout;
            }
        }


        /// <summary>
        /// SetLastError lets a caller read a failure code with Marshal.GetLastWin32Error after a
        /// zero return.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// DllImport binds only functions, and the Ruby Object class, Kernel module and Exception
        /// class are global variables, so their VALUEs come from RbManagedHelper.
        /// </summary>
        public static ulong wrapper_rb_cObject() { return RbManagedHelper.wrapper_rb_cObject(); }
        public static ulong wrapper_rb_mKernel() { return RbManagedHelper.wrapper_rb_mKernel(); }
        public static ulong wrapper_rb_eException() { return RbManagedHelper.wrapper_rb_eException(); }

        /// <summary>
        /// The DllImport attributes below repeat this library name as a literal, so renaming the
        /// library means changing each of them as well as this constant.
        /// </summary>
        public const string RubyDll = "x64-msvcrt-ruby220";

        public const string sodSuExt_so = "sodSuExt.so";

        /// <summary>
        /// Ruby's immediate VALUE encodings of false, true, nil and undef; comparing a returned
        /// ulong with these tests for those values without calling into Ruby.
        /// </summary>
        public const ulong Qfalse = 0; /* Ruby 0 */
        public const ulong Qtrue = 20; /* Ruby 20 */
        public const ulong Qnil = 8; /* Ruby 8 */
        public const ulong Qundef = 52; /* Ruby 52 */

        /// <summary>
        /// Bound to rb_str_new_cstr; the argument is marshalled as a null-terminated ANSI string
        /// that Ruby copies into a new String object.
        /// </summary>
        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_str_new_cstr", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_str_new2(
            [MarshalAs(UnmanagedType.LPStr)] string str);

        /// <summary>
        /// Returns the ID for a name, the form rb_funcall_ takes as its method argument and
        /// rb_const_get takes as a constant name.
        /// </summary>
        [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_intern(
            [MarshalAs(UnmanagedType.LPStr)] string name);
        /*	ID rb_intern(const char *name);*/

        [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_raise(ulong exception,
            [MarshalAs(UnmanagedType.LPStr)] string format,
            [MarshalAs(UnmanagedType.LPStr)] string message);
        /*	void rb_raise(VALUE exc, const char *fmt, ...);*/

        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = CallingConvention.Cdecl)]
        private static extern ulong rb_funcall_(
                    ulong recv, ulong mid, int argc);

        /// <summary>
        /// C's rb_funcall is variadic, which P/Invoke can't express, so each arity has its own
        /// overload; argc must equal the number of aN values passed, because Ruby reads exactly
        /// that many.
        /// </summary>
        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = CallingConvention.Cdecl)]
        private static extern ulong rb_funcall_(
                    ulong recv, ulong mid, int argc,
                    ulong a1);

        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = CallingConvention.Cdecl)]
        private static extern ulong rb_funcall_(
                    ulong recv, ulong mid, int argc,
                    ulong a1, ulong a2);

        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = CallingConvention.Cdecl)]
        private static extern ulong rb_funcall_(
                    ulong recv, ulong mid, int argc,
                    ulong a1, ulong a2, ulong a3);

        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = CallingConvention.Cdecl)]
        private static extern ulong rb_funcall_(
                    ulong recv, ulong mid, int argc,
                    ulong a1, ulong a2, ulong a3, ulong a4);

        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = CallingConvention.Cdecl)]
        private static extern ulong rb_funcall_(
                    ulong recv, ulong mid, int argc,
                    ulong a1, ulong a2, ulong a3, ulong a4, ulong a5);

        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = CallingConvention.Cdecl)]
        private static extern ulong rb_funcall_(
                    ulong recv, ulong mid, int argc,
                    ulong a1, ulong a2, ulong a3, ulong a4, ulong a5, ulong a6);

        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = CallingConvention.Cdecl)]
        private static extern ulong rb_funcall_(
                    ulong recv, ulong mid, int argc,
                    ulong a1, ulong a2, ulong a3, ulong a4, ulong a5, ulong a6,
                    ulong a7);

        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = CallingConvention.Cdecl)]
        private static extern ulong rb_funcall_(
                    ulong recv, ulong mid, int argc,
                    ulong a1, ulong a2, ulong a3, ulong a4, ulong a5, ulong a6,
                    ulong a7, ulong a8);

        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = CallingConvention.Cdecl)]
        private static extern ulong rb_funcall_(
                    ulong recv, ulong mid, int argc,
                    ulong a1, ulong a2, ulong a3, ulong a4, ulong a5, ulong a6,
                    ulong a7, ulong a8, ulong a9);

        /// <summary>
        /// Ten arguments is the largest arity bound here; a call with more needs another overload.
        /// </summary>
        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_funcall", CallingConvention = CallingConvention.Cdecl)]
        private static extern ulong rb_funcall_(
                    ulong recv, ulong mid, int argc,
                    ulong a1, ulong a2, ulong a3, ulong a4, ulong a5, ulong a6,
                    ulong a7, ulong a8, ulong a9, ulong a10);

        /// <summary>
        /// Returns a new empty Ruby Array for rb_ary_push to fill.
        /// </summary>
        [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_ary_new();

        /// <summary>
        /// Bound to rb_ary_new_from_args, with one overload per arity as for rb_funcall_; size must
        /// equal the count of values, so rb_ary_new3(2, a, b) gives [a, b].
        /// </summary>
        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_ary_new_from_args", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_ary_new3(int size,
                                                        ulong a1);

        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_ary_new_from_args", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_ary_new3(int size,
                                                        ulong a1, ulong a2);

        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_ary_new_from_args", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_ary_new3(int size,
                                                        ulong a1, ulong a2, ulong a3);

        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_ary_new_from_args", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_ary_new3(int size,
                                                        ulong a1, ulong a2, ulong a3, ulong a4);

        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_ary_new_from_args", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_ary_new3(int size,
                                                        ulong a1, ulong a2, ulong a3, ulong a4, ulong a5);

        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_ary_new_from_args", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_ary_new3(int size,
                                                        ulong a1, ulong a2, ulong a3, ulong a4, ulong a5,
                                                        ulong a6);

        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_ary_new_from_args", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_ary_new3(int size,
                                                        ulong a1, ulong a2, ulong a3, ulong a4, ulong a5,
                                                        ulong a6, ulong a7);

        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_ary_new_from_args", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_ary_new3(int size,
                                                        ulong a1, ulong a2, ulong a3, ulong a4, ulong a5,
                                                        ulong a6, ulong a7, ulong a8);

        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_ary_new_from_args", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_ary_new3(int size,
                                                        ulong a1, ulong a2, ulong a3, ulong a4, ulong a5,
                                                        ulong a6, ulong a7, ulong a8, ulong a9);

        /// <summary>
        /// Ten elements is the largest array built in one call; longer arrays are filled with
        /// rb_ary_push.
        /// </summary>
        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_ary_new_from_args", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_ary_new3(int size,
                                                        ulong a1, ulong a2, ulong a3, ulong a4, ulong a5,
                                                        ulong a6, ulong a7, ulong a8, ulong a9, ulong a10);

        /// <summary>
        /// As in Ruby's Array#[], a negative offset counts from the end and an offset outside the
        /// array yields nil (Qnil).
        /// </summary>
        [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_ary_entry(ulong ary, int offset);

        [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
        public static extern void rb_ary_push(ulong ary, ulong val);
        /*	VALUE rb_ary_push(VALUE ary, VALUE item);*/

        [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_hash_new();

        /// <summary>
        /// For a missing key this returns the hash's default, which is nil for a hash made with
        /// rb_hash_new.
        /// </summary>
        [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_hash_aref(ulong self, ulong key);

        /// <summary>
        /// Stores value under key, replacing any earlier value for that key.
        /// </summary>
        [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_hash_aset(ulong self, ulong key, ulong value);

        /// <summary>
        /// Takes the VALUE by reference because Ruby may replace it with its converted String; the
        /// returned pointer addresses Ruby's own buffer, so it must be copied, for example with
        /// Marshal.PtrToStringAnsi, before Ruby runs again.
        /// </summary>
        [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr rb_string_value_cstr(ref ulong v_ptr);

        /// <summary>
        /// The id argument comes from rb_intern, and recv is the class or module searched.
        /// </summary>
        [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_const_get(ulong recv, ulong id);
        /*	VALUE rb_const_get(VALUE obj, ID name);*/

        [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
        public static extern double rb_num2dbl(ulong val);

        /// <summary>
        /// The rb_num2* conversions raise a Ruby exception when the VALUE is not numeric or does
        /// not fit the target type.
        /// </summary>
        [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_num2fix(ulong val);

        [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
        public static extern int rb_num2int(ulong val);

        [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
        public static extern long rb_num2ll(ulong val);

        /// <summary>
        /// C long is 32 bits on Windows even in 64-bit builds, which is why this is bound with an
        /// int return, and rb_num2ulong below with uint.
        /// </summary>
        [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
        public static extern int rb_num2long(ulong val);

        [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_num2ull(ulong val);

        [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
        public static extern uint rb_num2ulong(ulong val);

        /// <summary>
        /// Builds a Fixnum VALUE from a C long; for example 3 becomes (3 &lt;&lt; 1) | 1 = 7 in
        /// Ruby's tagged encoding.
        /// </summary>
        [DllImport("x64-msvcrt-ruby220", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_int2inum(int val);

        /// <summary>
        /// Bound to rb_float_new_in_heap, which always allocates a heap Float object rather than an
        /// immediate flonum.
        /// </summary>
        [DllImport("x64-msvcrt-ruby220", EntryPoint = "rb_float_new_in_heap", CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong rb_float_new(double val);

        /// <summary>
        /// Ruby's internal type tags; the low bits of an object's flags, masked with T_MASK, give
        /// one of these values.
        /// </summary>
        public const int T_NONE = 0x00;

        public const int T_OBJECT = 0x01;
        public const int T_CLASS = 0x02;
        public const int T_MODULE = 0x03;
        public const int T_FLOAT = 0x04;
        public const int T_STRING = 0x05;
        public const int T_REGEXP = 0x06;
        public const int T_ARRAY = 0x07;
        public const int T_HASH = 0x08;
        public const int T_STRUCT = 0x09;
        public const int T_BIGNUM = 0x0a;
        public const int T_FILE = 0x0b;

        public const int T_DATA = 0x0c;
        public const int T_MATCH = 0x0d;
        public const int T_COMPLEX = 0x0e;
        public const int T_RATIONAL = 0x0f;

        //Reserved                  0x10

        public const int T_NIL = 0x11;
        public const int T_TRUE = 0x12;
        public const int T_FALSE = 0x13;
        public const int T_SYMBOL = 0x14;
        public const int T_FIXNUM = 0x15;

        public const int T_UNDEF = 0x1b;

        /// <summary>
        /// These tags mark interpreter-internal objects that Ruby code never handles directly.
        /// </summary>
        public const int T_NODE = 0x1c;
        public const int T_ICLASS = 0x1d;
        public const int T_ZOMBIE = 0x1e;

        /// <summary>
        /// Mask covering the five low flag bits that hold the type tag.
        /// </summary>
        public const int T_MASK = 0x1f;


        /// <summary>
        /// BeginInvoke queues the call and returns at once, so the tool change happens later on
        /// sodAccessDispatcher; the cast passes the enum's underlying number.
        /// </summary>
        private void Dispatcher_SelectSodTool(SODToolType toolType)
        {
            sodAccessDispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => SelectSodTool((int)toolType)));
        }

        /// <summary>
        /// Converts the index to a Ruby Fixnum and calls the Ruby method select_sod_tool through
        /// sod_call_method; reached via Dispatcher_SelectSodTool so the call runs on
        /// sodAccessDispatcher.
        /// </summary>
        private void SelectSodTool(int index)
        {
            sod_call_method("select_sod_tool", rb_int2inum(index));
        }

        /// <summary>
        /// Unlike Dispatcher_SelectSodTool, Invoke blocks the caller until the named Ruby method,
        /// called with no arguments, has returned.
        /// </summary>
        private void Dispatcher_Ruby_Invoke(String command)
        {
            sodAccessDispatcher.Invoke(DispatcherPriority.Normal, new Action(() => sod_call_method(command)));
        }

        #region innery UI commands

        /// <summary>
        /// Convert.ToUInt32 rounds the slider doubles to the nearest integer (halves to even, so
        /// 1500.5 becomes 1500).
        /// </summary>
        private void SgRunOne_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            uint popSize = Convert.ToUInt32(SliderPopulationSize.Value);
            uint nofGeneration = Convert.ToUInt32(SliderNofGeneration.Value);
            SgRun_Execution_With_PSize_NGeneration(popSize, nofGeneration);
        }
        /// <summary>
        /// Same slider reading as SgRunOne_Executed, with the values passed to the benchmark run
        /// instead.
        /// </summary>
        private void SgRunOneBenchMark_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            uint popSize = Convert.ToUInt32(SliderPopulationSize.Value);
            uint nofGeneration = Convert.ToUInt32(SliderNofGeneration.Value);
            SgRunBenchmark_Execution_With_PSize_NGeneration(popSize, nofGeneration);
        }


        /// <summary>
        /// Fixed presets: this one runs 1500 individuals for 300 generations, and the other presets
        /// differ only in these two numbers.
        /// </summary>
        private void SgRunQuick_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SgRun_Execution_With_PSize_NGeneration(1500, 300);
        }


        private void SgRunLong_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SgRun_Execution_With_PSize_NGeneration(12000, 3000);
        }

        private void SgRunCoffee_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SgRun_Execution_With_PSize_NGeneration(8000, 1200);
        }

        private void SgRunLunch_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SgRun_Execution_With_PSize_NGeneration(30000, 6000);
        }

        private void SgRunHours_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Same population as the lunch preset but five times the generations.
            SgRun_Execution_With_PSize_NGeneration(30000, 30000);
        }

        /// <summary>
        /// WPF requeries this after input and focus changes, so setting IsOptimizationRunning
        /// disables every run command bound to it.
        /// </summary>
        private void SgRun_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsDatabaseReady && !IsOptimizationRunning;
        }

        /// <summary>
        /// The benchmark command is gated by the same condition as a normal run.
        /// </summary>
        private void SgRunBenchMark_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
            e.CanExecute = IsDatabaseReady && !IsOptimizationRunning;
        }


        //3. Manage Next Steps
        private void SgRubNext_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Continues with the population size of the last run, for the steps set on the slider.
            SgRun_Execution_With_PSize_NGeneration_RunNext(sodModel.PopulationSize(), Convert.ToUInt32(SliderRunNextSteps.Value));
        }

        /// <summary>
        /// Continuing needs the same state as a fresh run: a ready database and no run in progress.
        /// </summary>
        private void SgRubNext_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = IsDatabaseReady && !IsOptimizationRunning;
        }


        /// <summary>
        /// Copies all UI choices into sodModel and sgCalculator, then queues building preparation;
        /// the search itself starts from the completion handler, so this returns before the
        /// optimization finishes.
        /// </summary>
        private void SgRun_Execution_With_PSize_NGeneration(uint psize, uint ngeneration)
        {
            try
            {
                // Invoke blocks, so this Ruby call finishes before the flag below is set.
                Dispatcher_Ruby_Invoke("sod_IsOptimizationRunning");
                // Setting the flag disables the run commands through their CanExecute handlers;
                // every early exit below has to clear it again.
                IsOptimizationRunning = true;

                double mutationProb = SliderMutationProbability.Value;
                double crossoverProb = SliderCrossoverProbability.Value;
                bool isPropped = checkBox_Propped.IsChecked == true;
                // The selected floor types arrive as a single string of values joined by the
                // list's Delimiter.
                string floorChecks = CheckListBoxFloorType.SelectedValue;

                // RemoveEmptyEntries makes an empty selection give zero entries; with a delimiter
                // of "," the string "1,3" gives [1, 3]. A non-numeric entry throws FormatException
                // and a null string throws NullReferenceException, both handled by the catch
                // below.
                string[] vstrs = floorChecks.Split(new string[] { CheckListBoxFloorType.Delimiter }, StringSplitOptions.RemoveEmptyEntries);
                var floorVs = vstrs.Select(aValue => Convert.ToInt32(aValue)).ToList();
                // Returns before any model setting is changed, so the model keeps the values of
                // the previous run.
                if (floorVs.Count == 0)
                {
                    AutoClosingMessageBox.Show("Please select at least one Floor Type.", "SOD Message", 5000);
                    IsOptimizationRunning = false;
                    return;
                }

                bool hasIPEColumn = CheckBoxColumnUsingIPE.IsChecked == true;
                bool hasHEMColumn = CheckBoxColumnUsingHEM.IsChecked == true;
                bool hasTransverseGirder = CheckBoxPrimaryDirectionTransverse.IsChecked == true;
                bool hasLongitudinalGirder = CheckBoxPrimaryDirectionLongitudinal.IsChecked == true;
                bool usingS235 = CheckBoxSteelGradeS235.IsChecked == true;
                bool usingS355 = CheckBoxSteelGradeS355.IsChecked == true;
                bool usingS460 = CheckBoxSteelGradeS460.IsChecked == true;

                // Holds one entry per checked direction; if neither box is checked, the empty list
                // is passed to the model as it is.
                var pDirV = new List<int>();
                if (hasTransverseGirder) pDirV.Add((int)PrimaryDirection.Transverse);
                if (hasLongitudinalGirder) pDirV.Add((int)PrimaryDirection.Longitudinal);


                // Each setter overwrites the model value left by the previous run;
                // SgRubNext_Executed later reads the population size back from here.
                sodModel.PopulationSize(psize);
                sodModel.NofGenerations(ngeneration);
                sodModel.MutationProbability(mutationProb);
                sodModel.CrossoverProbability(crossoverProb);
                sodModel.IsProppedConstruction(isPropped);
                sodModel.PossibleFloorTypes(floorVs);
                sodModel.ModelPossiblePrimaryDirections(pDirV);

                //fill evaluation weights
                SetSodModelWeights(ref sodModel);



                // Invoke blocks, so the calculator's lists are complete before the building
                // preparation below is queued on the same dispatcher; the checkbox values are
                // copied into locals first because the lambda runs on that dispatcher's thread.
                sodAccessDispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    sgCalculator.BuildActivePrimaryGirderProfileList(true, true, true, true);
                    sgCalculator.BuildActiveSecondaryGirderProfileList(true, true, false, false);
                    sgCalculator.BuildActiveColumnProfileList(hasIPEColumn, true, true, hasHEMColumn);

                    // Yield strengths of the S235, S355 and S460 grades; if none is checked, the
                    // list passed on is empty.
                    var steelGrades = new List<double>();
                    if (usingS235) steelGrades.Add(235.0);
                    if (usingS355) steelGrades.Add(355.0);
                    if (usingS460) steelGrades.Add(460.0);
                    sgCalculator.BuildActiveSteelGradeList(steelGrades);
                }));


                // Copied on the window's thread before the preparation is queued onto the other
                // dispatcher.
                _checklistboxDelimiter = CheckListBoxColumnSpacing.Delimiter;

                // The value returned by PrepareMarkedSODBuildingForOptimization becomes
                // dispatcherOperation.Result, which is available to the completion handler.
                DispatcherOperation dispatcherOperation = sodAccessDispatcher.BeginInvoke(DispatcherPriority.Inactive,
                    new Func<SODBuilding>(this.PrepareMarkedSODBuildingForOptimization));

                // The operation is queued inactive and only raised to Normal once the handler is
                // attached, so preparation cannot finish before Completed has its handler.
                dispatcherOperation.Completed +=
                    (object s, EventArgs args) =>
                    GetMarkedBarsCompleted_SearchForOptimizedStructure(dispatcherOperation);
                dispatcherOperation.Priority = DispatcherPriority.Normal;

            }
            catch (Exception e)
            {
                // No run was started, so the flag is cleared; the error is raised on the Ruby
                // dispatcher thread, not on this window's thread.
                IsOptimizationRunning = false;
                sodAccessDispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => rb_raise("in SgRun_Execution_With_PSize_NGeneration: " + e.Message)));
            }
        }
        #endregion
    }
}
