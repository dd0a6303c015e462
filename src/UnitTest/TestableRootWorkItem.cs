namespace SCSFContrib.CompositeUI.WPF.UnitTest {
    using Microsoft.Practices.CompositeUI;

    /// <summary>
    /// A root work item that a test creates on its own; its status starts Inactive.
    /// </summary>
    public class TestableRootWorkItem : WorkItem {
    }
}
