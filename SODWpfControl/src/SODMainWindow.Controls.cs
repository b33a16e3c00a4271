/*
 * Sets up the main window's controls and handles their events. It fills the About and objective
 * texts, binds each command to its Executed and Enabled handlers, fills combo boxes, check lists,
 * sliders and labels from sodModel, and restores and saves the objective weights in
 * ObjectiveFactor.txt. Settings handlers either write to sodModel at once or read values into
 * strings on the UI thread and queue the Ruby dictionary updates on sodAccessDispatcher.
 * UpdateRecodesUIWithResults rebuilds recordSolutions and its grid rows together. The database
 * handlers set IsDatabaseReady and requery the commands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Win32;
using Xceed.Wpf.Toolkit;
using SgEngine;
using SODModel;

namespace SODWpfControl
{
    /// <summary>
    /// initialisation of the window's controls, commands and settings handlers
    /// </summary>
    public partial class SODMainWindow : Window
    {
        /// <summary>
        /// The plugin's data folder, where Loaded looks for the database; the objective factors are
        /// saved beside it.
        /// </summary>
        private static string SodDataFolder
        {
            // Built from the roaming application data folder and a fixed relative path. Nothing
            // here creates it, so a missing folder makes ButtonSave_Click's write fail into its
            // catch.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"SketchUp\SketchUp 2017\SketchUp\Plugins\sod_autostructure\data"); }
        }

        /// <summary>
        /// The seven EPD weights (GWP, ODP, POCP, AP, EP, PEne, PEe) followed by the five
        /// user-defined weights (Cv, Msr, Msp, Mss, Ass).
        /// </summary>
        private DoubleUpDown[] ObjectiveFactorBoxes
        {
            // A new array on every get, always in the same order: indexes 0 to 6 are the EPD boxes
            // and 7 to 11 the user-defined ones. LoadObjectiveFactor, SetSodModelWeights and
            // ButtonSave_Click all depend on this order.
            get { return new[] { EpdFactorGwp, EpdFactorOdp, EpdFactorPocp, EpdFactorAp, EpdFactorEp, EpdFactorPene, EpdFactorPee, UserDefFactor1, UserDefFactor2, UserDefFactor3, UserDefFactor4, UserDefFactor5 }; }
        }

        #region initialisation

        private void InitialRichTextBoxes()
        {
            var aboutParagraph = new Paragraph(new Run("Structural design of multi-storey steel buildings: mark the footprints of a building, set the design values, run the optimisation, then draw or report the chosen structure. The database file \"Database.txt\" is loaded from the data folder "));
            // An absolute local path makes a file URI, which Hyperlink_PreviewMouseLeftButtonDown
            // opens by its LocalPath.
            aboutParagraph.Inlines.Add(new Hyperlink(new Run(SodDataFolder)) { NavigateUri = new Uri(SodDataFolder) });
            RichTextBoxAboutSod.Document = new FlowDocument(aboutParagraph);

            // Fixed text matching the default weights in LoadObjectiveFactor, not read from the
            // factor boxes.
            EcologicalMeasurement.Text = "(Default) 3.0×GWP + 1.0×ODP + 1.0×POCP + 1.0×AP + 1.0×EP + 3.0×PEne + 2.0×PEe";

            var objectiveDocument = new FlowDocument();
            objectiveDocument.Blocks.Add(new Paragraph(new Run("Default: the ecological indicators of the materials, weighted 3.0×GWP + 1.0×ODP + 1.0×POCP + 1.0×AP + 1.0×EP + 3.0×PEne + 2.0×PEe.")));
            objectiveDocument.Blocks.Add(new Paragraph(new Run("Ecology: the same seven indicators with the EPD weights given here.")));
            objectiveDocument.Blocks.Add(new Paragraph(new Run("User defined: the material quantities with the weights given here: concrete Cv, reinforcement Msr, sheeting Msp, section mass Mss and section cover Ass.")));
            RichTextBoxAboutObjective.Document = objectiveDocument;
            // Shown and hidden by the Info button.
            RichTextBoxAboutObjective.Visibility = Visibility.Collapsed;
        }

        private void InitialCommands()
        {
            // Every command is bound on the window to its Executed/Enabled pair; the buttons raise
            // them, so their enabled state follows the Enabled handlers.
            CommandBindings.Add(new CommandBinding(ShowStatik, ShowStatik_Executed, ShowStatik_Enabled));
            // A RoutedCommand with no binding here reports CanExecute false, so its button would
            // stay disabled.
            CommandBindings.Add(new CommandBinding(DrawRectangle, DrawRectangle_Executed, DrawRectangle_Enabled));
            CommandBindings.Add(new CommandBinding(EditRectangle, EditRectangle_Executed, EditRectangle_Enabled));
            CommandBindings.Add(new CommandBinding(UniteRectangle, UniteRectangle_Executed, UniteRectangle_Enabled));
            CommandBindings.Add(new CommandBinding(ViewFootprint, ViewFootprint_Executed, ViewFootprint_Enabled));
            CommandBindings.Add(new CommandBinding(MakeCore, MakeCore_Executed, MakeCore_Enabled));
            CommandBindings.Add(new CommandBinding(MakeAddon, MakeAddon_Executed, MakeAddon_Enabled));
            CommandBindings.Add(new CommandBinding(ViewAddon, ViewAddon_Executed, ViewAddon_Enabled));
            CommandBindings.Add(new CommandBinding(MakeLayout, MakeLayout_Executed, MakeLayout_Enabled));
            CommandBindings.Add(new CommandBinding(QuadAxisRealign, QuadAxisRealign_Executed, QuadAxisRealign_Enabled));
            CommandBindings.Add(new CommandBinding(DrawFloors, DrawFloors_Executed, DrawFloors_Enabled));
            CommandBindings.Add(new CommandBinding(ViewFloors, ViewFloors_Executed, ViewFloors_Enabled));
            CommandBindings.Add(new CommandBinding(View2D3D, View2D3D_Executed, View2D3D_Enabled));
            CommandBindings.Add(new CommandBinding(StructurePick, StructurePick_Executed, StructurePick_Enabled));
            CommandBindings.Add(new CommandBinding(ColumnZoneAdd, ColumnZoneAdd_Executed, ColumnZoneAdd_Enabled));
            CommandBindings.Add(new CommandBinding(ColumnZoneEdit, ColumnZoneEdit_Executed, ColumnZoneEdit_Enabled));
            CommandBindings.Add(new CommandBinding(ColumnZoneView, ColumnZoneView_Executed, ColumnZoneView_Enabled));
            // SgRunOne and the timed runs share SgRun_Enabled, so they are enabled and disabled
            // together.
            CommandBindings.Add(new CommandBinding(SgRunOne, SgRunOne_Executed, SgRun_Enabled));
            CommandBindings.Add(new CommandBinding(SgRunOneBenchMark, SgRunOneBenchMark_Executed, SgRunBenchMark_Enabled));
            CommandBindings.Add(new CommandBinding(SgRunContinuously, SgRunContinuously_Executed, SgRunContinuously_Enabled));
            CommandBindings.Add(new CommandBinding(SgRunQuick, SgRunQuick_Executed, SgRun_Enabled));
            CommandBindings.Add(new CommandBinding(SgRunCoffee, SgRunCoffee_Executed, SgRun_Enabled));
            CommandBindings.Add(new CommandBinding(SgRunLunch, SgRunLunch_Executed, SgRun_Enabled));
            CommandBindings.Add(new CommandBinding(SgRunHours, SgRunHours_Executed, SgRun_Enabled));
            CommandBindings.Add(new CommandBinding(SgRunLong, SgRunLong_Executed, SgRun_Enabled));
            CommandBindings.Add(new CommandBinding(SgRubNext, SgRubNext_Executed, SgRubNext_Enabled));
            CommandBindings.Add(new CommandBinding(SgStop, SgStop_Executed, SgStop_Enabled));
            CommandBindings.Add(new CommandBinding(ExportResult, ExportResult_Executed, ExportResult_Enabled));
            CommandBindings.Add(new CommandBinding(LoadDatabase, LoadDatabase_Executed, LoadDatabase_Enabled));
            CommandBindings.Add(new CommandBinding(DrawStructureOnSketchUp, DrawStructureOnSketchUp_Executed, DrawStructureOnSketchUp_Enabled));
            CommandBindings.Add(new CommandBinding(ViewStructureOnSketchUp, ViewStructureOnSketchUp_Executed, ViewStructureOnSketchUp_Enabled));

            // ShowStatik, ViewFloors, View2D3D, ColumnZoneAdd, SgRunContinuously, SgRunHours and
            // SgRunLong are bound above but get no button here.
            ButtonawRectangle.Command = DrawRectangle;
            ButtonViewFootprint.Command = ViewFootprint;
            ButtonEditRectangle.Command = EditRectangle;
            ButtonCombineRectangle.Command = UniteRectangle;
            ButtonStructurePick.Command = StructurePick;
            ButtonAddLayout.Command = MakeLayout;
            ButtonQuadAxis.Command = QuadAxisRealign;
            Button_MakeCore.Command = MakeCore;
            Button_MakeAddon.Command = MakeAddon;
            Button_ViewAddon.Command = ViewAddon;
            ButtonColumnEdit.Command = ColumnZoneEdit;
            ButtonColumnView.Command = ColumnZoneView;
            ButtonArchi2.Command = DrawFloors;
            ButtonStruct2.Command = DrawStructureOnSketchUp;
            ButtonStruct3.Command = ViewStructureOnSketchUp;
            ButtonLoadDatabase.Command = LoadDatabase;
            ButtonStructureGeneratorRunOne.Command = SgRunOne;
            ButtonStructureGeneratorRunQuick.Command = SgRunQuick;
            ButtonStructureGeneratorRunCoffee.Command = SgRunCoffee;
            ButtonStructureGeneratorRunLunch.Command = SgRunLunch;
            ButtonStructureGeneratorRunNext.Command = SgRubNext;
            ButtonStructureGeneratorStop.Command = SgStop;
            ButtonStructureViewDetail.Command = ExportResult;
            ButtonStructureGeneratorRunOneBenchMark.Command = SgRunOneBenchMark;
        }

        private void InitialComboBox()
        {
            // Keys are the values stored (heights in mm, counts), values the shown labels.
            Action<ComboBox, SortedList<int, string>, int> fillComboBox = (comboBox, list, value) =>
            {
                // Items are key/value pairs of the SortedList. The label is shown and the int key
                // becomes SelectedValue.
                comboBox.DisplayMemberPath = "Value";
                comboBox.SelectedValuePath = "Key";
                comboBox.ItemsSource = list;
                // Set after ItemsSource so it can match a key. A value with no matching key leaves
                // nothing selected, and SelectedValue stays null.
                comboBox.SelectedValue = value;
            };
            fillComboBox(ComboBoxMaxRoomSize, sodModel.RoomSizeList, sodModel.RoomHeight());
            fillComboBox(ComboBoxFlexibility, sodModel.FlexibilityList, sodModel.FlexibilityHeight());
            // Storeys and column rows start at 1 rather than at a value from sodModel.
            fillComboBox(ComboBoxStoreys, sodModel.StoreysList, 1);
            fillComboBox(ComboBoxNumberOfColumnRows, sodModel.ColumnRowsList, 1);

            // The checked items' IDs, joined by the list's Delimiter, are the SelectedValue the runs
            // and the footprint Apply read.
            foreach (var checkListBox in new[] { CheckListBoxFloorType, CheckListBoxColumnSpacing })
            {
                // Paths into CheckBoxItem, so each item shows its Name, contributes its ID and is
                // ticked by IsChecked.
                checkListBox.DisplayMemberPath = "Name";
                checkListBox.ValueMemberPath = "ID";
                checkListBox.SelectedMemberPath = "IsChecked";
            }
            // Each known floor type becomes an item, ticked when PossibleFloorTypes contains its
            // key. The column spacing list is not filled here; SliderFacadeWidth_ValueChanged
            // builds it.
            CheckListBoxFloorType.ItemsSource = sodModel.AllPossibleFloorTypesList.Select(pair => new CheckBoxItem(pair.Key, pair.Value, sodModel.PossibleFloorTypes().Contains(pair.Key))).ToList();
        }

        private void InitialSliders()
        {
            // Ranges are set before values, so a value is not clipped by a default maximum of 10.
            Action<Slider, double, double, double, double> setSlider = (slider, minimum, maximum, step, value) =>
            {
                slider.Minimum = minimum;
                slider.Maximum = maximum;
                slider.TickFrequency = step;
                slider.IsSnapToTickEnabled = true;
                slider.Value = value;
            };
            setSlider(SliderPopulationSize, 10, 30000, 10, sodModel.PopulationSize());
            setSlider(SliderNofGeneration, 1, 30000, 1, sodModel.NofGenerations());
            setSlider(SliderMutationProbability, 0.0, 1.0, 0.01, sodModel.MutationProbability());
            setSlider(SliderCrossoverProbability, 0.0, 1.0, 0.01, sodModel.CrossoverProbability());
            // 100 steps is a fixed starting value, not read from sodModel.
            setSlider(SliderRunNextSteps, 1, 3000, 1, 100);
            setSlider(SliderMaxConstructionHeight, 200, 1500, 10, sodModel.ConstrutHeight());

            // Column spacings in mm, the bar's default range 4000 to 15000.
            SliderColumnSpacing.Minimum = 2000;
            SliderColumnSpacing.Maximum = 20000;
            // These two assignments come before the handlers below are attached, so they don't
            // rebuild the spacing list.
            SliderColumnSpacing.LowerValue = 4000;
            SliderColumnSpacing.HigherValue = 15000;
            // Both ends of the range reuse the facade width handler, so moving either end rebuilds
            // the spacing list.
            SliderColumnSpacing.LowerValueChanged += SliderFacadeWidth_ValueChanged;
            SliderColumnSpacing.HigherValueChanged += SliderFacadeWidth_ValueChanged;
            // Facade width in mm, the bar's default 1200.
            setSlider(SliderFacadeWidth, 300, 3000, 50, 1200);
        }

        private void InitialLabelsBinging()
        {
            Action<Label, Slider, string> bindLabel = (label, slider, format) =>
            {
                // The format applies to the slider's double Value. For example, a mutation
                // probability of 0.3 shows as "Mutation probability: 0.30".
                label.ContentStringFormat = format;
                label.SetBinding(ContentControl.ContentProperty, new System.Windows.Data.Binding("Value") { Source = slider });
            };
            bindLabel(LabelPopulationSize, SliderPopulationSize, "Population size: {0:0}");
            bindLabel(LabelNofGeneration, SliderNofGeneration, "Generations: {0:0}");
            bindLabel(LabelMutationProbability, SliderMutationProbability, "Mutation probability: {0:0.00}");
            bindLabel(LabelCrossoverProbability, SliderCrossoverProbability, "Crossover probability: {0:0.00}");
        }

        /// <summary>
        /// Reads the factors ButtonSave_Click wrote; without that file, the default objective with the
        /// default formula's weights and the model's mass weights of 1.
        /// </summary>
        private void LoadObjectiveFactor()
        {
            // Thirteen entries: the objective option, then the weights 3, 1, 1, 1, 1, 3, 2 for the
            // seven EPD boxes and 1 for each of the five user-defined boxes.
            var factors = new double[] { SgResources.SgObjective.SG_Obj_Default, 3.0, 1.0, 1.0, 1.0, 1.0, 3.0, 2.0, 1.0, 1.0, 1.0, 1.0, 1.0 };
            try
            {
                string path = Path.Combine(SodDataFolder, "ObjectiveFactor.txt");
                if (File.Exists(path))
                {
                    // A line that does not parse throws before factors is reassigned, so the
                    // defaults are kept and the error is shown.
                    var saved = File.ReadAllLines(path).Select(line => double.Parse(line, CultureInfo.InvariantCulture)).ToArray();
                    // A file with any count other than 13 lines is ignored without a message, and
                    // the defaults stay.
                    if (saved.Length == factors.Length) factors = saved;
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Error loading objective factors: " + ex.Message);
            }

            // The saved option is truncated to int. If it matches none of the three, no radio is
            // checked, and SelectedObjectiveOption then falls back to the default.
            RadioObjectiveDefault.IsChecked = (int)factors[0] == SgResources.SgObjective.SG_Obj_Default;
            RadioObjectiveEcology.IsChecked = (int)factors[0] == SgResources.SgObjective.SG_Obj_Epd;
            RadioObjectiveUserDefined.IsChecked = (int)factors[0] == SgResources.SgObjective.SG_Obj_UserDefined;
            var boxes = ObjectiveFactorBoxes;
            // Offset by one, because factors[0] is the option, not a weight.
            for (int i = 0; i < boxes.Length; i++) boxes[i].Value = factors[i + 1];
        }

        #endregion

        #region runs and report

        private int SelectedObjectiveOption()
        {
            // Checked in this order, so with no radio checked the default objective is returned.
            if (RadioObjectiveEcology.IsChecked == true) return SgResources.SgObjective.SG_Obj_Epd;
            if (RadioObjectiveUserDefined.IsChecked == true) return SgResources.SgObjective.SG_Obj_UserDefined;
            return SgResources.SgObjective.SG_Obj_Default;
        }

        /// <summary>
        /// The objective option of the radio buttons and the 7 EPD and 5 user-defined weights; an
        /// empty or unreadable box counts as 0.
        /// </summary>
        private void SetSodModelWeights(ref SODModelData model)
        {
            model.ObjectiveOption(SelectedObjectiveOption());
            // The first seven boxes are the EPD weights and the last five the mass weights. A null
            // box becomes 0 rather than its default.
            model.TEkologischeQualitaetWeights(ObjectiveFactorBoxes.Take(7).Select(box => box.Value ?? 0.0).ToArray());
            model.UserDefinedMassWeights(ObjectiveFactorBoxes.Skip(7).Select(box => box.Value ?? 0.0).ToArray());
        }

        /// <summary>
        /// recordSolutions and the grid rows are rebuilt together, so a row's index is the index of
        /// its solution.
        /// </summary>
        private void UpdateRecodesUIWithResults(SgBuildingResult[] results)
        {
            // A null leaves the previous solutions in place, while an empty array clears them.
            if (results == null) return;

            recordSolutions.Clear();
            recordSolutionsForView.Clear();
            foreach (var result in results)
            {
                recordSolutions.Add(result);
                // ColumnOne reads Count after the Add, so rows are numbered from 1. Scores use
                // scientific notation; for example, 12345.678 shows as "1.2346E+4".
                recordSolutionsForView.Add(new { ColumnOne = recordSolutions.Count.ToString(), ColumnTwo = result.FloorName ?? "", ColumnThree = result.r_weighted7score.ToString("0.0000E+0"), ColumnFour = result.epd_score.ToString("0.0000E+0"), ColumnFive = result.ud_score.ToString("0.0000E+0"), ColumnSix = result.actual_construct_height.ToString("0") + "mm", ColumnSeven = result.r_mat_mss.ToString("0.000E+0") + "kg", ColumnEight = result.r_score_with_penalty.ToString("0.0000E+0") });
            }
            // Refresh makes the grid read the rebuilt collection again so the new rows appear.
            RecordedsolutionsDatagrid.Items.Refresh();
            // The "hh" format shows only the hours within a day, so a run of 1 h 2 min 3 s shows
            // 01:02:03, and whole days are not shown.
            SolutionTextBlock.Text = recordSolutions.Count + " solutions, " + sodWatch.Elapsed.ToString(@"hh\:mm\:ss");
        }

        /// <summary>
        /// Adds count to the pieces of this length, or starts the entry.
        /// </summary>
        private void SetResultLengthHasMap(ref SortedDictionary<double, int> lengths, double length, int count)
        {
            int pieces;
            // A missing key leaves pieces at 0, so one assignment both starts and extends an
            // entry. For example, 4 pieces plus a count of 2 gives 6. Keys are exact doubles, so
            // lengths that differ slightly are counted apart.
            lengths.TryGetValue(length, out pieces);
            lengths[length] = pieces + count;
        }

        /// <summary>
        /// Adds count to the columns of this "profile;;steel" key, or starts the entry.
        /// </summary>
        private void SetResultColumnHasMap(ref SortedDictionary<string, int> columns, string profileSteel, int count)
        {
            int pieces;
            // The same pattern as the length map: pieces is 0 for a new key, then the count is
            // added.
            columns.TryGetValue(profileSteel, out pieces);
            columns[profileSteel] = pieces + count;
        }

        #endregion

        #region SgCalculator database event handlers

        private void SgCalculator_DatabaseProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The int percentage is converted for the ProgressBar's double Value.
            ProgressBarOpt.Value = Convert.ToDouble(e.ProgressPercentage);
            // Only the database-specific arguments carry a file path. Other progress reports move
            // the bar and leave the text as it is.
            if (e is DatabaseProgressChangedEventArgs eDatabase)
                SolutionTextBlock.Text = "Loading " + eDatabase.DatabaseFilepath;
        }

        /// <summary>
        /// The only place that sets IsDatabaseReady; IsDatabaseReady of the event is read only after
        /// the cancel and error checks, because it throws for both.
        /// </summary>
        private void SgCalculator_DatabaseCompleted(object sender, DatabaseCompletedEventArgs e)
        {
            IsDatabaseReady = !e.Cancelled && e.Error == null && e.IsDatabaseReady;
            SolutionTextBlock.Text = IsDatabaseReady ? "Database is ready." : "Database is not loaded.";
            // A cancelled load only shows "Database is not loaded." in the text block, while an
            // error also pops up for 10 seconds.
            if (e.Error != null)
                AutoClosingMessageBox.Show("Error loading database: " + e.Error.Message, "SOD Message", 10000);
            // The run buttons ask their Enabled handlers again.
            CommandManager.InvalidateRequerySuggested();
        }

        #endregion

        #region building and footprint settings

        private void ComboBoxMaxRoomSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedValue is null when no item is selected, and an unboxing cast to int would
            // then throw.
            if (ComboBoxMaxRoomSize.SelectedValue != null)
                sodModel.RoomHeight((int)ComboBoxMaxRoomSize.SelectedValue);
        }

        private void ComboBoxFlexibility_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ComboBoxFlexibility.SelectedValue != null)
                sodModel.FlexibilityHeight((int)ComboBoxFlexibility.SelectedValue);
        }

        private void ComboBoxStoreys_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The footprint Apply reads the selection.
        }

        private void ComboBoxNumberOfColumnRows_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The footprint Apply reads the selection.
        }

        private void SliderMaxConstructionHeight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Convert.ToInt32 rounds to the nearest int, with halves going to the even number.
            // With the slider's step of 10, the value is already whole.
            sodModel.ConstrutHeight(Convert.ToInt32(e.NewValue));
            // Read back from sodModel, so the label shows the stored value.
            TextBlockLabelMaxConstructionHeight.Text = "Max construction height: " + sodModel.ConstrutHeight() + "mm";
        }

        /// <summary>
        /// Also raised by the column spacing range. The spacings on offer are the whole multiples of
        /// the facade width within that range, in mm, all checked at first.
        /// </summary>
        private void SliderFacadeWidth_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            int facadeWidth = Convert.ToInt32(SliderFacadeWidth.Value);
            // A width of 0 would divide by zero below and make the loop step by 0.
            if (facadeWidth <= 0) return;
            TextBlock_Label_FacadeWidthPre.Text = "Facade width: " + facadeWidth + "mm";
            TextBlockLabelColumnSpacing.Text = String.Format("Column spacing: {0:0}mm - {1:0}mm", SliderColumnSpacing.LowerValue, SliderColumnSpacing.HigherValue);

            var spacings = new List<CheckBoxItem>();
            // The division is done in double, and Ceiling gives the first multiple of the width at
            // or above the lower end. For example, a range of 4000 to 15000 with width 1200 gives
            // 4000/1200 = 3.33, rounded up to 4, so 4800, then steps of 1200 up to 14400. That
            // makes nine items; the next step, 15600, is over the limit.
            for (int spacing = facadeWidth * (int)Math.Ceiling(SliderColumnSpacing.LowerValue / facadeWidth); spacing <= SliderColumnSpacing.HigherValue; spacing += facadeWidth)
                spacings.Add(new CheckBoxItem(spacing, (spacing * 0.001).ToString("0.0##", CultureInfo.InvariantCulture) + "m", true));
            // Replacing ItemsSource drops earlier ticks, so each change of width or range re-ticks
            // every spacing.
            CheckListBoxColumnSpacing.ItemsSource = spacings;
        }

        /// <summary>
        /// Heights are stored as whole mm in strings, as PrepareMarkedSODBuildingForOptimization
        /// reads roomHeight, otherHeight and constHeight back.
        /// </summary>
        private void ButtonBuildingUpdateApply_Click(object sender, RoutedEventArgs e)
        {
            // Read on the UI thread at click time. The queued action only captures these strings,
            // not sodModel or any control.
            string roomHeight = sodModel.RoomHeight().ToString();
            string otherHeight = sodModel.FlexibilityHeight().ToString();
            string constHeight = sodModel.ConstrutHeight().ToString();
            // BeginInvoke returns at once, so an exception in the Ruby calls is passed to rb_raise
            // inside the action and does not reach this handler.
            sodAccessDispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                try
                {
                    // The same three heights go to both dictionaries, in this order.
                    sod_update_dictionary_values(rb_string(roomHeight), rb_string(otherHeight), rb_string(constHeight));
                    sod_update_building_dictionary_heights(rb_string(roomHeight), rb_string(otherHeight), rb_string(constHeight));
                }
                catch (Exception ex)
                {
                    rb_raise("in ButtonBuildingUpdateApply_Click: " + ex.Message);
                }
            }));
        }

        private void Button_UpdateFacadeWidth_Click(object sender, RoutedEventArgs e)
        {
            // The width is rounded to whole mm here, before the update is queued.
            string facadeWidth = Convert.ToInt32(SliderFacadeWidth.Value).ToString();
            // Stored and redrawn with the facades.
            sodAccessDispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => sod_update_dictionary("facadeWidth", rb_string(facadeWidth), Qfalse, Qtrue, Qtrue)));
        }

        /// <summary>
        /// Writes the attributes PrepareMarkedSODBuildingForOptimization reads back from a footprint:
        /// facadeWidth and nofStoreys as whole numbers, selectedColumnSpacing as the spacings in mm
        /// joined by the column list's delimiter, nofColumnZones, and the inner zones clm0min/max and
        /// clm1min/max in metres. All updates after the first join its undo step.
        /// </summary>
        private void ButtonFootprintUpdateApply_Click(object sender, RoutedEventArgs e)
        {
            string facadeWidth = Convert.ToInt32(SliderFacadeWidth.Value).ToString();
            // The boxed int key of the selection, or 1 when nothing is selected.
            string nofStoreys = (ComboBoxStoreys.SelectedValue ?? 1).ToString();
            string selectedColumnSpacing = CheckListBoxColumnSpacing.SelectedValue;
            // With no selection, 0 zones are written, and no clm bounds follow.
            int nofColumnZones = (int)(ComboBoxNumberOfColumnRows.SelectedValue ?? 0);
            TextBlock_Label_SelectedSpans.Text = selectedColumnSpacing;

            sodAccessDispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                try
                {
                    // Returns quietly when no footprint is picked or it has no face, and nothing
                    // is written in those cases.
                    var fpRbObj = sod_call_method("sod_get_picked_footprint");
                    if (fpRbObj == Qnil) return;
                    var fpFaceRbObj = sod_get_footprint_face(fpRbObj);
                    if (fpFaceRbObj == Qnil) return;

                    // The width in metres is edge 0–3, as the preparation reads a footprint. The
                    // inner zones lie at 50–60 % of it for one row, at 30–40 % and 60–70 % for two,
                    // as SODBar.NumberOfInnerColumnRows places them.
                    var vertexRbObjs = new[] { 0, 3 }.Select(j => get_footprint_face_vertex_pos(fpFaceRbObj, fpRbObj, j, false)).ToArray();
                    // A missing vertex stops the action before any update, so a partial set of
                    // attributes is not written from this point.
                    if (vertexRbObjs.Contains(Qnil)) return;
                    // z is set to 0, so the width below is measured in plan.
                    var vertexes = vertexRbObjs.Select(fp_p => Point3D.NewPoint3D(get_point_x(fp_p), get_point_y(fp_p), 0.0)).ToArray();
                    double width = vertexes[0].distanceTo(vertexes[1]);
                    // One row uses 50–60 %; any other count uses the two-row factors. For example,
                    // a width of 20 with two rows gives clm0 6 to 8 and clm1 12 to 14.
                    double[] zoneFactors = nofColumnZones == 1 ? new[] { 0.5, 0.6 } : new[] { 0.3, 0.4, 0.6, 0.7 };

                    sod_update_dictionary("facadeWidth", rb_string(facadeWidth), Qfalse);
                    sod_update_dictionary("nofStoreys", rb_string(nofStoreys), Qtrue);
                    sod_update_dictionary("selectedColumnSpacing", rb_string(selectedColumnSpacing), Qtrue);
                    for (int i = 0; i < nofColumnZones; i++)
                    {
                        // Rounded to one decimal, with halves going to even, and written in
                        // invariant culture so the decimal separator is always a dot.
                        sod_update_dictionary("clm" + i + "min", rb_string(Math.Round(width * zoneFactors[i * 2], 1).ToString(CultureInfo.InvariantCulture)), Qtrue);
                        sod_update_dictionary("clm" + i + "max", rb_string(Math.Round(width * zoneFactors[i * 2 + 1], 1).ToString(CultureInfo.InvariantCulture)), Qtrue);
                    }
                    // Written last, after the zone bounds it counts.
                    sod_update_dictionary("nofColumnZones", rb_string(nofColumnZones.ToString()), Qtrue, Qtrue);
                }
                catch (Exception ex)
                {
                    rb_raise("in ButtonFootprintUpdateApply_Click: " + ex.Message);
                }
            }));
        }

        private void ButtonViewBounday_Click(object sender, RoutedEventArgs e)
        {
            Dispatcher_Ruby_Invoke("sod_view_boundary");
        }

        private void ButtonViewFacadeWidth_Click(object sender, RoutedEventArgs e)
        {
            Dispatcher_Ruby_Invoke("sod_view_facade_width");
        }

        private void ButtonRedraw_Click(object sender, RoutedEventArgs e)
        {
            Dispatcher_Ruby_Invoke("sod_redraw");
        }

        #endregion

        #region objective and about

        private void ButtonObjectiveInfo_Click(object sender, RoutedEventArgs e)
        {
            // IsVisible is also false while an ancestor is hidden, and a click then sets the box
            // to Visible.
            RichTextBoxAboutObjective.Visibility = RichTextBoxAboutObjective.IsVisible ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// One value per line, invariant culture: the objective option, then the 12 factors, as
        /// LoadObjectiveFactor reads them.
        /// </summary>
        private void ButtonSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The option comes first, then the 12 boxes in ObjectiveFactorBoxes order. A null
                // box is saved as 0, so it loads back as 0 and not as its default.
                var lines = new List<string> { SelectedObjectiveOption().ToString(CultureInfo.InvariantCulture) };
                lines.AddRange(ObjectiveFactorBoxes.Select(box => (box.Value ?? 0.0).ToString(CultureInfo.InvariantCulture)));
                // Overwrites any earlier file. A missing data folder throws into the catch below.
                File.WriteAllLines(Path.Combine(SodDataFolder, "ObjectiveFactor.txt"), lines);
                AutoClosingMessageBox.Show("Objective factors are saved.", "SOD Message", 2000);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("Error saving objective factors: " + ex.Message);
            }
        }

        private void Hyperlink_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var hyperlink = sender as Hyperlink;
            // Only a Hyperlink with a NavigateUri is handled. Any other sender leaves the event
            // unhandled.
            if (hyperlink == null || hyperlink.NavigateUri == null) return;
            try
            {
                // A file URI is opened by its local path and any other URI by its absolute form,
                // both through the shell.
                Process.Start(hyperlink.NavigateUri.IsFile ? hyperlink.NavigateUri.LocalPath : hyperlink.NavigateUri.AbsoluteUri);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
            // Set even after a failure, so the click is not passed on to the hyperlink's own
            // handling.
            e.Handled = true;
        }

        #endregion

        #region tool commands

        /// <summary>
        /// Each tool command below only passes a tool type to Dispatcher_SelectSodTool, and their
        /// Enabled handlers always allow them, so these tools stay available while a run is going.
        /// </summary>
        private void DrawRectangle_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Dispatcher_SelectSodTool(SODToolType.Footprint_AddTool);
        }

        private void DrawRectangle_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void EditRectangle_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Dispatcher_SelectSodTool(SODToolType.Footprint_EditTool);
        }

        private void EditRectangle_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void UniteRectangle_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Footprints marked together make the building the runs prepare.
            Dispatcher_SelectSodTool(SODToolType.Footprint_MarkTool);
        }

        private void UniteRectangle_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ViewFootprint_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Dispatcher_SelectSodTool(SODToolType.T_Visibility_Footprint);
        }

        private void ViewFootprint_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void MakeCore_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Dispatcher_SelectSodTool(SODToolType.Make_Core);
        }

        private void MakeCore_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void MakeAddon_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Dispatcher_SelectSodTool(SODToolType.Make_Addon);
        }

        private void MakeAddon_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void DrawFloors_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Dispatcher_SelectSodTool(SODToolType.Draw_Volumetric_Model);
        }

        private void DrawFloors_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ViewFloors_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Dispatcher_SelectSodTool(SODToolType.T_Visibility_VolumeDesign);
        }

        private void ViewFloors_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void View2D3D_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Dispatcher_SelectSodTool(SODToolType.T_Visibility_2D);
        }

        private void View2D3D_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void StructurePick_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Dispatcher_SelectSodTool(SODToolType.Footprint_PickTool);
            // The settings of a picked building and footprint can be applied from now on.
            GridPickedBuildingData.IsEnabled = true;
            GridPickedFootprintData.IsEnabled = true;
            StackPanelPickedAddonStorey.IsEnabled = true;
        }

        private void StructurePick_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ColumnZoneAdd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Dispatcher_SelectSodTool(SODToolType.ColumnZone_AddTool);
        }

        private void ColumnZoneAdd_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ColumnZoneEdit_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Dispatcher_SelectSodTool(SODToolType.ColumnZone_EditTool);
        }

        private void ColumnZoneEdit_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ColumnZoneView_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Dispatcher_SelectSodTool(SODToolType.T_Visibility_ColumnZone);
        }

        private void ColumnZoneView_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ViewStructureOnSketchUp_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Dispatcher_SelectSodTool(SODToolType.T_Visibility_Structure);
        }

        private void ViewStructureOnSketchUp_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// The chosen file's folder is the data folder of the load.
        /// </summary>
        private void LoadDatabase_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var dialog = new OpenFileDialog { Filter = "Database (*.txt)|*.txt|All files (*.*)|*.*" };
            if (dialog.ShowDialog(this) != true) return;
            try
            {
                // The chosen file's folder is passed as the data folder. Only exceptions thrown
                // while starting the load are caught here.
                sgCalculator.DatabaseAsync(dialog.FileName, Path.GetDirectoryName(dialog.FileName));
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        private void LoadDatabase_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            // Loading is refused while IsOptimizationRunning is set, so a running optimisation
            // keeps its database.
            e.CanExecute = !IsOptimizationRunning;
        }

        #endregion
    }
}
