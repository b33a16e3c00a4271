/*
 * Shows a topmost message window that fades out before closing. The parameterless constructor
 * builds a 300 ms storyboard animating GridMain's opacity from 1 to 0. Closing cancels the first
 * request and starts that storyboard; its completion sets faded and calls Close again, which then
 * passes. The text-and-caption constructor only fills content and centres the window, so its
 * instances close without fading.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Image = System.Windows.Controls.Image;
using Point = System.Windows.Point;

namespace SODWpfControl
{
    /// <summary>
    /// Interaction logic for TransparentMessage.xaml
    /// </summary>
    public partial class TransparentMessage : Window
    {
        private Storyboard storyboard;
        /// <summary>
        /// False until the fade ends, so the handler cancels every close before that.
        /// </summary>
        private bool faded;

        public TransparentMessage()
        {
            this.InitializeComponent();
            this.Topmost = true;
            this.Closing += new CancelEventHandler(this.TransparentMessage_Closing);
            this.storyboard = new Storyboard();
            TimeSpan duration = TimeSpan.FromMilliseconds(300);
            DoubleAnimation doubleAnimation   = new DoubleAnimation() { From = 1.0, To = 0.0,  Duration = new Duration(duration) };
            doubleAnimation.BeginTime = TimeSpan.FromSeconds(0.0);
            Storyboard.SetTargetName(doubleAnimation, this.GridMain.Name);
            Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath("Opacity", new object[1] { 0 }));
            this.storyboard.Children.Add(doubleAnimation);
            this.storyboard.Completed += (object sender, EventArgs e) => { this.faded = true; this.Close(); };
        }

        /// <summary>
        /// The first close is cancelled while the fade runs; its end closes the window.
        /// </summary>
        private void TransparentMessage_Closing(object sender, CancelEventArgs e)
        {
            if (this.faded) return;
            e.Cancel = true;
            this.storyboard.Begin(this.GridMain);
        }

        public TransparentMessage(string text, string caption)
        {
            this.InitializeComponent();
            this.Title = caption;
            this.TextBlockMessage.Text = text;
            // Centres on the work area using MinHeight, not actual height: a work area from 0 to
            // 1040 with MinHeight 200 gives Top 420.
            this.Top = (SystemParameters.WorkArea.Top + SystemParameters.WorkArea.Bottom) / 2.0 - this.MinHeight / 2.0;
            this.Left = (SystemParameters.WorkArea.Left + SystemParameters.WorkArea.Right) / 2.0 - this.Width / 2.0;
        }

        private void Grid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) => this.Close();
    }
}
