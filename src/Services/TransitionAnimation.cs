/*
 * Holds two storyboard factories, one for switching between view groups and one for switching
 * between views. Every constructor that omits a factory fills it with a shared default that
 * returns an empty Storyboard. As a result, the parameterless and single-argument constructors
 * never leave either property null.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace LorriNor.Lakana.Navigation.Services
{
    public class TransitionAnimation
    {
        /// <summary>
        /// Each call returns a new empty Storyboard that has no children, so the matching switch is
        /// not animated.
        /// </summary>
        private static readonly TransitionViewAnimation EmptyViewTransitionAnimation = (activatedView, deactivatedView) => new Storyboard();
        private static readonly TransitionViewGroupAnimation EmptyViewGroupTransitionAnimation = (activateGroup, deactivateGroup) => new Storyboard();


        public TransitionViewGroupAnimation TransitionViewGroupAnimation { get; private set; }
        public TransitionViewAnimation TransitionViewAnimation { get; private set; }


        public TransitionAnimation(TransitionViewGroupAnimation transitionViewGroupAnimation, TransitionViewAnimation transitionViewAnimation)
        {
            TransitionViewGroupAnimation = transitionViewGroupAnimation;
            TransitionViewAnimation = transitionViewAnimation;
        }

        /// <summary>
        /// The group factory is used as given, while the view switch gets the empty default.
        /// </summary>
        public TransitionAnimation(TransitionViewGroupAnimation transitionViewGroupAnimation)
            : this(transitionViewGroupAnimation, EmptyViewTransitionAnimation)
        { }

        public TransitionAnimation(TransitionViewAnimation transitionViewAnimation)
            : this(EmptyViewGroupTransitionAnimation, transitionViewAnimation)
        { }

        public TransitionAnimation()
            : this(EmptyViewGroupTransitionAnimation, EmptyViewTransitionAnimation)
        { }
    }
}
