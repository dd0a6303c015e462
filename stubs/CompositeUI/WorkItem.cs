// Stands in for Microsoft's Composite UI Application Block, which no registry serves: only the
// members that this project calls.
namespace Microsoft.Practices.CompositeUI {
    public enum WorkItemStatus {
        Inactive,
        Active
    }

    public class WorkItem {
        public WorkItemStatus Status { get; private set; }

        public void Activate() {
            Status = WorkItemStatus.Active;
        }
    }
}
