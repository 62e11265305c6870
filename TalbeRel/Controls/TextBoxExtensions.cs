using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace TalbeRel.Controls
{
    /// <summary>
    /// Attached properties for TextBox
    /// </summary>
    public static class TextBoxExtensions
    {
        /// <summary>
        /// Text shown in grey inside a TextBox while the box is empty
        /// </summary>
        public static readonly DependencyProperty PlaceholderProperty =
            DependencyProperty.RegisterAttached("Placeholder", typeof(string), typeof(TextBoxExtensions),
                new PropertyMetadata(null, OnPlaceholderChanged));

        private static readonly DependencyProperty PlaceholderAdornerProperty =
            DependencyProperty.RegisterAttached("PlaceholderAdorner", typeof(PlaceholderAdorner), typeof(TextBoxExtensions));

        public static string GetPlaceholder(TextBox textBox)
        {
            return (string)textBox.GetValue(PlaceholderProperty);
        }

        public static void SetPlaceholder(TextBox textBox, string value)
        {
            textBox.SetValue(PlaceholderProperty, value);
        }

        private static void OnPlaceholderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not TextBox textBox)
            {
                return;
            }

            // Removing first keeps one subscription however often the placeholder is set.
            textBox.Loaded -= OnTextBoxChanged;
            textBox.Loaded += OnTextBoxChanged;
            textBox.TextChanged -= OnTextBoxChanged;
            textBox.TextChanged += OnTextBoxChanged;
            // The adorner layer goes on drawing an adorner whose element is hidden, so it follows the box.
            textBox.IsVisibleChanged -= OnTextBoxVisibleChanged;
            textBox.IsVisibleChanged += OnTextBoxVisibleChanged;
            // Only a new placeholder text needs a new drawing; text typed in the box needs none.
            UpdatePlaceholder(textBox)?.InvalidateVisual();
        }

        private static void OnTextBoxChanged(object sender, EventArgs e)
        {
            UpdatePlaceholder((TextBox)sender);
        }

        private static void OnTextBoxVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdatePlaceholder((TextBox)sender);
        }

        private static PlaceholderAdorner UpdatePlaceholder(TextBox textBox)
        {
            var adorner = (PlaceholderAdorner)textBox.GetValue(PlaceholderAdornerProperty);
            if (adorner == null)
            {
                // The layer is null until the box is loaded; Loaded calls here again.
                var layer = AdornerLayer.GetAdornerLayer(textBox);
                if (layer == null)
                {
                    return null;
                }
                adorner = new PlaceholderAdorner(textBox);
                layer.Add(adorner);
                textBox.SetValue(PlaceholderAdornerProperty, adorner);
            }

            var show = textBox.IsVisible && string.IsNullOrEmpty(textBox.Text)
                && !string.IsNullOrEmpty(GetPlaceholder(textBox));
            adorner.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
            return adorner;
        }

        /// <summary>
        /// Draws the placeholder of a TextBox over the box, where typed text would start
        /// </summary>
        private sealed class PlaceholderAdorner : Adorner
        {
            public PlaceholderAdorner(TextBox textBox) : base(textBox)
            {
                IsHitTestVisible = false;
            }

            protected override void OnRender(DrawingContext drawingContext)
            {
                var textBox = (TextBox)AdornedElement;
                var text = new FormattedText(GetPlaceholder(textBox) ?? string.Empty, CultureInfo.CurrentCulture,
                    textBox.FlowDirection, new Typeface(textBox.FontFamily, textBox.FontStyle, textBox.FontWeight, textBox.FontStretch),
                    textBox.FontSize, Brushes.Gray, VisualTreeHelper.GetDpi(this).PixelsPerDip);
                // Typed text starts 2 pixels into the box's content host.
                var origin = new Point(2, 0);
                if (textBox.Template?.FindName("PART_ContentHost", textBox) is FrameworkElement host)
                {
                    origin = host.TranslatePoint(origin, textBox);
                }
                drawingContext.DrawText(text, origin);
            }
        }
    }
}
