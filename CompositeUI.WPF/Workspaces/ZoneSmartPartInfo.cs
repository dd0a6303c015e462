namespace SCSFContrib.CompositeUI.WPF.Workspaces {
    /// <summary>
    /// Names the zone of a <see cref="ZoneWorkspace"/> that a smart part is shown in.
    /// </summary>
    public class ZoneSmartPartInfo {
        public ZoneSmartPartInfo(string zoneName) {
            ZoneName = zoneName;
        }

        public string ZoneName { get; }
    }
}
