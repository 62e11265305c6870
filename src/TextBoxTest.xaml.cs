/*
 * Code-behind for a test window: one button reports the first text box's text and reveals the
 * second and third boxes, and two other buttons hide those boxes again.
 */
using System.Windows;
using System.Windows.Controls;
using TalbeRel.Controls;

namespace TalbeRel.Test
{
    /// <summary>
    /// Interaction logic for TextBoxTest.xaml
    /// </summary>
    public partial class TextBoxTest : Window
    {
        public TextBoxTest()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void placeholder1BugButton_Click(object sender, RoutedEventArgs e)
        {
            // Shows the box's current Text, whatever it holds.
            MessageBox.Show(placeholder1BugTextBox.Text);
            // Makes both boxes visible again after the hide buttons below have hidden them.
            placeholder2BugTextBox.Visibility = Visibility.Visible;
            placeholder3TestTextBox.Visibility = Visibility.Visible;
        }

        private void placeholder2BugButton_Click(object sender, RoutedEventArgs e)
        {
            // Hidden keeps the box's layout space, unlike Collapsed.
            placeholder2BugTextBox.Visibility = Visibility.Hidden;
        }

        private void placeholder3TestButton_Click(object sender, RoutedEventArgs e)
        {
            placeholder3TestTextBox.Visibility = Visibility.Hidden;
        }
    }
}
