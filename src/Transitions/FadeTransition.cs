/*
 * Builds opacity-fade storyboards for navigation transitions, and Create pairs the group factory
 * with the view factory in one TransitionAnimation. For a group switch, the outgoing group fades
 * out while the incoming one fades in. For a view switch, only the incoming view is animated and
 * the outgoing view gets no animation. Either side may be null, and a null side simply adds no
 * animation.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using LorriNor.Lakana.Navigation.Services;

namespace LorriNor.Lakana.Navigation.Transitions
{
    /// <summary>
    /// A transition that fades outgoing view passing to incoming view.
    /// </summary>
    /// <example><code>uiNavigationService.GoTo("Settings", FadeTransition.Create());</code></example>
    public static class FadeTransition
    {
        /// <summary>
        /// The value is in milliseconds, and each fade uses it through TimeSpan.FromMilliseconds.
        /// </summary>
        private const double AnimationDuration = 300;

        /// <summary>
        /// A transition that fades outgoing view passing to incoming view.
        /// </summary>
        /// <example><code>uiNavigationService.GoTo("Settings", FadeTransition.Create());</code></example>
        /// <returns></returns>
        public static TransitionAnimation Create()
        {
            return new TransitionAnimation(ViewGroupTransitionAnimation, ViewTransitionAnimation);
        }

        private static Storyboard ViewGroupTransitionAnimation(FrameworkElement activatedGroup, FrameworkElement deactivatedGroup)
        {
            Storyboard result = new Storyboard();

            // Static object.Equals is true when both groups are the same element or both are null,
            // and then the storyboard stays empty.
            if(Equals(activatedGroup, deactivatedGroup))
                return result;

            if(deactivatedGroup != null)
            {
                // This fades from 1 to 0 over 300 ms, speeding up through the first half.
                // FillBehavior.Stop drops the animated value at the end, so the group's opacity
                // returns to its non-animated value instead of staying at 0.
                DoubleAnimation deactivatedOpacityAnimation = new DoubleAnimation
                {
                    From = 1.0,
                    To = 0.0,
                    Duration = TimeSpan.FromMilliseconds(AnimationDuration),
                    FillBehavior = FillBehavior.Stop,
                    AccelerationRatio = 0.5
                };
                Storyboard.SetTarget(deactivatedOpacityAnimation, deactivatedGroup);
                Storyboard.SetTargetProperty(deactivatedOpacityAnimation, new PropertyPath(UIElement.OpacityProperty));

                result.Children.Add(deactivatedOpacityAnimation);
            }

            if(activatedGroup != null)
            {
                // The fade starts at half opacity rather than 0. With the default fill behavior,
                // it holds 1.0 once it finishes.
                DoubleAnimation activatedOpacityAnimation = new DoubleAnimation
                {
                    From = 0.5,
                    To = 1.0,
                    Duration = TimeSpan.FromMilliseconds(AnimationDuration),
                };
                Storyboard.SetTarget(activatedOpacityAnimation, activatedGroup);
                Storyboard.SetTargetProperty(activatedOpacityAnimation, new PropertyPath(UIElement.OpacityProperty));              
                result.Children.Add(activatedOpacityAnimation);
            }

            return result;
        }

        private static Storyboard ViewTransitionAnimation(FrameworkElement activatedView, FrameworkElement deactivatedView)
        {
            Storyboard result = new Storyboard();

            // The same element on both sides, or null on both sides, yields an empty storyboard.
            if (Equals(deactivatedView, activatedView))
                return result;

            // This is the same half-to-full fade used for groups. No animation is ever added for
            // the deactivated view.
            if (activatedView != null)
            {
                DoubleAnimation activatedOpacityAnimation = new DoubleAnimation
                {
                    From = 0.5,
                    To = 1.0,
                    Duration = TimeSpan.FromMilliseconds(AnimationDuration),
                };
                Storyboard.SetTarget(activatedOpacityAnimation, activatedView);
                Storyboard.SetTargetProperty(activatedOpacityAnimation, new PropertyPath(UIElement.OpacityProperty));
                result.Children.Add(activatedOpacityAnimation);
            }

            return result;
        }
    }
}
