/*
 * Builds the whole window in code: a wrapping message above a right-aligned row holding the yes
 * and no buttons, sized to its content.
 */
namespace IxvoLia.General
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// A question with two buttons: ShowDialog gives true for the first (yes) button, false for the
    /// second or for closing the window.
    /// </summary>
    public class YesNoDialog : Window
    {
        public YesNoDialog(string message, string title, string yesText, string noText)
        {
            Title = title;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            // IsDefault makes Enter click this button.
            Button yes = new Button() { Content = yesText, Margin = new Thickness(4), MinWidth = 80, IsDefault = true };
            // Setting DialogResult closes a window opened with ShowDialog and makes ShowDialog
            // return true.
            yes.Click += (sender, e) => { DialogResult = true; };
            // This button has no handler of its own; IsCancel makes a click or Esc close the
            // dialog with a false result.
            Button no = new Button() { Content = noText, Margin = new Thickness(4), MinWidth = 80, IsCancel = true };

            StackPanel buttons = new StackPanel() { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(yes);
            buttons.Children.Add(no);

            StackPanel panel = new StackPanel() { Margin = new Thickness(12) };
            // MaxWidth makes long messages wrap at 420 pixels instead of widening the window
            // through SizeToContent.
            panel.Children.Add(new TextBlock() { Text = message, TextWrapping = TextWrapping.Wrap, MaxWidth = 420, Margin = new Thickness(4, 4, 4, 12) });
            panel.Children.Add(buttons);
            Content = panel;
        }
    }
}
