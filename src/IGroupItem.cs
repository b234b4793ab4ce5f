/// <summary>
/// Item in a group that can be told it is selected or deselected.
/// </summary>
public interface IGroupItem {
    void Select ();
    void Deselect ();
}
