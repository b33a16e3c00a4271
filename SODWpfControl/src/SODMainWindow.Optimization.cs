/*
 * Starts an optimisation search for the building marked in the Ruby host, reports its progress and
 * results back to the window, and provides small helpers that build Ruby arrays for drawing beams.
 * A run first reads search settings from the window controls into sodModel. It then synchronously
 * rebuilds the calculator's profile and steel-grade lists on sodAccessDispatcher, and queues
 * PrepareMarkedSODBuildingForOptimization on that same dispatcher. When preparation completes, its
 * handler passes any built SODBuilding to sgCalculator on the window's Dispatcher, and the
 * calculator reports back through ProgressChanged and SgCalculateCompleted. IsOptimizationRunning
 * is shared state: it is set at start, cleared on early exits, when preparation yields no
 * building, and when the calculator completes, and it gates the Stop command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Xceed.Wpf.Toolkit;
using SgEngine;
using SODModel;
using System.Runtime.InteropServices;

namespace SODWpfControl
{
    /// <summary>
    /// optimisation runs: preparation of the marked building, the search and its event handlers
    /// </summary>
    public partial class SODMainWindow : Window
    {
        #region UI Event Handlers

        /// <summary>
        /// Starts a fresh search with the given population size and generation count. All settings
        /// are read from the window controls on the calling thread and written to sodModel before
        /// any dispatcher work, so both the preparation step and the calculator see this run's
        /// values.
        /// </summary>
        private void SgRunBenchmark_Execution_With_PSize_NGeneration(uint psize, uint ngeneration)
        {
            try
            {
                Dispatcher_Ruby_Invoke("sod_IsOptimizationRunning");
                // Set before validation so the Stop command is enabled at once; a return below
                // that does not start the search must clear it again.
                this.IsOptimizationRunning = true;

                double mutationProbability = this.SliderMutationProbability.Value;
                double crossoverProbability = this.SliderCrossoverProbability.Value;

                bool isProppedStructure = this.checkBox_Propped.IsChecked ?? false;

                string selectedFloorsValue = this.CheckListBoxFloorType.SelectedValue;
                // The checklist box reports its checked items as one string joined by its
                // Delimiter, and RemoveEmptyEntries drops the empty pieces that an empty selection
                // would give. For example, with delimiter "," the string "1,3" gives [1, 3]. A
                // non-numeric entry makes Convert.ToInt32 throw, and that exception lands in the
                // catch below.
                string[] selectedFloors = selectedFloorsValue.Split(new string[] { CheckListBoxFloorType.Delimiter }, StringSplitOptions.RemoveEmptyEntries);
                List<int> possibleFloors = selectedFloors.Select(aValue => Convert.ToInt32(aValue)).ToList();
                // With no floor type the search has nothing to choose from, so the run stops here
                // before the model is touched.
                if (possibleFloors.Count == 0)
                {
                    AutoClosingMessageBox.Show("Please select at least one Floor Type.", "SOD Message", 5000);
                    this.IsOptimizationRunning = false;
                    return;
                }

                bool hasIPEColumn = this.CheckBoxColumnUsingIPE.IsChecked ?? false;
                bool hasHEMColumn = this.CheckBoxColumnUsingHEM.IsChecked ?? false;

                bool enableTransversePrimaryBeam = this.CheckBoxPrimaryDirectionTransverse.IsChecked ?? false;
                bool enableLongitudinalPrimaryBeam = this.CheckBoxPrimaryDirectionLongitudinal.IsChecked ?? false;

                bool usingS235 = this.CheckBoxSteelGradeS235.IsChecked ?? false;
                bool usingS355 = this.CheckBoxSteelGradeS355.IsChecked ?? false;
                bool usingS460 = this.CheckBoxSteelGradeS460.IsChecked ?? false;

                // Primary directions are passed as enum integers. With both boxes checked the list
                // holds Transverse then Longitudinal; with neither checked it stays empty.
                var possiblePDirs = new List<int>();
                if (enableTransversePrimaryBeam)
                    possiblePDirs.Add((int)PrimaryDirection.Transverse);
                if (enableLongitudinalPrimaryBeam)
                    possiblePDirs.Add((int)PrimaryDirection.Longitudinal);

                // These setters must run before preparation, which copies
                // ModelPossiblePrimaryDirections onto every bar it builds.
                this.sodModel.PopulationSize(psize);
                this.sodModel.NofGenerations(ngeneration);
                this.sodModel.MutationProbability(mutationProbability);
                this.sodModel.CrossoverProbability(crossoverProbability);
                this.sodModel.IsProppedConstruction(isProppedStructure);
                this.sodModel.PossibleFloorTypes(possibleFloors);
                this.sodModel.ModelPossiblePrimaryDirections(possiblePDirs);
                // SetSodModelWeights takes the model by ref, so it can replace the sodModel field
                // itself and not only change its contents.
                SetSodModelWeights(ref this.sodModel);
                  
                // Invoke blocks until the calculator's active lists have been rebuilt on
                // sodAccessDispatcher, so they are in place before preparation is queued there.
                // Primary girders are built with all four families enabled and secondary girders
                // with only the first two. Columns always use the middle two families, plus IPE
                // and HEM when those boxes are checked.
                this.sodAccessDispatcher.Invoke(DispatcherPriority.Normal, new Action( () => {
                    this.sgCalculator.BuildActivePrimaryGirderProfileList(true, true, true, true);
                    this.sgCalculator.BuildActiveSecondaryGirderProfileList(true, true, false, false);
                    this.sgCalculator.BuildActiveColumnProfileList(hasIPEColumn, true, true, hasHEMColumn);

                    // Steel grades enter as their numeric values in S235, S355, S460 order. Only
                    // checked grades are included, so with none checked the list is empty.
                    var steelGradeList = new List<double>();
                    if (usingS235) steelGradeList.Add(235.0);
                    if (usingS355) steelGradeList.Add(355.0);
                    if (usingS460) steelGradeList.Add(460.0);

                    this.sgCalculator.BuildActiveSteelGradeList(steelGradeList);
                }));

                // Copied into a field because PrepareMarkedSODBuildingForOptimization runs later
                // on sodAccessDispatcher. That method uses this delimiter to split each
                // footprint's selectedColumnSpacing text, so it reads a plain string instead of
                // the control.
                this._checklistboxDelimiter = CheckListBoxColumnSpacing.Delimiter;

                // Preparation runs asynchronously on the model dispatcher. The Completed handler
                // receives the same operation so it can read the built SODBuilding or null.
                // It is queued inactive and made runnable only after the handler is attached.
                var dispatcherOperation = this.sodAccessDispatcher.BeginInvoke(DispatcherPriority.Inactive, new Func<SODBuilding>(this.PrepareMarkedSODBuildingForOptimization));
                dispatcherOperation.Completed += new EventHandler((object s, EventArgs args) => this.GetMarkedBarsCompleted_SearchForOptimizedStructure(dispatcherOperation));
                dispatcherOperation.Priority = DispatcherPriority.Normal;
            }
            catch(Exception ex)
            {
                // A setup failure clears the flag and posts the report to sodAccessDispatcher with
                // BeginInvoke, so this method returns before rb_raise runs.
                this.IsOptimizationRunning = false;
                this.sodAccessDispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => rb_raise("in SgRunBenchmark_Execution_With_PSize_NGeneration: " + ex.Message)));
            }
        }

        /// <summary>
        /// Follows the same setup as SgRunBenchmark_Execution_With_PSize_NGeneration, with two
        /// differences. The request is dropped when psize differs from the model's current
        /// population size, and completion goes to SgCalculateAsyncRunNext instead of
        /// SgCalculateAsync. The floor-type check comes before the population check, so an empty
        /// floor selection still shows its message.
        /// </summary>
        private void SgRun_Execution_With_PSize_NGeneration_RunNext(uint psize, uint ngeneration)
        {
            try
            {
                Dispatcher_Ruby_Invoke("sod_IsOptimizationRunning");
                this.IsOptimizationRunning = true;

                double mutationProbability = this.SliderMutationProbability.Value;
                double crossoverProbability = this.SliderCrossoverProbability.Value;

                bool isProppedStructure = this.checkBox_Propped.IsChecked ?? false;

                string selectedFloorsValue = this.CheckListBoxFloorType.SelectedValue;
                string[] selectedFloors = selectedFloorsValue.Split(new string[] { CheckListBoxFloorType.Delimiter }, StringSplitOptions.RemoveEmptyEntries);
                List<int> possibleFloors = selectedFloors.Select(aValue => Convert.ToInt32(aValue)).ToList();
                if (possibleFloors.Count == 0)
                {
                    AutoClosingMessageBox.Show("Please select at least one Floor Type.", "SOD Message", 5000);
                    this.IsOptimizationRunning = false;
                    return;
                }

                bool hasIPEColumn = this.CheckBoxColumnUsingIPE.IsChecked ?? false;
                bool hasHEMColumn = this.CheckBoxColumnUsingHEM.IsChecked ?? false;

                bool enableTransversePrimaryBeam = this.CheckBoxPrimaryDirectionTransverse.IsChecked ?? false;
                bool enableLongitudinalPrimaryBeam = this.CheckBoxPrimaryDirectionLongitudinal.IsChecked ?? false;

                bool usingS235 = this.CheckBoxSteelGradeS235.IsChecked ?? false;
                bool usingS355 = this.CheckBoxSteelGradeS355.IsChecked ?? false;
                bool usingS460 = this.CheckBoxSteelGradeS460.IsChecked ?? false;

                var possiblePDirs = new List<int>();
                if (enableTransversePrimaryBeam)
                    possiblePDirs.Add((int)PrimaryDirection.Transverse);
                if (enableLongitudinalPrimaryBeam)
                    possiblePDirs.Add((int)PrimaryDirection.Longitudinal);

                // A RunNext request is ignored unless its population size matches the one already
                // set on the model; nothing runs, so the flag is cleared again.
                if (!(this.sodModel.PopulationSize() == psize))
                {
                    this.IsOptimizationRunning = false;
                    return;
                }

                // This writes back the value just checked as equal; the other settings may differ
                // from the previous run.
                this.sodModel.PopulationSize(psize);
                this.sodModel.NofGenerations(ngeneration);
                this.sodModel.MutationProbability(mutationProbability);
                this.sodModel.CrossoverProbability(crossoverProbability);
                this.sodModel.IsProppedConstruction(isProppedStructure);
                this.sodModel.PossibleFloorTypes(possibleFloors);
                this.sodModel.ModelPossiblePrimaryDirections(possiblePDirs);
                SetSodModelWeights(ref this.sodModel);
                  
                this.sodAccessDispatcher.Invoke(DispatcherPriority.Normal, new Action( () => {
                    this.sgCalculator.BuildActivePrimaryGirderProfileList(true, true, true, true);
                    this.sgCalculator.BuildActiveSecondaryGirderProfileList(true, true, false, false);
                    this.sgCalculator.BuildActiveColumnProfileList(hasIPEColumn, true, true, hasHEMColumn);

                    var steelGradeList = new List<double>();
                    if (usingS235) steelGradeList.Add(235.0);
                    if (usingS355) steelGradeList.Add(355.0);
                    if (usingS460) steelGradeList.Add(460.0);

                    this.sgCalculator.BuildActiveSteelGradeList(steelGradeList);
                }));

                this._checklistboxDelimiter = CheckListBoxColumnSpacing.Delimiter;

                var dispatcherOperation = this.sodAccessDispatcher.BeginInvoke(DispatcherPriority.Inactive, new Func<SODBuilding>(this.PrepareMarkedSODBuildingForOptimization));
                // Completion is routed to the RunNext handler, which starts the calculator's
                // follow-on run.
                dispatcherOperation.Completed += new EventHandler((object s, EventArgs args) => this.GetMarkedBarsCompleted_SearchForOptimizedStructure_RunNext(dispatcherOperation));
                dispatcherOperation.Priority = DispatcherPriority.Normal;
            }
            catch(Exception ex)
            {
                this.IsOptimizationRunning = false;
                this.sodAccessDispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => rb_raise("in SgRun_Execution_With_PSize_NGeneration_RunNext: " + ex.Message)));
            }
        }

        /// <summary>
        /// Runs when the queued preparation finishes. Result holds the SODBuilding returned by
        /// PrepareMarkedSODBuildingForOptimization, or null when a required Ruby value was nil or
        /// an exception was caught there.
        /// </summary>
        private void GetMarkedBarsCompleted_SearchForOptimizedStructure(DispatcherOperation dispatcherOperation)
        {
            try
            {
                var computationResult = dispatcherOperation.Result;

                if (computationResult is SODBuilding building)
                {
                    // The calculator is started through the window's own Dispatcher, not
                    // sodAccessDispatcher, and Invoke waits until the start call returns. sodWatch
                    // is restarted here, so the elapsed time covers only the search and not the
                    // preparation.
                    Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => {
                        try
                        {
                            this.sodWatch = Stopwatch.StartNew();
                            this.sgCalculator.SgCalculateAsync(building);
                        }
                        catch (Exception ex)
                        {
                            rb_raise("excuting sgCalculator.SgCalculateAsync(building);: " + ex.Message);
                        }
                    }));
                }
                else
                {
                    // A null result means no search starts, so the run flag is cleared here; this
                    // path shows no message.
                    this.IsOptimizationRunning = false;
                }
            }
            catch(Exception ex)
            {
                rb_raise("in GetMarkedBarsCompleted_SearchForOptimizedStructure: " + ex.Message);          
            }
        }

        /// <summary>
        /// As in the first-run handler, a null result marks the run as stopped.
        /// </summary>
        private void GetMarkedBarsCompleted_SearchForOptimizedStructure_RunNext(DispatcherOperation dispatcherOperation)
        {
            try
            {
                var computationResult = dispatcherOperation.Result;

                if (computationResult is SODBuilding building)
                {
                    Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        try
                        {
                            // Unlike the first-run handler, this one does not touch sodWatch.
                            this.sgCalculator.SgCalculateAsyncRunNext(building);
                        }
                        catch (Exception ex)
                        {
                            rb_raise("excuting sgCalculator.SgCalculateAsyncRunNext(building): " + ex.Message);
                        }
                    }));
                }
                else
                {
                    this.IsOptimizationRunning = false;
                }
            }
            catch (Exception ex)
            {
                rb_raise("in GetMarkedBarsCompleted_SearchForOptimizedStructure_RunNext: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds the SODBuilding to optimise from the Ruby host's marked building, with one bar
        /// per marked footprint, and runs on sodAccessDispatcher. It returns null as soon as a
        /// required Ruby value is nil, and also after reporting an exception; the caller treats
        /// null as nothing to run. Plan lengths arrive in metres and are multiplied by 1000 for the
        /// bar geometry.
        /// </summary>
        private SODBuilding PrepareMarkedSODBuildingForOptimization()
        {
            try
            {
                var buildingRubyObj = sod_call_method("sod_get_marked_building");
                // Qnil is Ruby nil. Any missing required value aborts the whole preparation
                // instead of skipping one item.
                if (buildingRubyObj == Qnil)
                    return null;

                var buildingGuidRubyStr = sod_get_attribute(buildingRubyObj, "guid");
                if (buildingGuidRubyStr == Qnil)
                    return null;

                var buildingGuid = this.RString2SystemGuid(buildingGuidRubyStr);

                // The new building is attached to sodModel before the heights and footprints are
                // read. sodBuilding is then fetched back from the model, so bars are added to the
                // instance the model holds.
                this.sodModel.SodBuilding(new SODBuilding(sodModel, buildingGuid));
                var sodBuilding = this.sodModel.SodBuilding();

                var roomHeightRubyStr = sod_get_attribute(buildingRubyObj, "roomHeight");
                var constHeightRubyStr = sod_get_attribute(buildingRubyObj, "constHeight");
                var otherHeightRubyStr = sod_get_attribute(buildingRubyObj, "otherHeight");

                if (roomHeightRubyStr == Qnil || constHeightRubyStr == Qnil || otherHeightRubyStr == Qnil)
                    return null;

                var roomHeight = this.RStr2Int32(roomHeightRubyStr);
                var constHeight = this.RStr2Int32(constHeightRubyStr);
                var otherHeight = this.RStr2Int32(otherHeightRubyStr);

                    // The three heights are stored on the model itself, not on the building.
                    this.sodModel.RoomHeight(roomHeight);
                    this.sodModel.ConstrutHeight(constHeight);
                    this.sodModel.FlexibilityHeight(otherHeight);

                // The Ruby side returns an array of marked footprint objects. An empty array
                // yields a building with no bars, not null.
                var markedFPArrayRubyObj = sod_call_method("sod_prepare_marked_footprints_for_optimization");
                if (markedFPArrayRubyObj == Qnil)
                    return null;

                var markedFPCount = rb_ary_length(markedFPArrayRubyObj);

                // Each iteration adds one bar. A nil value in any footprint returns null for the
                // whole building, even after earlier bars were added.
                for (int i = 0; i < markedFPCount; ++i)
                {
                    var markedFPRbObj = rb_ary_entry(markedFPArrayRubyObj, i);
                    var layoutType = sod_get_attribute(markedFPRbObj, "sod_layout_type");
                    var fpGuidRubyStr = sod_get_attribute(markedFPRbObj, "guid");

                    if (fpGuidRubyStr == Qnil)
                        return null;

                    var fpGuid = this.RString2SystemGuid(fpGuidRubyStr);  
                    var fpFaceRbObj = sod_get_footprint_face(markedFPRbObj);  
                    
                    if (fpFaceRbObj == Qnil)
                        return null;

                    var facadeWidthRbObjStr = sod_get_attribute(markedFPRbObj, "facadeWidth");
                    var nofStoreysRbObjStr = sod_get_attribute(markedFPRbObj, "nofStoreys");
                    var selectedColumnSpacingArrayRbObjStr = sod_get_attribute(markedFPRbObj, "selectedColumnSpacing");

                    if (facadeWidthRbObjStr == Qnil || nofStoreysRbObjStr == Qnil || selectedColumnSpacingArrayRbObjStr == Qnil)
                        return null;

                    var facadeWidth = this.RStr2Int32(facadeWidthRbObjStr);
                    var nofStoreys = this.RStr2Int32(nofStoreysRbObjStr);
                    // The raw attribute text is split with the delimiter saved by the run method.
                    // For example, with delimiter "," the text "6000,7500" becomes [6000, 7500].
                    var selectedColumnSpacingString = StringValuePtr(selectedColumnSpacingArrayRbObjStr);

                    if (selectedColumnSpacingString == null)
                        return null;

                    var selectedColumnSpacings = selectedColumnSpacingString.Split(new string[] { this._checklistboxDelimiter }, StringSplitOptions.RemoveEmptyEntries);
                    var _selectedColumnSpacing = selectedColumnSpacings.Select(aValue => Convert.ToInt32(aValue)).ToList();

                    // Exactly four corners are read per face, at indices 0 to 3. They are then
                    // flattened to z = 0, so only their plan positions count.
                    var vertexRbObjs = new ulong[4];
                    for (int j = 0; j < 4; j++)
                    {
                        vertexRbObjs[j] = get_footprint_face_vertex_pos(fpFaceRbObj, markedFPRbObj, j, false);
                        if (vertexRbObjs[j] == Qnil)
                            return null;
                    }

                    var vertexes = vertexRbObjs.Select(fp_p => Point3D.NewPoint3D(get_point_x(fp_p), get_point_y(fp_p), 0.0)).ToArray();

                    SODBar _newBar = null;
                    double design_l = 0.0, design_w = 0.0;

                    // When the layout type equals cStr_SOD_Footprint, the face is measured from
                    // vertex 0: edge 0–1 gives the length and edge 0–3 the width. Any other layout
                    // goes to the quad branch, which uses the bounding box of all four corners.
                    if (RubyExtension.to_s(layoutType) == SODWpfControl.SODMainWindow.cStr_SOD_Footprint)
                    {
                        design_l = vertexes[0].distanceTo(vertexes[1]);
                        design_w = vertexes[0].distanceTo(vertexes[3]);

                        // The unsnapped lengths are kept in metres for design_l and design_w
                        // before the millimetre conversion below.
                        var _design_l = design_l;
                        var _design_w = design_w;

                        // With a facade width, the length in millimetres is rounded and then
                        // truncated to whole facade widths. For example, 12.34 m gives 12340, and
                        // 12340 / 1350 = 9 by integer division, so design_l becomes 12150. A zero
                        // facade width would make the division fail, so that case only converts
                        // the units.
                        if (facadeWidth != 0)
                        {
                            var xIntDiv = Convert.ToInt32(Math.Round(design_l * 1000.0)) / facadeWidth;
                            design_l = (1.0 * facadeWidth * xIntDiv);
                        }
                        else
                        {
                            design_l *= 1000.0;
                        }

                        // The width is converted to millimetres but never snapped to facade
                        // widths.
                        design_w *= 1000.0;

                        _newBar = new SODBar(new Rectangle(design_l, design_w), fpGuid);
                        _newBar.design_l = _design_l;
                        _newBar.design_w = _design_w;
                    }
                    else
                    {
                        // Corners are stored as x,y pairs in millimetres in vertex order, [x0, y0,
                        // x1, y1, ...]. RectangleQuad receives the corners themselves, not their
                        // extents.
                        var pCoords = new double[8];

                        for (int ip = 0; ip < 4; ++ip)
                        {
                            pCoords[ip * 2 + 0] = vertexes[ip].x * 1000.0;
                            pCoords[ip * 2 + 1] = vertexes[ip].y * 1000.0;
                        }

                        double xMin, xMax, yMin, yMax;

                        // GetMinMax gives the axis-aligned bounding box, so for a rotated
                        // footprint design_l and design_w are the box extents in x and y, not the
                        // edge lengths.
                        SgEngine.RbManagedHelper.GetMinMax(pCoords, out xMin, out xMax, out yMin, out yMax);

                        design_l = xMax - xMin;
                        design_w = yMax - yMin;

                        // The design size is kept in metres, as in the footprint branch.
                        var _design_l = design_l / 1000.0;
                        var _design_w = design_w / 1000.0;

                        if (facadeWidth != 0)
                        {
                            // These coordinates are already in millimetres, so the length is
                            // snapped to whole facade widths without another conversion.
                            var xIntDiv = Convert.ToInt32(Math.Round(design_l)) / facadeWidth;
                            design_l = (1.0 * facadeWidth * xIntDiv);
                        }

                        _newBar = new SODBarQuad(new RectangleQuad(pCoords), fpGuid);
                        _newBar.design_l = _design_l;
                        _newBar.design_w = _design_w;
                    }

                    // These settings apply to both branches; every bar gets the primary directions
                    // that the run method set on the model.
                    _newBar.SelectedColumnSpacing(_selectedColumnSpacing);
                    _newBar.FacadeWidth(facadeWidth);
                    _newBar.No_of_stories(nofStoreys);
                    _newBar.PossiblePrimaryDirections(this.sodModel.ModelPossiblePrimaryDirections());

                    // Column zones run across the bar's width in millimetres. They always open
                    // with a zone at 0 and close with one at design_w, and each interior zone
                    // comes from the clmNmin/clmNmax attributes multiplied by 1000. A zone count
                    // other than 0, 1 or 2 leaves the zones unset.
                    switch(this.RStr2Int32(sod_get_attribute(markedFPRbObj, "nofColumnZones")))
                    {
                        case 0:
                        {
                            _newBar.ColumnZones(new List<ColumnZone>()
                            {
                                ColumnZone.NewColumnZone( (0.0)      , (0.0)      ),
                                ColumnZone.NewColumnZone( (design_w) , (design_w) )
                            });
                        }
                            break;
                        case 1:
                        {
                            // For example, clm0min 2.5 and clm0max 3.0 give an interior zone from
                            // 2500 to 3000.
                            var clm0min = this.RStr2Dbl(sod_get_attribute(markedFPRbObj, "clm0min")) * 1000.0;
                            var clm0max = this.RStr2Dbl(sod_get_attribute(markedFPRbObj, "clm0max")) * 1000.0;

                            _newBar.ColumnZones(new List<ColumnZone>() {
                                ColumnZone.NewColumnZone( (0.0)     , (0.0)      ),
                                ColumnZone.NewColumnZone( (clm0min) , (clm0max)  ),
                                ColumnZone.NewColumnZone( (design_w), (design_w) )
                            });
                        }
                            break;
                        case 2:
                        {
                            var clm0min = this.RStr2Dbl(sod_get_attribute(markedFPRbObj, "clm0min")) * 1000.0;
                            var clm0max = this.RStr2Dbl(sod_get_attribute(markedFPRbObj, "clm0max")) * 1000.0;

                            var clm1min = this.RStr2Dbl(sod_get_attribute(markedFPRbObj, "clm1min")) * 1000.0;
                            var clm1max = this.RStr2Dbl(sod_get_attribute(markedFPRbObj, "clm1max")) * 1000.0;

                            _newBar.ColumnZones(new List<ColumnZone>()
                            {
                                ColumnZone.NewColumnZone( (0.0)     , (0.0)     ),
                                ColumnZone.NewColumnZone( (clm0min) , (clm0max) ),
                                ColumnZone.NewColumnZone( (clm1min) , (clm1max) ),
                                ColumnZone.NewColumnZone( (design_w), (design_w))
                            });
                        }
                            break;
                    }
   
                    sodBuilding.AddSodBar(_newBar);
                    sodBuilding.AddSelfToBars();
                }

                return sodBuilding;
            }
            catch (Exception ex)
            {
                // The error is reported to Ruby and null is returned, so the Completed handler
                // clears the run flag.
                rb_raise("in PrepareMarkedSODBuildingForOptimization: " + ex.Message);
                return null;
            }
        }

        private void SgRunContinuously_Executed(object sender, ExecutedRoutedEventArgs e)
        {

        }

        /// <summary>
        /// The continuous-run command is always disabled, and its execute handler does nothing.
        /// </summary>
        private void SgRunContinuously_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = false;
        }

        /// <summary>
        /// Requests cancellation from the calculator. This handler leaves IsOptimizationRunning
        /// set; the Cancelled branch of SgCalculator_SgCalculateCompleted is where the flag is
        /// cleared.
        /// </summary>
        private void SgStop_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                this.sgCalculator.CancelAsync();
                this.sodWatch.Stop();
            }
            catch (Exception ex)
            {
                rb_raise("in SgStop_Executed: " + ex.Message);
            }
        }

        /// <summary>
        /// Stop is available only while a run is marked as running.
        /// </summary>
        private void SgStop_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = this.IsOptimizationRunning;
        }   

        #endregion

        #region SgCalculator Event Handlers

        /// <summary>
        /// Handles progress reports from sgCalculator. The cast requires UserState to be a Guid;
        /// anything else throws and is reported through rb_raise. A plain report only moves the
        /// progress bar, while SgCalculateProgressChangedEventArgs also carries intermediate
        /// solutions that refresh the result records.
        /// </summary>
        private void SgCalculator_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                var userGuidState = (Guid)e.UserState;

                if (e is SgCalculateProgressChangedEventArgs)
                {
                    var eProgress = e as SgCalculateProgressChangedEventArgs;
                    this.ProgressBarOpt.Value = Convert.ToDouble(eProgress.ProgressPercentage);

                    this.UpdateRecodesUIWithResults(eProgress.Solutions);
                }
                else
                {
                    this.ProgressBarOpt.Value = Convert.ToDouble(e.ProgressPercentage);
                }
            }
            catch (Exception ex)
            {
                rb_raise("in SgCalculator_ProgressChanged: " + ex.Message);
            }
        }

        /// <summary>
        /// Each of the three outcomes clears the run flag, and only success refreshes the records
        /// with the final Results. Cancelled is checked before Error, so a cancelled run that also
        /// carries an error shows only the cancel message.
        /// </summary>
        private void SgCalculator_SgCalculateCompleted(object sender, SgCalculateCompletedEventArgs e)
        {
            try
            {
                this.sodWatch.Stop();

                var userGuidState = (Guid)e.UserState;

                if (e.Cancelled)
                {
                    AutoClosingMessageBox.Show("Optimization is Canceled", "SOD Message", 3000);
                    this.IsOptimizationRunning = false;
                }

                else if (e.Error != null)
                {
                    AutoClosingMessageBox.Show("Error occurred during optimization", "SOD Message", 300000);
                    this.IsOptimizationRunning = false;
                }

                else
                {
                    UpdateRecodesUIWithResults(e.Results);

                    this.IsOptimizationRunning = false;
                    AutoClosingMessageBox.Show("Optimization is finished", "SOD Message", 1000);
                }
            }
            catch (Exception ex)
            {
                rb_raise("in SgCalculator_SgCalculateCompleted: " + ex.Message);
            }
        }  
        #endregion

        #region Utility Functions

        /// <summary>
        /// Packs one beam for the Ruby side as [[x0,y0,z0], [x1,y1,z1], rot, just, vjust, fl,
        /// dictionary]; the last five values are passed through as given. The leading count passed
        /// to rb_ary_new3 must equal the number of values that follow it, which is 3 and 7 here.
        /// </summary>
        private ulong build_one_beam_coords_array(Point3D p0, Point3D p1, ulong rot, ulong just, ulong vjust, ulong fl, ulong dictionary)
        {
            var p0_arr = rb_ary_new3(3, rb_float_new(p0.x), rb_float_new(p0.y), rb_float_new(p0.z));
            var p1_arr = rb_ary_new3(3, rb_float_new(p1.x), rb_float_new(p1.y), rb_float_new(p1.z));

            return rb_ary_new3(7, p0_arr, p1_arr, rot, just, vjust, fl, dictionary);
        }

        /// <summary>
        /// Builds a six-entry Ruby array in positional order: h, b, tf, tw and the total design
        /// length as floats, then the section name as a string.
        /// </summary>
        private ulong build_H_prof_array(SgEngine.ProfGeom pf, double totalDesignLength, string sectionName)
        {
            return rb_ary_new3(6, rb_float_new(pf.h),
                                  rb_float_new(pf.b), 
                                  rb_float_new(pf.tf),
                                  rb_float_new(pf.tw), 
                                  rb_float_new(totalDesignLength),
                                  rb_string(sectionName));
        }

        /// <summary>
        /// Forwards the guid and the beams array to Ruby's sod_draw_beams and returns its Ruby
        /// result.
        /// </summary>
        private ulong sod_draw_beams(ulong r_guid, ulong beams)
        {
            return sod_call_method("sod_draw_beams", r_guid, beams);
        }

        private void sod_draw_beams_start()
        {
            // Replaces any earlier sodBeamsArrayWait4Draw with a new, empty Ruby array.
            sodBeamsArrayWait4Draw = rb_ary_new();
        }


        #endregion
    }
}
