/// <summary>
/// Contract for anything that exposes a parameterless Draw call.
/// </summary>
interface IDraw {
    void Draw ();
}
