/*
 * Signature for a factory that builds a storyboard from the incoming and outgoing views.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace LorriNor.Lakana.Navigation.Services
{
    public delegate Storyboard TransitionViewAnimation(FrameworkElement activatedView, FrameworkElement deactivatedView);
}
