/*
 * Holds the layout-tool commands and the drawing and export of a solution picked from the recorded
 * solutions grid. The tool commands only pass a tool type to Dispatcher_SelectSodTool. Drawing
 * runs the model draw on sodAccessDispatcher from a background task and reports its progress back
 * to the window's progress bar. Export builds a default file name from the chosen result and opens
 * a ResultWindow with a flow document made from it.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Automation;
using Microsoft.Win32;
using System.Threading.Tasks;

namespace SODWpfControl
{
    /// <summary>
    /// layout tool commands, and drawing and export of a recorded solution
    /// </summary>
    public partial class SODMainWindow : Window
    {
        /// <summary>
        /// The tool commands can always run and only pick which tool the dispatcher switches to.
        /// </summary>
        private void MakeLayout_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Dispatcher_SelectSodTool(SODToolType.Make_QuadLayout);
        }

        private void MakeLayout_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void QuadAxisRealign_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Dispatcher_SelectSodTool(SODToolType.QuadAxisRealign);
        }

        private void QuadAxisRealign_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ViewAddon_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Dispatcher_SelectSodTool(SODToolType.T_Visibility_Addon);
        }

        private void ViewAddon_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Runs only for a valid grid selection, and awaits the draw so the UI thread stays free
        /// while it runs.
        /// </summary>
        private async void DrawStructureOnSketchUp_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var index = this.RecordedsolutionsDatagrid.SelectedIndex;
            // SelectedIndex is -1 with no selection, and the upper bound guards against a
            // selection outside the list.
            if (index >= 0 && recordSolutions.Count >= 1 && index < recordSolutions.Count)
            {
                var _sgResult = recordSolutions[index];

                // track progress of draw
                var progress = new Progress<int>();
                progress.ProgressChanged += (s, percent) => this.Dispatcher.Invoke(() =>
                {
                    // Any value below 100 shows "Drawing" in black, and 100 or more shows
                    // "Finished" in white.
                    if (percent < 100)
                    {
                        ProgressBarDrawStructureText.Text = "Drawing";
                        ProgressBarDrawStructureText.Foreground = Brushes.Black;
                    }
                    else
                    {
                        ProgressBarDrawStructureText.Text = "Finished";
                        ProgressBarDrawStructureText.Foreground = Brushes.White;
                    }
                    ProgressBarDrawStructure.Value = percent;
                });
                await call_sod_draw_structure_model(_sgResult, progress);
            }

        }

        /// <summary>
        /// Task.Run waits on a synchronous Invoke, so the task ends only when the draw on
        /// sodAccessDispatcher's thread returns. Draw errors are shown in a MessageBox and do not
        /// fault the task.
        /// </summary>
        Task call_sod_draw_structure_model(SODModel.SgBuildingResult buildingResult, IProgress<int> progress)
        {
            return Task.Run(() =>
            {

                sodAccessDispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                {
                    try
                    {
                        sod_draw_structure_model(buildingResult, progress);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                        return;
                    }
                }));

            });
        }

        private void DrawStructureOnSketchUp_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            // Draw is allowed only when no optimization is running and a recorded solution is
            // selected.
            e.CanExecute = (IsOptimizationRunning == false) && (recordSolutions.Count > 0) && (this.RecordedsolutionsDatagrid.SelectedIndex >= 0);
        }

        private void ExportResult_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var index = this.RecordedsolutionsDatagrid.SelectedIndex;
            if (index >= 0 && recordSolutions.Count >= 1 && index < recordSolutions.Count)
            {
                var _sgResult = recordSolutions[index];

                // For example, three bars with SG_Obj_Default give "bar012_EPD", and six or more
                // bars give "bar01234more".
                var defaultFileName = "bar";
                if (_sgResult.barResults.Length == 1) defaultFileName += "0";
                else if (_sgResult.barResults.Length == 2) defaultFileName += "01";
                else if (_sgResult.barResults.Length == 3) defaultFileName += "012";
                else if (_sgResult.barResults.Length == 4) defaultFileName += "0123";
                else if (_sgResult.barResults.Length == 5) defaultFileName += "01234";
                else if (_sgResult.barResults.Length >= 6) defaultFileName += "01234more";
                if (_sgResult.objectiveOption == SgResources.SgObjective.SG_Obj_Default) defaultFileName += "_EPD";
                else if (_sgResult.objectiveOption == SgResources.SgObjective.SG_Obj_Epd) defaultFileName += "_eco";
                else if (_sgResult.objectiveOption == SgResources.SgObjective.SG_Obj_UserDefined) defaultFileName += "_UD";
                else defaultFileName += "_XX";
                // Length, width and storeys come from the first bar, so this step needs barResults
                // to have at least one entry.
                defaultFileName += "_l" + _sgResult.barResults[0].l + "_w" + _sgResult.barResults[0].w;
                // The "#" format rounds to a whole number, and a zero storey count gives an empty
                // string.
                defaultFileName += "_s" + _sgResult.barResults[0].r_nofStoreys.ToString("#");
                defaultFileName += "_h" + _sgResult.actual_construct_height;
                // "e6" gives six decimals in scientific form, so 1234.5 becomes "1.234500e+003".
                defaultFileName += "_epd" + "-" + _sgResult.epd_score.ToString("e6") + "_ud" + "-" + _sgResult.ud_score.ToString("e6") + "_";
                // filename_statik is added to the end of the generated prefix to form the window's
                // default file name.
                var win = new ResultWindow(CreateResultFlowDocument(_sgResult), defaultFileName + _sgResult.filename_statik);
                win.Show();
            }
        }

        /// <summary>
        /// Export uses the same rule as drawing.
        /// </summary>
        private void ExportResult_Enabled(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (IsOptimizationRunning == false) && (recordSolutions.Count > 0) && (this.RecordedsolutionsDatagrid.SelectedIndex >= 0);
        }
    }
}
