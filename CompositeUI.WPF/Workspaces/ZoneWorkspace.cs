/*
 * Places smart parts into zones and tracks which part is active. Show uses the default zone or the
 * content control whose attached zone name matches, searching the logical tree afresh on each
 * call, and Activate finds the zone that already holds a part. Both record the part as
 * ActiveSmartPart and focus its zone, and OnGotFocus keeps that property current as the user moves
 * focus.
 */
namespace SCSFContrib.CompositeUI.WPF.Workspaces {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Shows smart parts in zones: content controls inside its content that carry a zone name, and the default zone.
    /// </summary>
    public class ZoneWorkspace : ContentControl {
        /// <summary>
        /// Any non-null name, even an empty one, makes a content control a zone; the default is
        /// null.
        /// </summary>
        public static readonly DependencyProperty ZoneNameProperty = DependencyProperty.RegisterAttached("ZoneName", typeof(string), typeof(ZoneWorkspace));

        public static string GetZoneName(DependencyObject element) {
            return (string)element.GetValue(ZoneNameProperty);
        }

        public static void SetZoneName(DependencyObject element, string value) {
            element.SetValue(ZoneNameProperty, value);
        }

        /// <summary>
        /// Show(object) puts parts here directly, but Activate finds this zone only if it sits
        /// inside the workspace's logical content.
        /// </summary>
        public ContentControl DefaultZone { get; set; }

        public object ActiveSmartPart { get; private set; }

        public void Show(object smartPart) {
            Show(smartPart, DefaultZone);
        }

        /// <summary>
        /// The first match in depth-first order wins, so a second zone with the same name is never
        /// filled.
        /// </summary>
        public void Show(object smartPart, ZoneSmartPartInfo info) {
            // Zone names may be set after the content, so zones are looked up at each show.
            ContentControl zone = FindZone(this, delegate(ContentControl candidate) { return GetZoneName(candidate) == info.ZoneName; });
            if (zone == null) {
                throw new ArgumentException("No zone of the workspace is named '" + info.ZoneName + "'.", "info");
            }
            Show(smartPart, zone);
        }

        public void Activate(object smartPart) {
            // Matching is by reference, since == on object compares references; a part held by two
            // zones activates the first one found.
            ContentControl zone = FindZone(this, delegate(ContentControl candidate) { return IsZone(candidate) && candidate.Content == smartPart; });
            if (zone == null) {
                throw new ArgumentException("The workspace doesn't hold this smart part.", "smartPart");
            }
            Activate(smartPart, zone);
        }

        protected override void OnGotFocus(RoutedEventArgs e) {
            base.OnGotFocus(e);
            // Walks up from the element that got focus, taking the logical parent or, where there
            // is none, the visual parent, until it reaches the workspace; the nearest zone wins.
            // For a text box in the details zone, the walk goes text box, then that zone. Focus
            // outside every zone leaves ActiveSmartPart unchanged.
            for (DependencyObject element = (DependencyObject)e.OriginalSource; element != this && element != null; element = LogicalTreeHelper.GetParent(element) ?? VisualTreeHelper.GetParent(element)) {
                ContentControl zone = element as ContentControl;
                if (zone != null && IsZone(zone)) {
                    ActiveSmartPart = zone.Content;
                    return;
                }
            }
        }

        void Show(object smartPart, ContentControl zone) {
            // Setting Content replaces whatever part the zone held before.
            zone.Content = smartPart;
            Activate(smartPart, zone);
        }

        void Activate(object smartPart, ContentControl zone) {
            // Set here as well: focus that is already on the zone raises no GotFocus.
            ActiveSmartPart = smartPart;
            zone.Focus();
        }

        bool IsZone(ContentControl contentControl) {
            return contentControl == DefaultZone || GetZoneName(contentControl) != null;
        }

        /// <summary>
        /// Searches the logical tree, which needs no layout pass, depth first.
        /// </summary>
        static ContentControl FindZone(object element, Predicate<ContentControl> match) {
            ContentControl contentControl = element as ContentControl;
            if (contentControl != null && match(contentControl)) {
                return contentControl;
            }
            DependencyObject parent = element as DependencyObject;
            if (parent != null) {
                // Logical children may be plain objects such as strings, which is why FindZone
                // takes an object.
                foreach (object child in LogicalTreeHelper.GetChildren(parent)) {
                    ContentControl zone = FindZone(child, match);
                    if (zone != null) {
                        return zone;
                    }
                }
            }
            return null;
        }
    }
}
