/*
 * Replaces the wizard's linear page order with routes set per page. Each PageTransitionNode names
 * a page and holds delegates that return the page to go to next or back to. TransitionWizard keys
 * these nodes by page and, on the wizard's SelectedPageChanging event, redirects each move to the
 * page the delegate returns or cancels it.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraWizard;

namespace DrasaVex.Client.Desktop.WizardInstallKladr.Internal
{
    /// <summary>
    /// Next and Prev are called at navigation time, not when the node is built, so they can choose
    /// a page from the wizard's current state; a null delegate or a null result blocks that
    /// direction.
    /// </summary>
    public class PageTransitionNode
    {
        public readonly BaseWizardPage Current;
        public Func<BaseWizardPage> Next;
        public Func<BaseWizardPage> Prev;

        public PageTransitionNode(BaseWizardPage current, Func<BaseWizardPage> next = null, Func<BaseWizardPage> prev = null)
        {
            Current = current;
            Next = next;
            Prev = prev;
        }
    }

    public class TransitionWizard
    {
        private readonly Dictionary<BaseWizardPage, PageTransitionNode> _transitions = new Dictionary<BaseWizardPage, PageTransitionNode>();

        /// <summary>
        /// Each page may have only one node; adding a second node for the same page throws from
        /// Dictionary.Add.
        /// </summary>
        public void Add(PageTransitionNode transition)
        {
            _transitions.Add(transition.Current, transition);
        }

        public IReadOnlyDictionary<BaseWizardPage, PageTransitionNode> Transitions => _transitions;

        public TransitionWizard(WizardControl wizard)
        {
            wizard.SelectedPageChanging += TransitionControl_SelectedPageChanging;
        }

        /// <summary>
        /// The node is looked up by the page being left, so a page without a node can't be left in
        /// either direction; any direction other than Forward or Backward throws instead of passing
        /// through.
        /// </summary>
        private void TransitionControl_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            PageTransitionNode transition;
            _transitions.TryGetValue(e.PrevPage, out transition);

            if (transition == null)
            {
                e.Cancel = true;
                return;
            }

            BaseWizardPage nextPage;

            switch (e.Direction)
            {
                case Direction.Backward:
                    nextPage = transition.Prev?.Invoke();
                    break;

                case Direction.Forward:
                    nextPage = transition.Next?.Invoke();
                    break;

                default:
                    throw new ArgumentException(e.Direction.ToString());
            }

            if (nextPage == null)
            {
                e.Cancel = true;
                return;
            }

            e.Page = nextPage;
        }
    }
}
