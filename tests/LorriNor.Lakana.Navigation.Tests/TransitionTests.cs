/*
 * Checks the storyboards that transitions build for a pair of incoming and outgoing elements. The
 * tests cover FadeTransition.Create(), NoAnimation.Create() and a TransitionAnimation built from a
 * caller's group builder. Each test runs its body through RunOnSta, because WPF objects are
 * created there. AssertOpacityFade checks the shared target, property, values and duration of each
 * fade.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows;
using System.Windows.Media.Animation;
using LorriNor.Lakana.Navigation.Services;
using LorriNor.Lakana.Navigation.Transitions;
using Xunit;

namespace LorriNor.Lakana.Navigation.Tests
{
    public class TransitionTests
    {
        [Fact]
        public void FadeTransitionFadesOutgoingGroupOutAndIncomingGroupIn()
        {
            RunOnSta(() =>
            {
                TransitionViewGroupAnimation groupAnimation = FadeTransition.Create().TransitionViewGroupAnimation;
                FrameworkElement incoming = new FrameworkElement();
                FrameworkElement outgoing = new FrameworkElement();

                Storyboard storyboard = groupAnimation(incoming, outgoing);

                // The order of children is checked: the outgoing fade comes first and the incoming
                // fade comes second.
                Assert.Equal(2, storyboard.Children.Count);
                DoubleAnimation fadeOut = AssertOpacityFade(storyboard.Children[0], outgoing, 1.0, 0.0);
                // With Stop, the outgoing element's opacity returns to its base value once the
                // fade ends, instead of staying at 0.
                Assert.Equal(FillBehavior.Stop, fadeOut.FillBehavior);
                Assert.Equal(0.5, fadeOut.AccelerationRatio);
                // The incoming view starts at half opacity, not 0, and HoldEnd keeps it at 1 after
                // the storyboard finishes.
                DoubleAnimation fadeIn = AssertOpacityFade(storyboard.Children[1], incoming, 0.5, 1.0);
                Assert.Equal(FillBehavior.HoldEnd, fadeIn.FillBehavior);

                // Passing the same element as both incoming and outgoing yields a storyboard with
                // no children.
                Assert.Empty(groupAnimation(incoming, incoming).Children);

                // With no outgoing element, only the fade-in is built, so there is exactly one
                // child.
                Storyboard fromNothing = groupAnimation(incoming, null);
                AssertOpacityFade(Assert.Single(fromNothing.Children), incoming, 0.5, 1.0);
            });
        }

        [Fact]
        public void FadeTransitionFadesOnlyTheIncomingView()
        {
            RunOnSta(() =>
            {
                // At the single-view level, the outgoing view gets no fade.
                TransitionViewAnimation viewAnimation = FadeTransition.Create().TransitionViewAnimation;
                FrameworkElement incoming = new FrameworkElement();
                FrameworkElement outgoing = new FrameworkElement();

                Storyboard storyboard = viewAnimation(incoming, outgoing);

                AssertOpacityFade(Assert.Single(storyboard.Children), incoming, 0.5, 1.0);
                Assert.Empty(viewAnimation(incoming, incoming).Children);
            });
        }

        [Fact]
        public void NoAnimationGivesEmptyStoryboardsOnBothLevels()
        {
            RunOnSta(() =>
            {
                TransitionAnimation transition = NoAnimation.Create();
                FrameworkElement incoming = new FrameworkElement();
                FrameworkElement outgoing = new FrameworkElement();

                Assert.Empty(transition.TransitionViewGroupAnimation(incoming, outgoing).Children);
                Assert.Empty(transition.TransitionViewAnimation(incoming, outgoing).Children);
            });
        }

        [Fact]
        public void CallersGroupBuilderIsUsedAndTheViewSideLeftOutIsEmpty()
        {
            RunOnSta(() =>
            {
                Storyboard own = new Storyboard();
                own.Children.Add(new DoubleAnimation());
                TransitionViewGroupAnimation groupBuilder = (activatedGroup, deactivatedGroup) => own;
                // The builder is given only for the group level, so the view level falls back to
                // an empty storyboard.
                TransitionAnimation transition = new TransitionAnimation(groupBuilder);
                FrameworkElement incoming = new FrameworkElement();
                FrameworkElement outgoing = new FrameworkElement();

                // The builder's own storyboard instance is returned, not a copy.
                Assert.Same(own, transition.TransitionViewGroupAnimation(incoming, outgoing));
                Assert.Empty(transition.TransitionViewAnimation(incoming, outgoing).Children);
            });
        }

        /// <summary>
        /// Checks that the timeline is a 300 ms opacity fade of the target from one value to another.
        /// </summary>
        private static DoubleAnimation AssertOpacityFade(Timeline timeline, FrameworkElement target, double from, double to)
        {
            DoubleAnimation animation = Assert.IsType<DoubleAnimation>(timeline);
            Assert.Same(target, Storyboard.GetTarget(animation));
            // The target property is compared by reference with the OpacityProperty dependency
            // property at the first path parameter.
            Assert.Same(UIElement.OpacityProperty, Storyboard.GetTargetProperty(animation).PathParameters[0]);
            // Reading .Value throws if From or To is unset, so a missing value fails the test
            // instead of comparing as null.
            Assert.Equal(from, animation.From.Value);
            Assert.Equal(to, animation.To.Value);
            Assert.Equal(new Duration(TimeSpan.FromMilliseconds(300)), animation.Duration);
            return animation;
        }

        /// <summary>
        /// WPF elements need an STA thread and xunit runs tests on MTA threads: runs the body on an
        /// STA thread and rethrows what it threw.
        /// </summary>
        private static void RunOnSta(Action body)
        {
            // The worker thread writes this and the test reads it only after Join, so the captured
            // exception is visible to the caller.
            Exception thrown = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    body();
                }
                catch (Exception exception)
                {
                    thrown = exception;
                }
            });
            // The apartment state must be set before Start; it cannot be changed once the thread
            // runs.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (thrown != null)
            {
                // Rethrowing through ExceptionDispatchInfo keeps the original stack trace in the
                // test failure.
                ExceptionDispatchInfo.Capture(thrown).Throw();
            }
        }
    }
}
