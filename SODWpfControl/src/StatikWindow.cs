using System.ComponentModel;
using System.Windows;

namespace SODWpfControl
{
    /// <summary>
    /// Shows the statics plot of StatikViewModel. It runs on the main window's thread, so closing
    /// only hides it, as the main window does.
    /// </summary>
    public class StatikWindow : Window
    {
        private SODMainWindow sodMainWindow;
        private StatikViewModel statikViewModel;

        public StatikWindow(SODMainWindow aSodMainWindow)
        {
            sodMainWindow = aSodMainWindow;
            statikViewModel = new StatikViewModel();

            Title = "Statik";
            Width = 600;
            Height = 400;
            Content = new OxyPlot.Wpf.PlotView { Model = statikViewModel.Model };

            // The plot is updated with the current beam each time the window is shown.
            IsVisibleChanged += (object sender, DependencyPropertyChangedEventArgs e) =>
            {
                if (IsVisible) statikViewModel.UpdatePlotWithBeam(sodMainWindow);
            };
            Closing += StatikWindow_Closing;
        }

        private void StatikWindow_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            // Unchecking the toggle hides the window through ShowStatikUnchecked.
            sodMainWindow.ToggleButtonShowStatik.IsChecked = false;
            Hide();
        }
    }
}
