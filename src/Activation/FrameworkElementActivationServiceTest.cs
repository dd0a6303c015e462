/*
 * Tests that a FrameworkElementActivationService over a TestableRootWorkItem turns keyboard focus
 * on registered elements into work item activation. Each test registers elements, shows a
 * CreateWindow window, checks the work item starts Inactive, then moves focus and checks the
 * status again.
 */
namespace SCSFContrib.CompositeUI.WPF.FunctionalTest.Activation {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using UnitTest;
    using global::SCSFContrib.CompositeUI.WPF.Activation;
    using Microsoft.Practices.CompositeUI;
    using NUnit.Framework;
    
    [TestFixture]
    public sealed class FrameworkElementActivationServiceTest : FunctionalTest {
        TestableRootWorkItem _workItem;
        FrameworkElementActivationService _frameworkElementActivationService;

        protected override void SetUpCore() {
            base.SetUpCore();
            _workItem = new TestableRootWorkItem();
            _frameworkElementActivationService = new FrameworkElementActivationService(_workItem);
        }

        [Test]
        public void FrameworkElementAdded_ShouldActivateWorkItemWhenFrameworkElementReceivesFocus() {
            TextBox textBox = new TextBox();
            Window window = CreateWindow(textBox);

            _frameworkElementActivationService.FrameworkElementAdded(textBox);
            window.Show();

            // Registering and showing leave the work item Inactive; only the focus change below
            // should activate it.
            Assert.AreEqual(WorkItemStatus.Inactive, _workItem.Status);

            Keyboard.Focus(textBox);

            Assert.AreEqual(WorkItemStatus.Active, _workItem.Status);
            window.Close();
        }

        [Test]
        public void FrameworkElementAdded_ShouldntActivateWorkItemWhenExemptFrameworkElementReceivesFocus() {
            TextBox textBox = new TextBox();
            MenuItem menuItem = new MenuItem();
            StackPanel stackPanel = new StackPanel();
            stackPanel.Children.Add(textBox);
            stackPanel.Children.Add(menuItem);
            Window window = CreateWindow(stackPanel);

            _frameworkElementActivationService.FrameworkElementAdded(textBox);
            _frameworkElementActivationService.FrameworkElementAdded(menuItem);
            // Exemption is set after registration, so the flag must be read when focus arrives,
            // not only when the element is added.
            FrameworkElementActivationService.SetIsExempt(textBox, true);
            window.Show();

            Assert.AreEqual(WorkItemStatus.Inactive, _workItem.Status);

            Keyboard.Focus(textBox);

            Assert.AreEqual(WorkItemStatus.Inactive, _workItem.Status);

            // The MenuItem was registered but never passed to SetIsExempt, yet focus on it is
            // still expected to leave the work item Inactive.
            Keyboard.Focus(menuItem);

            Assert.AreEqual(WorkItemStatus.Inactive, _workItem.Status);
            window.Close();
        }

        [Test]
        public void FrameworkElementAdded_ShouldntActivateWorkItemWhenUnloadedFrameworkElementReceivesFocus() {
            TextBox textBox = new TextBox();
            Window window = CreateWindow(textBox);

            _frameworkElementActivationService.FrameworkElementAdded(textBox);
            window.Show();
            // Closing the window unloads the text box before it ever gets focus, so a registered
            // element must stop activating once unloaded.
            window.Close();

            Assert.AreEqual(WorkItemStatus.Inactive, _workItem.Status);

            Keyboard.Focus(textBox);

            Assert.AreEqual(WorkItemStatus.Inactive, _workItem.Status);
        }

        [Test]
        public void FrameworkElementRemoved_ShouldntActivateWorkItemWhenFrameworkElementReceivesFocus() {
            TextBox textBox = new TextBox();
            TextBox textBox2 = new TextBox();
            StackPanel stackPanel = new StackPanel();
            stackPanel.Children.Add(textBox);
            stackPanel.Children.Add(textBox2);
            Window window = CreateWindow(stackPanel);

            _frameworkElementActivationService.FrameworkElementAdded(textBox);
            _frameworkElementActivationService.FrameworkElementAdded(textBox2);
            // Only the first text box is removed; the second stays registered and acts as the
            // control case.
            _frameworkElementActivationService.FrameworkElementRemoved(textBox);
            window.Show();

            Assert.AreEqual(WorkItemStatus.Inactive, _workItem.Status);

            Keyboard.Focus(textBox);

            Assert.AreEqual(WorkItemStatus.Inactive, _workItem.Status);

            // Focusing the still-registered box activates the work item, which shows the earlier
            // Inactive result came from the removal and not from focus failing.
            Keyboard.Focus(textBox2);

            Assert.AreEqual(WorkItemStatus.Active, _workItem.Status);
            window.Close();
        }
    }
}
