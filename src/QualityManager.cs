/// <summary>
/// Shared quality setting, High unless set; Host sets Low for --low.
/// </summary>
public class QualityManager
{
    public static readonly QualityManager Instance = new QualityManager();

    public enum Quality { Low, High }

    public Quality CurrentQuality = Quality.High;
}
