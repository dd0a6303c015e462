/*
 * Builds a window whose workspace holds a default zone and a zone named details. Once the window
 * has loaded, it shows a text box in each zone and registers both for focus-driven activation. It
 * then opens a second window that is sized and centered through WindowSmartPartInfo.
 */
namespace SCSFContrib.CompositeUI.WPF.Example {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using global::SCSFContrib.CompositeUI.WPF.Activation;
    using global::SCSFContrib.CompositeUI.WPF.Workspaces;
    using Microsoft.Practices.CompositeUI;

    /// <summary>
    /// Joins the library's three jobs as a program would: zones, focus-driven activation and window settings.
    /// </summary>
    public static class Program {
        [STAThread]
        public static void Main() {
            WorkItem workItem = new WorkItem();
            FrameworkElementActivationService activationService = new FrameworkElementActivationService(workItem);

            ContentControl defaultZone = new ContentControl();
            ContentControl detailsZone = new ContentControl();
            // Naming the control is what lets Show with a ZoneSmartPartInfo of the same name find
            // it.
            ZoneWorkspace.SetZoneName(detailsZone, "details");
            StackPanel stackPanel = new StackPanel();
            stackPanel.Children.Add(defaultZone);
            stackPanel.Children.Add(detailsZone);
            ZoneWorkspace zoneWorkspace = new ZoneWorkspace();
            zoneWorkspace.Content = stackPanel;
            zoneWorkspace.DefaultZone = defaultZone;

            Window window = new Window();
            window.Title = "Example";
            window.Content = zoneWorkspace;
            // Showing parts waits for Loaded, so the zones are in a live window when Show focuses
            // them.
            window.Loaded += delegate {
                TextBox summary = new TextBox();
                TextBox details = new TextBox();
                zoneWorkspace.Show(summary);
                // The details zone is focused last, so ActiveSmartPart ends as the details text
                // box.
                zoneWorkspace.Show(details, new ZoneSmartPartInfo("details"));
                // From here on, focus entering either text box activates workItem.
                activationService.FrameworkElementAdded(summary);
                activationService.FrameworkElementAdded(details);

                WindowSmartPartInfo windowSmartPartInfo = new WindowSmartPartInfo();
                windowSmartPartInfo.Width = 300;
                windowSmartPartInfo.Height = 200;
                // CenterOwner needs an owner, which ApplyTo sets from Owner along with the other
                // settings.
                windowSmartPartInfo.StartupLocation = WindowStartupLocation.CenterOwner;
                windowSmartPartInfo.Owner = window;
                Window dialog = new Window();
                dialog.Content = new TextBox();
                windowSmartPartInfo.ApplyTo(dialog);
                // IsModal was left false, so the dialog opens without blocking.
                if (windowSmartPartInfo.IsModal) {
                    dialog.ShowDialog();
                } else {
                    dialog.Show();
                }
            };
            new Application().Run(window);
        }
    }
}
