public class MusicManager
{
    public static readonly MusicManager Instance = new MusicManager();

    /// <summary>
    /// From 0 to 1.
    /// </summary>
    public float SoundVolume = 1f;
}
