/*
 * Holds an OxyPlot PlotModel with one hidden bottom linear axis, and on request fetches the
 * selected beam from the main window and shows its TheMaxMs value in a message box.
 */
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using SODModel;
using System;
using System.Windows;
using System.Windows.Media.Media3D;

namespace SODWpfControl
{
    public class StatikViewModel
    {
        public PlotModel Model { get; private set; }

        public StatikViewModel()
        {
            Model = new PlotModel();
            var structureColumnAxis = new LinearAxis() { TickStyle = TickStyle.None, Position = AxisPosition.Bottom, IsAxisVisible=false };

            Model.Axes.Add(structureColumnAxis);
        }

        public async void UpdatePlotWithBeam(SODMainWindow mainWindow)
        {
            if (mainWindow == null) return;
            // A null window skips everything; at this await the async void method returns to its
            // caller.
            var beam = await mainWindow.GetSelectedBeam();

            double theMaxMs = beam.TheMaxMs();
            MessageBox.Show("",beam.TheMaxMs().ToString());

        }

    }

}
