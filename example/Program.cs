using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using LorriNor.Lakana.Navigation.Services;
using LorriNor.Lakana.Navigation.Transitions;

namespace LorriNor.Lakana.Navigation.Example
{
    /// <summary>
    /// A window with two views, "Home" and "Settings"; each click of the button swaps them through
    /// FadeTransition, as a navigation service would.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Shows the window and runs the application until it is closed.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            TextBlock home = new TextBlock { Text = "Home", FontSize = 32 };
            TextBlock settings = new TextBlock { Text = "Settings", FontSize = 32, Visibility = Visibility.Collapsed };
            Button button = new Button { Content = "Swap views", Padding = new Thickness(8) };

            Grid views = new Grid();
            views.Children.Add(home);
            views.Children.Add(settings);

            DockPanel root = new DockPanel { Margin = new Thickness(16) };
            DockPanel.SetDock(button, Dock.Bottom);
            root.Children.Add(button);
            root.Children.Add(views);

            button.Click += (sender, e) =>
            {
                bool homeShown = home.Visibility == Visibility.Visible;
                GoTo(homeShown ? settings : home, homeShown ? home : settings, FadeTransition.Create());
            };

            Window window = new Window { Title = "LorriNor.Lakana.Navigation example", Width = 400, Height = 250, Content = root };
            new Application().Run(window);
        }

        /// <summary>
        /// Shows the incoming view, runs the group storyboard of the transition and hides the outgoing
        /// view when that storyboard completes.
        /// </summary>
        private static void GoTo(FrameworkElement incoming, FrameworkElement outgoing, TransitionAnimation transition)
        {
            Storyboard storyboard = transition.TransitionViewGroupAnimation(incoming, outgoing);
            incoming.Visibility = Visibility.Visible;
            storyboard.Completed += (sender, e) => outgoing.Visibility = Visibility.Collapsed;
            storyboard.Begin();
        }
    }
}
