using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The game logic behind the screens: the song list and its pages, the chosen song, playing,
/// pausing and the end of a song. The screens reach it through Root.Model.
/// </summary>
public class GameLogic : MonoBehaviour
{
    public ViewModel ViewModel;
    public AudioSource Music;
    public AudioSource Sound;
    public Camera MainCamera;

    const int PageSize = 3;

    List<XmlSongData> _songs;
    int _page;
    SongItem _chosenSong;
    SongItem _playingSong;
    int _idLocal = -1;

    Root Root
    {
        get { return ViewModel.Root; }
    }

    void Start()
    {
        TextAsset songList = Resources.Load<TextAsset>("Songs");
        XmlSerializer serializer = new XmlSerializer(typeof(List<XmlSongData>), new XmlRootAttribute("Songs"));
        using (StringReader reader = new StringReader(songList.text))
        {
            _songs = (List<XmlSongData>)serializer.Deserialize(reader);
        }
        ShowPage(0);
        // Slot 1 is marked at start, so the first song is the chosen one.
        _chosenSong = Root.Menu.Songs.GetItem(0);
        Music.volume = Root.Setting.Music;
        Sound.volume = Root.Setting.Sound;
    }

    void Update()
    {
        if (_playingSong != null && Music.isPlaying && Music.time * 1000 >= _playingSong.Length)
        {
            StopSong();
            Root.Endgame.SongName = _playingSong.Name;
            Root.Endgame.Visible = true;
        }
    }

    void ShowPage(int page)
    {
        _page = page;
        Root.Menu.Songs.Clear();
        for (int id = page * PageSize; id < _songs.Count && id < (page + 1) * PageSize; id++)
        {
            Root.Menu.Songs.Add(Root.Menu.NewSongItem(id, _songs[id], true));
        }
    }

    public void NextPageListSong()
    {
        if ((_page + 1) * PageSize < _songs.Count)
        {
            ShowPage(_page + 1);
        }
    }

    public void BackPageListSong()
    {
        if (_page > 0)
        {
            ShowPage(_page - 1);
        }
    }

    /// <summary>
    /// A listed song is chosen by its index in the song list, a local one by its index in
    /// Menu.LocalSongs. An id that names no song changes nothing.
    /// </summary>
    public void SelectSongOnClickSelect(int id, bool isPreloadSong)
    {
        if (isPreloadSong)
        {
            if (id < 0 || id >= _songs.Count)
            {
                return;
            }
            _chosenSong = Root.Menu.NewSongItem(id, _songs[id], true);
            Root.SelectSong.FocusSong(id % PageSize + 1);
            Root.SelectSong.IsLocalSelect = false;
        } else {
            if (id < 0 || id >= Root.Menu.LocalSongs.ItemsCount)
            {
                return;
            }
            _chosenSong = Root.Menu.LocalSongs.GetItem(id);
            _idLocal = id;
            Root.SelectSong.SongName = _chosenSong.Name;
            Root.SelectSong.IsLocalSelect = true;
            Root.SelectSong.LocalSongVisible = false;
            Root.SelectSong.FocusSong(4);
        }
    }

    public int GetIdLocal()
    {
        return _idLocal;
    }

    public void SelectSongOnClickLocalSong()
    {
        Root.SelectSong.LocalSongVisible = true;
    }

    /// <summary>
    /// A listed song's clip ships with the game; a local one is loaded from its Url first.
    /// </summary>
    public void MenuOnClickPlaySong()
    {
        _playingSong = _chosenSong;
        if (_playingSong.IsPreloadSong)
        {
            PlaySong(Resources.Load<AudioClip>(_playingSong.Url));
        } else {
            StartCoroutine(LoadSong(_playingSong.Url));
        }
    }

    IEnumerator LoadSong(string url)
    {
        Root.Download.ErrorVisible = false;
        Root.Download.Percent = 0;
        Root.Download.Visible = true;
        WWW www = new WWW(url);
        while (!www.isDone)
        {
            Root.Download.Percent = (int)(www.progress * 100);
            yield return null;
        }
        Root.Download.Percent = 100;
        Root.Download.Visible = false;
        if (www.error != null)
        {
            Root.Download.Error = www.error;
            Root.Download.ErrorVisible = true;
            yield break;
        }
        PlaySong(www.GetAudioClip(false));
    }

    void PlaySong(AudioClip clip)
    {
        Root.Menu.Visible = false;
        Root.Ingame.Visible = true;
        MainCamera.enabled = true;
        Music.clip = clip;
        Music.time = 0;
        Music.Play();
    }

    void StopSong()
    {
        Music.Stop();
        Root.Ingame.Visible = false;
        MainCamera.enabled = false;
    }

    public void IngameOnClickPause()
    {
        Music.Pause();
        Root.Pause.Visible = true;
    }

    public void PauseOnClickResume()
    {
        Root.Pause.Visible = false;
        Music.UnPause();
    }

    public void PauseOnClickMenu()
    {
        Root.Pause.Visible = false;
        StopSong();
        Root.Menu.Visible = true;
    }

    public void EndgameOnClickSelect()
    {
        Root.Endgame.Visible = false;
        Root.Menu.Visible = true;
    }

    public void EndgameOnClickReplay()
    {
        Root.Endgame.Visible = false;
        PlaySong(Music.clip);
    }

    public void MenuOnClickSetting()
    {
        Root.Setting.Visible = true;
    }

    public void SettingOnClickBack()
    {
        Root.Setting.Visible = false;
    }

    public void SettingOnClickThumbMusic(float value)
    {
        Music.volume = value;
    }

    public void SettingOnClickThumbSound(float value)
    {
        Sound.volume = value;
    }

    /// <summary>
    /// The settings screen has already flipped and stored the value; nothing here uses it yet.
    /// </summary>
    public void SettingOnClickVibrate()
    {
    }

    public void SettingOnClickEffect()
    {
    }

    public void Vibration()
    {
        Handheld.Vibrate();
    }
}
