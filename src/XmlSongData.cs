/// <summary>
/// One song of the song list XML, or a local song found on the device. Length is in milliseconds.
/// </summary>
public class XmlSongData
{
    public string Name;
    public string Band;
    public string Url;
    public float Length;
}
