/// <summary>
/// The play mode of a scene, set on its ScoreManager.
/// </summary>
public enum CurrentScene
{
    normal,
    hard,
    challenge
}
