/// <summary>
/// Four named states; their meaning depends on where they are used.
/// </summary>
public enum State
{
    play,
    stop,
    save,
    draw
}
