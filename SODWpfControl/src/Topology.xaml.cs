using System.Windows;
using System.Windows.Controls;

namespace SODWpfControl
{
    /// <summary>
    /// Interaction logic for Topology.xaml
    /// </summary>
    public partial class Topology : UserControl
    {
        /// <summary>
        /// Empty view: Topology.xaml declares no children, so it shows nothing yet.
        /// </summary>
        public Topology()
        {
            InitializeComponent();
        }
    }
}
