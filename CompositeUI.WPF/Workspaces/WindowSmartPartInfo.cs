namespace SCSFContrib.CompositeUI.WPF.Workspaces {
    using System.Windows;

    /// <summary>
    /// The settings of the window that a smart part is shown in; each starts at a new window's default.
    /// </summary>
    public class WindowSmartPartInfo {
        /// <summary>
        /// Tells the caller to show the window with ShowDialog; no window property takes it.
        /// </summary>
        public bool IsModal { get; set; }
        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;
        public double MinWidth { get; set; }
        public double MinHeight { get; set; }
        public double MaxWidth { get; set; } = double.PositiveInfinity;
        public double MaxHeight { get; set; } = double.PositiveInfinity;
        public double Left { get; set; } = double.NaN;
        public double Top { get; set; } = double.NaN;
        public bool ShowInTaskbar { get; set; } = true;
        public bool IsTopmost { get; set; }
        public ResizeMode ResizeMode { get; set; } = ResizeMode.CanResize;
        public SizeToContent SizeToContent { get; set; }
        public WindowStartupLocation StartupLocation { get; set; }
        public WindowState State { get; set; }
        public WindowStyle Style { get; set; } = WindowStyle.SingleBorderWindow;
        public Style WpfStyle { get; set; }
        public Window Owner { get; set; }

        public void ApplyTo(Window window) {
            window.Width = Width;
            window.Height = Height;
            window.MinWidth = MinWidth;
            window.MinHeight = MinHeight;
            window.MaxWidth = MaxWidth;
            window.MaxHeight = MaxHeight;
            window.Left = Left;
            window.Top = Top;
            window.ShowInTaskbar = ShowInTaskbar;
            window.Topmost = IsTopmost;
            window.ResizeMode = ResizeMode;
            window.SizeToContent = SizeToContent;
            window.WindowStartupLocation = StartupLocation;
            window.WindowState = State;
            window.WindowStyle = Style;
            // A null style set on the window would hide the implicit style it has by default.
            if (WpfStyle != null) {
                window.Style = WpfStyle;
            }
            window.Owner = Owner;
        }
    }
}
