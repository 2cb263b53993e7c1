/// <summary>
/// State of a round. GameManager sets Go, Pause and Finish; the spawners wait for Go.
/// </summary>
public enum GameState
{
    Go,
    Pause,
    Finish
}
