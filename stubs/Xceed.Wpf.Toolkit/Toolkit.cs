// Stand-in for the Xceed WPF toolkit controls the window uses (CheckListBox, RangeSlider,
// DoubleUpDown, RichTextBox), built on plain WPF controls with only the members called.
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Xceed.Wpf.Toolkit.Primitives
{
    public class Selector : ItemsControl
    {
        public string Delimiter { get; set; } = ",";
        public string ValueMemberPath { get; set; }
        public string SelectedMemberPath { get; set; }
        // The values of the checked items, joined by Delimiter.
        public string SelectedValue { get { return string.Join(Delimiter, Items.Cast<object>().Where(i => Equals(Member(i, SelectedMemberPath), true)).Select(i => Member(i, ValueMemberPath))); } }
        protected static object Member(object item, string path) { return string.IsNullOrEmpty(path) ? item : item.GetType().GetProperty(path).GetValue(item, null); }
    }
}

namespace Xceed.Wpf.Toolkit
{
    public class CheckListBox : Primitives.Selector
    {
        protected override DependencyObject GetContainerForItemOverride() { return new CheckBox(); }
        protected override bool IsItemItsOwnContainerOverride(object item) { return item is CheckBox; }
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            if (!string.IsNullOrEmpty(SelectedMemberPath))
                ((CheckBox)element).SetBinding(ToggleButton.IsCheckedProperty, new Binding(SelectedMemberPath) { Source = item, Mode = BindingMode.TwoWay });
        }
    }

    /// <summary>
    /// Two separate sliders. Unlike Xceed's RangeSlider, nothing here keeps LowerValue at or below
    /// HigherValue.
    /// </summary>
    public class RangeSlider : StackPanel
    {
        private readonly Slider lower = new Slider(), higher = new Slider();
        public RangeSlider() { Children.Add(lower); Children.Add(higher); }
        public double Minimum { get { return lower.Minimum; } set { lower.Minimum = higher.Minimum = value; } }
        public double Maximum { get { return lower.Maximum; } set { lower.Maximum = higher.Maximum = value; } }
        public double LowerValue { get { return lower.Value; } set { lower.Value = value; } }
        public double HigherValue { get { return higher.Value; } set { higher.Value = value; } }
        public event RoutedPropertyChangedEventHandler<double> LowerValueChanged { add { lower.ValueChanged += value; } remove { lower.ValueChanged -= value; } }
        public event RoutedPropertyChangedEventHandler<double> HigherValueChanged { add { higher.ValueChanged += value; } remove { higher.ValueChanged -= value; } }
    }

    /// <summary>
    /// A plain text box with no spin buttons, Minimum or Maximum, unlike Xceed's DoubleUpDown.
    /// Value parses Text with the invariant culture and gives null for text that does not parse.
    /// </summary>
    public class DoubleUpDown : TextBox
    {
        public double? Value
        {
            get { double v; return double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : (double?)null; }
            set { Text = value.HasValue ? value.Value.ToString(CultureInfo.InvariantCulture) : ""; }
        }
    }

    public class RichTextBox : System.Windows.Controls.RichTextBox { }
}
