/*
 * Signature for a factory that builds a storyboard from the incoming and outgoing groups.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace LorriNor.Lakana.Navigation.Services
{
    public delegate Storyboard TransitionViewGroupAnimation(FrameworkElement activatedGroup, FrameworkElement deactivatedGroup);
}
