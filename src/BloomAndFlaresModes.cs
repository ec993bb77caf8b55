/// <summary>
/// Three choices for bloom and flares: HDROn, HDROff, or fully Off.
/// </summary>
public enum BloomAndFlaresModes
{
    HDROn = 0,
    HDROff = 1,
    Off = 2,
}
