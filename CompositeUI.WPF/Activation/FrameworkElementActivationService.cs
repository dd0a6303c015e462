/*
 * Activates the constructor's work item whenever keyboard focus lands on, or inside, a registered
 * element. FrameworkElementAdded hooks GotKeyboardFocus, which bubbles up from children, and
 * Unloaded, whose handler unhooks the element again, so an element that is loaded anew must be
 * added again.
 */
namespace SCSFContrib.CompositeUI.WPF.Activation {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Microsoft.Practices.CompositeUI;

    /// <summary>
    /// Activates a work item when keyboard focus arrives on one of its registered elements.
    /// </summary>
    public class FrameworkElementActivationService {
        /// <summary>
        /// Defaults to false, and only the element that receives focus is checked, so flagging a
        /// container doesn't exempt its children.
        /// </summary>
        public static readonly DependencyProperty IsExemptProperty = DependencyProperty.RegisterAttached("IsExempt", typeof(bool), typeof(FrameworkElementActivationService), new PropertyMetadata(false));

        readonly WorkItem _workItem;

        public FrameworkElementActivationService(WorkItem workItem) {
            _workItem = workItem;
        }

        public static bool GetIsExempt(DependencyObject element) {
            return (bool)element.GetValue(IsExemptProperty);
        }

        public static void SetIsExempt(DependencyObject element, bool value) {
            element.SetValue(IsExemptProperty, value);
        }

        /// <summary>
        /// Adding the same element twice attaches each handler twice, so one focus change then
        /// calls Activate twice.
        /// </summary>
        public void FrameworkElementAdded(FrameworkElement frameworkElement) {
            frameworkElement.GotKeyboardFocus += OnGotKeyboardFocus;
            frameworkElement.Unloaded += OnUnloaded;
        }

        public void FrameworkElementRemoved(FrameworkElement frameworkElement) {
            frameworkElement.GotKeyboardFocus -= OnGotKeyboardFocus;
            frameworkElement.Unloaded -= OnUnloaded;
        }

        void OnUnloaded(object sender, RoutedEventArgs e) {
            FrameworkElementRemoved((FrameworkElement)sender);
        }

        void OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) {
            // A menu never switches the active work item.
            DependencyObject newFocus = (DependencyObject)e.NewFocus;
            if (!GetIsExempt(newFocus) && !(newFocus is MenuItem)) {
                _workItem.Activate();
            }
        }
    }
}
