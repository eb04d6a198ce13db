using LorriNor.Lakana.Navigation.Services;

namespace LorriNor.Lakana.Navigation.Transitions
{
    /// <summary>
    /// A transition without an animation. Used to debug the navigation/unit tests.
    /// </summary>
    /// <example><code>uiNavigationService.GoTo("Settings", NoAnimation.Create());</code></example>
    public static class NoAnimation
    {
        /// <summary>
        /// Creates a transition without an animation.
        /// </summary>
        /// <example><code>uiNavigationService.GoTo("Settings", NoAnimation.Create());</code></example>
        /// <returns></returns>
        public static TransitionAnimation Create()
        {
            // Both animations fall back to the empty builders, so every transition returns an
            // empty storyboard.
            return new TransitionAnimation();
        }
    }
}
