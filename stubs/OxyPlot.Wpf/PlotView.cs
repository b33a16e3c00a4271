// Stand-in for OxyPlot.Wpf's PlotView: a plain control that holds the plot model it is given.
using System.Windows.Controls;

namespace OxyPlot.Wpf
{
    public class PlotView : Control
    {
        public PlotModel Model { get; set; }
    }
}
