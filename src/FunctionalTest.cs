/*
 * Creates borderless, zero-sized windows kept out of the taskbar for functional tests; callers
 * must show and close them themselves.
 */
namespace SCSFContrib.CompositeUI.WPF.FunctionalTest {
    using System.Windows;
    public abstract class FunctionalTest : UnitTest.UnitTest {
        protected Window CreateWindow(object content) {
            Window window = new Window();
            window.Content = content;
            window.Height = 0;
            window.Width = 0;
            window.ShowInTaskbar = false;
            window.WindowStyle = WindowStyle.None;
            return window;
        }
    }
}
