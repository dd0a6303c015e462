/*
 * Checks that WindowSmartPartInfo.ApplyTo copies each configured setting onto a WPF Window.
 * Application.Run shows the owner window. The owner's Loaded handler then configures the info,
 * applies it to a second window, asserts each property and closes the owner, which ends Run.
 */
namespace SCSFContrib.CompositeUI.WPF.FunctionalTest.Workspaces {
    using System;
    using System.Windows;
    using global::SCSFContrib.CompositeUI.WPF.Workspaces;
    using NUnit.Framework;

    [TestFixture]
    public sealed class WindowSmartPartInfoTest : FunctionalTest {
        WindowSmartPartInfo _windowSmartPartInfo;
        protected override void SetUpCore() {
            base.SetUpCore();
            _windowSmartPartInfo = new WindowSmartPartInfo();
        }

        /// <summary>
        /// WPF windows and Application need an STA thread, and the attribute marks this test as
        /// needing one.
        /// </summary>
        [Test, STAThread]
        public void ApplyTo_ShouldApplyPropertiesToGivenWindow() {
            Window owner = CreateWindow(null);
            // The work runs in Loaded because a Window can only become another window's Owner
            // after it has been shown; assigning an unshown owner throws.
            owner.Loaded += delegate { 
                Style style = new Style();
                Window window = new Window();
                _windowSmartPartInfo.IsModal = true;
                // Each numeric setting gets a distinct value, so a value copied to the wrong
                // property fails its own assertion.
                _windowSmartPartInfo.Width = 200;
                _windowSmartPartInfo.Height = 300;
                _windowSmartPartInfo.MinWidth = 50;
                _windowSmartPartInfo.MinHeight = 40;
                _windowSmartPartInfo.MaxWidth = 400;
                _windowSmartPartInfo.MaxHeight = 350;
                _windowSmartPartInfo.Left = 45;
                _windowSmartPartInfo.Top = 55;
                _windowSmartPartInfo.ShowInTaskbar = false;
                _windowSmartPartInfo.IsTopmost = true;
                _windowSmartPartInfo.ResizeMode = ResizeMode.CanResizeWithGrip;
                _windowSmartPartInfo.SizeToContent = SizeToContent.Height;
                _windowSmartPartInfo.StartupLocation = WindowStartupLocation.CenterOwner;
                _windowSmartPartInfo.State = WindowState.Maximized;
                _windowSmartPartInfo.Style = WindowStyle.None;
                _windowSmartPartInfo.WpfStyle = style;
                _windowSmartPartInfo.Owner = owner;
                _windowSmartPartInfo.ApplyTo(window);
                
                Assert.AreEqual(200, window.Width);
                Assert.AreEqual(300, window.Height);
                Assert.AreEqual(50, window.MinWidth);
                Assert.AreEqual(40, window.MinHeight);
                Assert.AreEqual(400, window.MaxWidth);
                Assert.AreEqual(350, window.MaxHeight);
                Assert.AreEqual(45, window.Left);
                Assert.AreEqual(55, window.Top);
                Assert.IsFalse(window.ShowInTaskbar);
                Assert.IsTrue(window.Topmost);
                Assert.AreEqual(ResizeMode.CanResizeWithGrip, window.ResizeMode);
                Assert.AreEqual(SizeToContent.Height, window.SizeToContent);
                Assert.AreEqual(WindowStartupLocation.CenterOwner, window.WindowStartupLocation);
                Assert.AreEqual(WindowState.Maximized, window.WindowState);
                Assert.AreEqual(WindowStyle.None, window.WindowStyle);
                // AreSame checks reference identity: the window must hold the exact Style and
                // owner instances given.
                Assert.AreSame(style, window.Style);
                Assert.AreSame(owner, window.Owner);
                // The applied window is never shown, so the owner is the last open window; closing
                // it lets Run return under the default shutdown mode.
                owner.Close();
            };
            new Application().Run(owner);
        }
    }
}
