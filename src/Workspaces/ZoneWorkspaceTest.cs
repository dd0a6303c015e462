namespace SCSFContrib.CompositeUI.WPF.FunctionalTest.Workspaces {
    using System.Windows;
    using System.Windows.Controls;
    using global::SCSFContrib.CompositeUI.WPF.Workspaces;
    using NUnit.Framework;

    /// <summary>
    /// The design for workspaces makes things very coupled and difficult to test.
    /// Basically, until the smart part actually calls Workspace.Show(smartPart, smartPartInfo), the workspace is unable to view
    /// metadata about the newly shown object. 
    /// One scenario the workspace needs to be able to handle is when smart parts are hooking into the controlarea created
    /// event and showing themselves before Window.ShowDialog() is called. The quick answer is to just call show as soon
    /// as controlarea created event happens, but then the actual window is not yet available, so the workspace doesnt know 
    /// which object to set focus to, etc.
    /// 
    /// This means that all workspace tests will have to shuffle off the actual part of the test to a different method, and invoke that method
    /// inside a different app domain.
    /// </summary>
    [TestFixture]
    public sealed class ZoneWorkspaceTest : FunctionalTest {
        ZoneWorkspace _zoneWorkspace;

        protected override void SetUpCore() {
            base.SetUpCore();
            _zoneWorkspace = new ZoneWorkspace();
        }

        [Test]
        public void OnActivate_ShouldSetFocusOnSpecifiedSmartPart() {
            // The body runs in its own app domain so it can build a new WPF window and workspace
            // away from other tests.
            base.ExecuteInSeparateAppDomain("OnActivate_ShouldSetFocusOnSpecifiedSmartPart_DoWork");
        }

        void OnActivate_ShouldSetFocusOnSpecifiedSmartPart_DoWork() {
            ContentControl contentControl1 = new ContentControl();
            ContentControl contentControl2 = new ContentControl();
            ContentControl contentControl3 = new ContentControl();
            ContentControl contentControl4 = new ContentControl();

            string sp1Text = "abc";
            string sp2Text = "def";
            string sp3Text = "ghi";
            string sp4Text = "jkl";

            StackPanel stackPanel = new StackPanel();
            stackPanel.Children.Add(contentControl1);
            stackPanel.Children.Add(contentControl2);
            stackPanel.Children.Add(contentControl3);
            stackPanel.Children.Add(contentControl4);
            _zoneWorkspace.Content = stackPanel;
            // The default zone is the first control; the named zones are the next three, in order.
            _zoneWorkspace.DefaultZone = contentControl1;
            ZoneWorkspace.SetZoneName(contentControl2, "zone1");
            ZoneWorkspace.SetZoneName(contentControl3, "zone2");
            ZoneWorkspace.SetZoneName(contentControl4, "zone3");
            Window window = CreateWindow(_zoneWorkspace);
            window.Show();

            // Zone names and content controls are one place apart: "zone1" is contentControl2,
            // "zone2" is contentControl3, "zone3" is contentControl4.
            _zoneWorkspace.Show(sp1Text, new ZoneSmartPartInfo("zone1"));
            _zoneWorkspace.Show(sp2Text, new ZoneSmartPartInfo("zone2"));
            _zoneWorkspace.Show(sp3Text, new ZoneSmartPartInfo("zone3"));
            // Shown last with no info, so it goes to the default zone, and that zone ends up with
            // focus.
            _zoneWorkspace.Show(sp4Text); // default zone

            Assert.IsTrue(contentControl1.IsFocused);
            Assert.IsFalse(contentControl2.IsFocused);
            Assert.IsFalse(contentControl3.IsFocused);
            Assert.IsFalse(contentControl4.IsFocused);

            // sp2Text lives in "zone2", which is contentControl3, so focus moves there and leaves
            // the default zone.
            _zoneWorkspace.Activate(sp2Text);

            Assert.IsFalse(contentControl1.IsFocused);
            Assert.IsFalse(contentControl2.IsFocused);
            Assert.IsTrue(contentControl3.IsFocused);
            Assert.IsFalse(contentControl4.IsFocused);

            // sp3Text lives in "zone3", which is contentControl4.
            _zoneWorkspace.Activate(sp3Text);

            Assert.IsFalse(contentControl1.IsFocused);
            Assert.IsFalse(contentControl2.IsFocused);
            Assert.IsFalse(contentControl3.IsFocused);
            Assert.IsTrue(contentControl4.IsFocused);
            window.Close();
        }

        [Test]
        public void FocusingOnSmartPartShouldActivateIt() {
            base.ExecuteInSeparateAppDomain("FocusingOnSmartPartShouldActivateIt_DoWork");
        }

        /// <summary>
        /// Same layout as the focus test, but in the other direction: focus is moved and
        /// ActiveSmartPart is read.
        /// </summary>
        void FocusingOnSmartPartShouldActivateIt_DoWork() {
            ContentControl contentControl1 = new ContentControl();
            ContentControl contentControl2 = new ContentControl();
            ContentControl contentControl3 = new ContentControl();
            ContentControl contentControl4 = new ContentControl();

            string sp1Text = "abc";
            string sp2Text = "def";
            string sp3Text = "ghi";
            string sp4Text = "jkl";

            StackPanel stackPanel = new StackPanel();
            stackPanel.Children.Add(contentControl1);
            stackPanel.Children.Add(contentControl2);
            stackPanel.Children.Add(contentControl3);
            stackPanel.Children.Add(contentControl4);
            _zoneWorkspace.Content = stackPanel;
            _zoneWorkspace.DefaultZone = contentControl1;
            ZoneWorkspace.SetZoneName(contentControl2, "zone1");
            ZoneWorkspace.SetZoneName(contentControl3, "zone2");
            ZoneWorkspace.SetZoneName(contentControl4, "zone3");
            Window window = CreateWindow(_zoneWorkspace);
            window.Show();

            _zoneWorkspace.Show(sp1Text, new ZoneSmartPartInfo("zone1"));
            _zoneWorkspace.Show(sp2Text, new ZoneSmartPartInfo("zone2"));
            _zoneWorkspace.Show(sp3Text, new ZoneSmartPartInfo("zone3"));
            _zoneWorkspace.Show(sp4Text); // default zone

            Assert.IsTrue(contentControl1.IsFocused);
            // The last smart part shown is the active one, and its zone holds focus.
            Assert.AreSame(sp4Text, _zoneWorkspace.ActiveSmartPart);

            // Focus on contentControl3 ("zone2") must make sp2Text active; the zone-to-part
            // mapping is one place apart, as above.
            contentControl3.Focus();

            Assert.AreSame(sp2Text, _zoneWorkspace.ActiveSmartPart);

            contentControl4.Focus();

            Assert.AreSame(sp3Text, _zoneWorkspace.ActiveSmartPart);

            contentControl2.Focus();

            Assert.AreSame(sp1Text, _zoneWorkspace.ActiveSmartPart);

            // Going back to the default zone makes sp4Text active again, so a part can become
            // active more than once.
            contentControl1.Focus();

            Assert.AreSame(sp4Text, _zoneWorkspace.ActiveSmartPart);
            window.Close();
        }

        [Test]
        public void ShowAndActivate_ShouldRefuseUnknownZoneAndSmartPart() {
            base.ExecuteInSeparateAppDomain("ShowAndActivate_ShouldRefuseUnknownZoneAndSmartPart_DoWork");
        }

        void ShowAndActivate_ShouldRefuseUnknownZoneAndSmartPart_DoWork() {
            ContentControl contentControl1 = new ContentControl();
            ZoneWorkspace.SetZoneName(contentControl1, "zone1");
            _zoneWorkspace.Content = contentControl1;

            Assert.Throws<System.ArgumentException>(delegate { _zoneWorkspace.Show("abc", new ZoneSmartPartInfo("zone2")); });
            Assert.Throws<System.ArgumentException>(delegate { _zoneWorkspace.Activate("abc"); });
        }
    }
}
