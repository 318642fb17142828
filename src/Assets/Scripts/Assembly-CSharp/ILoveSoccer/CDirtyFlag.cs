/// <summary>
/// Read-once change flag: GetDirty reports whether SetDirty ran since the previous read, and clears
/// it as it reads.
/// </summary>
public class CDirtyFlag {

    private bool bDirty;

    public bool GetDirty() {
        bool result = bDirty;
        bDirty = false;
        return result;
    }
    public void SetDirty() {
        bDirty = true;
    }
}
