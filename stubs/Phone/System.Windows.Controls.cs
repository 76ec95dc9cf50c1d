// Stands in for the phone: the controls of Silverlight for Windows Phone 7 that the app and its XAML use.
// Plain: properties hold what is set, events fire, nothing is laid out or drawn.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Navigation;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public Control()
        {
            IsEnabled = true;
        }

        public bool IsEnabled { get; set; }
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }

        internal override IEnumerable<FrameworkElement> Descendants()
        {
            yield return this;
            var element = Content as FrameworkElement;
            if (element != null)
                foreach (var inner in element.Descendants())
                    yield return inner;
        }
    }

    public class UserControl : ContentControl
    {
    }

    public class Page : UserControl
    {
        public NavigationService NavigationService { get; internal set; }

        protected virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        protected virtual void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        internal void RaiseNavigatedTo(NavigationEventArgs e)
        {
            OnNavigatedTo(e);
        }

        internal void RaiseNavigatedFrom(NavigationEventArgs e)
        {
            OnNavigatedFrom(e);
        }
    }

    public class UIElementCollection : Collection<UIElement>
    {
        private readonly FrameworkElement owner;

        internal UIElementCollection(FrameworkElement owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, UIElement item)
        {
            var element = item as FrameworkElement;
            if (element != null)
                element.Parent = owner;
            base.InsertItem(index, item);
        }
    }

    public class Panel : FrameworkElement
    {
        private readonly UIElementCollection children;

        public Panel()
        {
            children = new UIElementCollection(this);
        }

        public Brush Background { get; set; }

        public UIElementCollection Children
        {
            get { return children; }
        }

        internal override IEnumerable<FrameworkElement> Descendants()
        {
            yield return this;
            foreach (var child in children.OfType<FrameworkElement>())
                foreach (var inner in child.Descendants())
                    yield return inner;
        }
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class ScrollViewer : ContentControl
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
        public Brush Foreground { get; set; }
        public double FontSize { get; set; }
    }

    public class TextBox : Control
    {
        /// <summary>
        /// Setting Text raises no TextChanged here, unlike Silverlight's TextBox.
        /// </summary>
        public string Text { get; set; }
    }

    public class Button : ButtonBase
    {
    }

    public class CheckBox : ToggleButton
    {
    }

    public class RadioButton : ToggleButton
    {
        /// <summary>
        /// Checking a radio button clears the others of its parent panel, the group of radio
        /// buttons that have no GroupName.
        /// </summary>
        protected override void OnChecked(RoutedEventArgs e)
        {
            var panel = Parent as Panel;
            if (panel != null)
            {
                foreach (var other in panel.Children.OfType<RadioButton>())
                {
                    if (other != this && other.IsChecked == true)
                        other.IsChecked = false;
                }
            }
            base.OnChecked(e);
        }
    }

    public class ListBoxItem : ContentControl
    {
        public override string ToString()
        {
            return Content == null ? "" : Content.ToString();
        }
    }

    public class ItemCollection : Collection<object>
    {
    }

    /// <summary>
    /// Carries no AddedItems or RemovedItems here, unlike Silverlight's SelectionChangedEventArgs.
    /// </summary>
    public class SelectionChangedEventArgs : RoutedEventArgs
    {
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class ListBox : Control
    {
        private readonly ItemCollection items = new ItemCollection();
        private int selectedIndex = -1;

        public ItemCollection Items
        {
            get { return items; }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < -1 || value >= items.Count)
                    throw new ArgumentOutOfRangeException("value");
                if (value == selectedIndex)
                    return;
                selectedIndex = value;
                if (SelectionChanged != null)
                    SelectionChanged(this, new SelectionChangedEventArgs());
            }
        }

        public event SelectionChangedEventHandler SelectionChanged;
    }

    public class Slider : RangeBase
    {
        public Slider()
        {
            Maximum = 10;
        }
    }
}

namespace System.Windows.Controls.Primitives
{
    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;

        internal void RaiseClick()
        {
            if (Click != null)
                Click(this, new RoutedEventArgs());
        }
    }

    /// <summary>
    /// A click here raises only Click and leaves IsChecked as it was, while Silverlight's
    /// ToggleButton toggles IsChecked when clicked.
    /// </summary>
    public class ToggleButton : ButtonBase
    {
        private bool? isChecked = false;

        public bool? IsChecked
        {
            get { return isChecked; }
            set
            {
                if (value == isChecked)
                    return;
                isChecked = value;
                // Setting null raises nothing here, while Silverlight's ToggleButton raises
                // Indeterminate.
                if (value == true)
                    OnChecked(new RoutedEventArgs());
                else if (value == false)
                    OnUnchecked(new RoutedEventArgs());
            }
        }

        public event RoutedEventHandler Checked;
        public event RoutedEventHandler Unchecked;

        protected virtual void OnChecked(RoutedEventArgs e)
        {
            if (Checked != null)
                Checked(this, e);
        }

        protected virtual void OnUnchecked(RoutedEventArgs e)
        {
            if (Unchecked != null)
                Unchecked(this, e);
        }
    }

    /// <summary>Keeps Value between Minimum and Maximum, and Maximum at least Minimum.</summary>
    public class RangeBase : Control
    {
        private double minimum;
        private double maximum = 1;
        private double value;

        public double Minimum
        {
            get { return minimum; }
            set
            {
                minimum = value;
                Maximum = Math.Max(maximum, minimum);
            }
        }

        public double Maximum
        {
            get { return maximum; }
            set
            {
                maximum = Math.Max(value, minimum);
                Value = this.value;
            }
        }

        /// <summary>
        /// Setting Value raises no ValueChanged here, unlike Silverlight's RangeBase.
        /// </summary>
        public double Value
        {
            get { return value; }
            set
            {
                this.value = Math.Min(Math.Max(value, minimum), maximum);
            }
        }
    }
}
