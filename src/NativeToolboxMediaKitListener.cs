/*
 * Listens for media events from NativeToolboxAgent and turns audio items into local songs on the
 * game's menu. A single instance survives scene loads: Awake marks the first one in a static flag
 * and destroys any later copy. Handlers attach in OnEnable and detach in OnDisable; only audio
 * items do more than log.
 */
using UnityEngine;

public class NativeToolboxMediaKitListener : MonoBehaviour {

  /// <summary>
  /// Must be assigned before audio events arrive, since songs are added through
  /// Model.ViewModel.Root.Menu.
  /// </summary>
  public GameLogic Model;

  /// <summary>
  /// Starts true and is not changed here, so every handler logs.
  /// </summary>
  private bool _debug = true;

  private static bool _instanceFound = false;

  private void Awake() {
    if (_instanceFound) {
      // Destroy takes effect at frame end, so the copy's OnEnable still subscribes and its
      // OnDisable removes those handlers.
      Destroy(gameObject);
      return;
    }

    _instanceFound = true;
    DontDestroyOnLoad(this);
  }

  private void OnEnable() {
    NativeToolboxAgent.OnAudioItemInfoArrived += OnAudioItemInfoArrived;
    NativeToolboxAgent.OnVideoItemInfoArrived += OnVideoItemInfoArrived;
    NativeToolboxAgent.OnSingleNewMediaScanned += OnSingleNewMediaScanned;
    NativeToolboxAgent.OnScreenShotCaptured += OnScreenShotCaptured;
  }

  private void OnDisable() {
    NativeToolboxAgent.OnAudioItemInfoArrived -= OnAudioItemInfoArrived;
    NativeToolboxAgent.OnVideoItemInfoArrived -= OnVideoItemInfoArrived;
    NativeToolboxAgent.OnSingleNewMediaScanned -= OnSingleNewMediaScanned;
    NativeToolboxAgent.OnScreenShotCaptured -= OnScreenShotCaptured;
  }

  private void OnAudioItemInfoArrived(AudioFileInfo audioInfo) {
    var title = audioInfo.title == string.Empty ? "Unknow" : audioInfo.title;

    if (_debug) {
      Debug.Log(GetType().ToString() + "::OnAudioItemInfoArrived: title -> "
        + title + ", artist -> "
          + audioInfo.artist + ", duration -> "
        + audioInfo.duration + ", uri -> "
        + audioInfo.uri);
    }

    // Items with duration over 20000 become songs (20000 is skipped, 20001 is added), with every
    // '+' in title, artist and uri turned into a space.
    if (audioInfo.duration > 20000) {
      var song = new XmlSongData {
        Name = title.Replace('+', ' '),
        Band = audioInfo.artist.Replace('+', ' '),
        Url = audioInfo.uri.Replace('+', ' '),
        Length = audioInfo.duration
      };
      Model.ViewModel.Root.Menu.AddLocalSong(song);
    }

  }

  private void OnVideoItemInfoArrived(VideoFileInfo videoInfo) {
    if (_debug) {
      Debug.Log(GetType().ToString() + "::OnVideoItemInfoArrived: title -> "
        + videoInfo.title + ", artist -> "
          + videoInfo.artist + ", duration -> "
        + videoInfo.duration + ", uri -> "
        + videoInfo.uri);
    }
  }

  private void OnSingleNewMediaScanned(string filePath) {
    if (_debug) {
      Debug.Log(GetType().ToString() + "::OnSingleNewMediaScanned: filePath -> "
        + filePath);
    }
  }

  private void OnScreenShotCaptured(string filePath) {
    if (_debug) {
      Debug.Log(GetType().ToString() + "::OnScreenShotCaptured: filePath -> "
        + filePath);
    }
  }

}
