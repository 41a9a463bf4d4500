// Stand-in for the device media plug-in (NativeToolboxAgent), which is not on these machines: its
// four events, raised by the host where the device's media scan would raise them.
using System;

public class AudioFileInfo
{
    public string title;
    public string artist;
    public long duration;
    public string uri;
}

public class VideoFileInfo
{
    public string title;
    public string artist;
    public long duration;
    public string uri;
}

public static class NativeToolboxAgent
{
    public static event Action<AudioFileInfo> OnAudioItemInfoArrived;
    public static event Action<VideoFileInfo> OnVideoItemInfoArrived;
    public static event Action<string> OnSingleNewMediaScanned;
    public static event Action<string> OnScreenShotCaptured;

    public static void RaiseAudioItemInfoArrived(AudioFileInfo info)
    {
        OnAudioItemInfoArrived?.Invoke(info);
    }

    public static void RaiseVideoItemInfoArrived(VideoFileInfo info)
    {
        OnVideoItemInfoArrived?.Invoke(info);
    }

    public static void RaiseSingleNewMediaScanned(string filePath)
    {
        OnSingleNewMediaScanned?.Invoke(filePath);
    }

    public static void RaiseScreenShotCaptured(string filePath)
    {
        OnScreenShotCaptured?.Invoke(filePath);
    }
}
