/*
 * Shows a FlowDocument in a scrolling viewer under a Save button docked at the top, with the
 * suggested file name as the window title. Save writes the whole document as RTF or XAML,
 * depending on the chosen filter.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Win32;

namespace SODWpfControl
{
    /// <summary>
    /// Shows the report of one solution and saves it under the name ExportResult suggests.
    /// </summary>
    public class ResultWindow : Window
    {
        /// <summary>
        /// Save writes this same instance, so the saved file holds what the viewer shows.
        /// </summary>
        private FlowDocument resultDocument;
        private string defaultFileName;

        public ResultWindow(FlowDocument aResultDocument, string aDefaultFileName)
        {
            resultDocument = aResultDocument;
            defaultFileName = aDefaultFileName;

            Title = aDefaultFileName;
            Width = 800;
            Height = 900;

            var buttonSave = new Button { Content = "Save" };
            buttonSave.Click += ButtonSave_Click;
            var root = new DockPanel();
            DockPanel.SetDock(buttonSave, Dock.Top);
            root.Children.Add(buttonSave);
            // Added last, so the DockPanel lets it fill the space below the button.
            root.Children.Add(new FlowDocumentScrollViewer { Document = resultDocument });
            Content = root;
        }

        private void ButtonSave_Click(object sender, RoutedEventArgs e)
        {
            // The extension is added here, because the default name itself contains dots.
            var dialog = new SaveFileDialog { FileName = defaultFileName + ".rtf", DefaultExt = ".rtf", Filter = "Rich Text (*.rtf)|*.rtf|XAML (*.xaml)|*.xaml" };
            // ShowDialog returns false or null on cancel or close, and then nothing is written.
            if (dialog.ShowDialog(this) != true) return;

            try
            {
                var range = new TextRange(resultDocument.ContentStart, resultDocument.ContentEnd);
                // File.Create replaces an existing file, and the using block closes it even when
                // Save throws.
                using (var stream = File.Create(dialog.FileName))
                {
                    // FilterIndex is 1-based, so 2 is the XAML entry and any other index saves
                    // RTF.
                    range.Save(stream, dialog.FilterIndex == 2 ? DataFormats.Xaml : DataFormats.Rtf);
                }
            }
            catch (Exception ex)
            {
                // A failure to create or write the file is only shown, and the window stays open.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
