/*
 * Drives the game end to end through a command host and checks what a player would see: menus,
 * settings kept in PlayerPrefs, song tables, playback, pause and results, platform links and the
 * media listener. Most tests start with NewGame, which wipes stored preferences and reloads the
 * scene. They then act either by calling methods on the returned Root or by passing command
 * strings to Host.Execute. Simulated time advances through Engine.Wait or the "wait" command, and
 * Output captures console text so log lines can be counted.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// PlayerPrefs, the media plug-in's events and the singletons are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the game's scene through the example's host, as the engine would.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Clearing PlayerPrefs before Host.Load is what lets a test see default settings; a reload
    /// without it, as in the settings test, reads back whatever the previous scene stored.
    /// </summary>
    static Root NewGame()
    {
        PlayerPrefs.DeleteAll();
        Host.Load();
        return Host.Root;
    }

    /// <summary>
    /// Console.Out is restored in finally, so a throwing action cannot leave later tests writing
    /// into this buffer; text printed by Host.Execute calls inside action is captured too.
    /// </summary>
    static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// Counts lines, not occurrences: with "a vibrates vibrates\nb" and part "vibrates" the result
    /// is 1, because the text is split on '\n' and each matching line counts once.
    /// </summary>
    static int Count(string text, string part)
    {
        return text.Split('\n').Count(line => line.Contains(part));
    }

    [Fact]
    public void StartShowsOnlyTheMainMenuAndStoresDefaultSettings()
    {
        Root root = NewGame();
        Assert.Same(root, GameObject.Find("UIRoot").GetComponent<NguiRootContext>().Context);
        Assert.NotNull(root.Download);
        Assert.True(root.Menu.Visible);
        Assert.False(root.Ingame.Visible || root.Pause.Visible || root.Endgame.Visible || root.Setting.Visible);
        // Names and expected activeSelf flags are paired by position, so adding a name needs a
        // flag at the same index.
        Assert.Equal(new[] { true, false, false, false, true, false },
            new[] { "UIMainMenu", "UIInGame", "UIEndgame", "UIPause", "MenuPlayButton", "MenuTableSelectSong" }
                .Select(name => GameObject.Find(name).activeSelf));
        Assert.False(GameObject.Find("MainCamera").GetComponent<Camera>().enabled);
        // The "none" fallback would surface any of these keys that the start did not write.
        Assert.Equal(new[] { "1", "1", "", "1" },
            new[] { "Sound@", "Music@", "Vibrate@", "Effect@" }.Select(key => PlayerPrefs.GetString(key, "none")));
        Assert.Equal(3, root.Menu.Songs.ItemsCount);
        Assert.True(root.SelectSong.Song1Visible);
    }

    [Fact]
    public void SettingsAreChangedStoredAndReadAtTheNextStart()
    {
        Root root = NewGame();
        root.Menu.Setting();
        Assert.True(root.Setting.Visible);
        // With the panel open, Vibrate prints exactly one line containing "vibrates" and stores
        // "1".
        Assert.Equal(1, Count(Output(root.Setting.Vibrate), "vibrates"));
        Assert.Equal("1", PlayerPrefs.GetString("Vibrate@"));
        root.Setting.Effect();
        Assert.Equal("0", PlayerPrefs.GetString("Effect@"));
        // The panel takes a command string with an argument, or a property set followed by the
        // thumb method; both must reach the audio sources' volume.
        Host.Execute("Setting.Music 0.25");
        Host.Execute("Setting.ThumbMusic");
        root.Setting.Sound = 0.5f;
        root.Setting.ThumbSound();
        Assert.Equal(0.25f, root.Model.Music.volume);
        Assert.Equal(0.5f, root.Model.Sound.volume);
        root.Setting.Back();
        Assert.False(root.Setting.Visible);
        // Once the panel is hidden, Vibrate prints nothing but still flips the stored toggle, here
        // to "0"; the next call turns it back on before the reload.
        Assert.Equal("", Output(root.Setting.Vibrate));
        Assert.Equal("0", PlayerPrefs.GetString("Vibrate@"));
        root.Setting.Vibrate();

        // Host.Load without DeleteAll keeps PlayerPrefs, so the new scene must read the toggles
        // and volumes written above.
        Host.Load();
        root = Host.Root;
        Assert.True(root.Setting.VibrateVisible);
        Assert.False(root.Setting.EffectVisible);
        Assert.Equal(0.25f, root.Model.Music.volume);
        Assert.Equal(0.5f, root.Model.Sound.volume);
    }

    [Fact]
    public void StoredTogglesOtherThanOneAreReadAsOffAndRewritten()
    {
        PlayerPrefs.DeleteAll();
        // Any stored toggle other than "1" is expected to read as off, after which Vibrate@ is
        // rewritten as an empty string and Effect@ as "0".
        PlayerPrefs.SetString("Vibrate@", "yes");
        PlayerPrefs.SetString("Effect@", "yes");
        Host.Load();
        Assert.False(Host.Root.Setting.VibrateVisible);
        Assert.False(Host.Root.Setting.EffectVisible);
        Assert.Equal("", PlayerPrefs.GetString("Vibrate@", "none"));
        Assert.Equal("0", PlayerPrefs.GetString("Effect@"));
    }

    [Fact]
    public void SongTablePagesAndMarksTheChosenSlot()
    {
        Root root = NewGame();
        // The send command delivers a message to the named object, which swaps the play button for
        // the song table.
        Host.Execute("send UIRoot MenuOnClickPlay");
        Assert.True(GameObject.Find("MenuTableSelectSong").activeSelf);
        Assert.False(GameObject.Find("MenuPlayButton").activeSelf);
        root.SelectSong.Back();
        Assert.Equal("Song One", root.Menu.Songs.GetItem(0).Name);
        // After two Next calls the list holds ids 3 and 4, and Back later restores ids 0 to 2.
        root.SelectSong.Next();
        root.SelectSong.Next();
        Assert.Equal(new[] { 3, 4 }, Enumerable.Range(0, root.Menu.Songs.ItemsCount).Select(i => root.Menu.Songs.GetItem(i).Id));
        Assert.True(root.Menu.Songs.GetItem(1).IsPreloadSong);
        // Choosing list index 1 marks slot 2 and clears slot 1 and the local flag.
        root.Menu.Songs.GetItem(1).Select();
        Assert.True(root.SelectSong.Song2Visible);
        Assert.False(root.SelectSong.Song1Visible || root.SelectSong.IsLocalSelect);
        root.SelectSong.Back();
        Assert.Equal(new[] { 0, 1, 2 }, Enumerable.Range(0, root.Menu.Songs.ItemsCount).Select(i => root.Menu.Songs.GetItem(i).Id));
    }

    [Fact]
    public void AudioItemsLongerThanTwentySecondsBecomeLocalSongs()
    {
        Root root = NewGame();
        root.SelectSong.SelectLocalSong();
        Assert.True(root.SelectSong.Song1Visible);
        Assert.Equal(-1, root.Model.GetIdLocal());

        // The listener that stays subscribed may be an earlier scene's copy: its model gets the songs.
        root = GameObject.Find("NativeToolbox").GetComponent<NativeToolboxMediaKitListener>().Model.ViewModel.Root;
        int first = root.Menu.LocalSongs.ItemsCount;
        // Media commands take title|artist|duration in ms|uri, with '+' read as a space. Only the
        // 30000 and 20001 ms items are added, so a 20000 ms item shows the limit is strictly above
        // twenty seconds. The empty title becomes "Unknow".
        Host.Execute("media My+Song|The+Band|30000|/sdcard/My+Song.mp3");
        Host.Execute("media Short|Band|20000|/sdcard/short.mp3");
        Host.Execute("media |Band|20001|/sdcard/untitled.mp3");
        Assert.Equal(first + 2, root.Menu.LocalSongs.ItemsCount);
        SongItem song = root.Menu.LocalSongs.GetItem(first);
        // The new song's Id equals its index in the local list, and Length keeps the milliseconds
        // as a float.
        Assert.Equal(new object[] { first, "My Song", "The Band", "/sdcard/My Song.mp3", 30000f, false },
            new object[] { song.Id, song.Name, song.Band, song.Url, song.Length, song.IsPreloadSong });
        Assert.Equal("Unknow", root.Menu.LocalSongs.GetItem(first + 1).Name);

        root.SelectSong.SelectSong();
        Assert.True(root.SelectSong.LocalSongVisible);
        root.Menu.LocalSongs.GetItem(first + 1).Select();
        Assert.Equal("Unknow", root.SelectSong.SongName);
        Assert.True(root.SelectSong.SongLocalVisible && root.SelectSong.IsLocalSelect);
        Assert.False(root.SelectSong.LocalSongVisible);
        // GetIdLocal was -1 with nothing chosen and now returns the chosen item's id, first + 1.
        root.SelectSong.FocusSong(1);
        root.SelectSong.SelectLocalSong();
        Assert.True(root.SelectSong.SongLocalVisible);
        Assert.Equal(first + 1, root.Model.GetIdLocal());
    }

    [Fact]
    public void ListedAndLocalSongsPlayAndAMissingFileShowsTheError()
    {
        Root root = NewGame();
        root.SelectSong.Play();
        Assert.False(root.Menu.Visible);
        Assert.True(root.Ingame.Visible && root.Model.MainCamera.enabled && root.Model.Music.isPlaying);
        Assert.Equal("Song1", root.Model.Music.clip.name);
        root.Pause.Menu();

        string file = Path.Combine(Path.GetTempPath(), "local-song.mp3");
        File.WriteAllText(file, "audio");
        root.Menu.AddLocalSong(new XmlSongData { Name = "Missing", Url = file + ".gone", Length = 30000 });
        root.Menu.AddLocalSong(new XmlSongData { Name = "Local", Url = "file://" + file, Length = 30000 });
        root.Menu.LocalSongs.GetItem(0).Select();
        root.SelectSong.Play();
        Assert.True(root.Download.ErrorVisible);
        Assert.Contains("local-song.mp3.gone", root.Download.Error);
        Assert.True(root.Menu.Visible);
        Assert.False(root.Ingame.Visible || root.Model.Music.isPlaying);

        root.Menu.LocalSongs.GetItem(1).Select();
        root.SelectSong.Play();
        Assert.False(root.Download.ErrorVisible || root.Download.Visible || root.Menu.Visible);
        Assert.True(root.Ingame.Visible && root.Model.Music.isPlaying);
        // The clip is named after the file without its extension.
        Assert.Equal("local-song", root.Model.Music.clip.name);
    }

    [Fact]
    public void PauseResumesWhereItStoppedOrGoesBackToTheMenu()
    {
        Root root = NewGame();
        root.SelectSong.Play();
        // One second of play is followed by 40 seconds paused; the song must not end while paused,
        // and Resume continues at time 1.
        Engine.Wait(1);
        root.Ingame.Pause();
        Assert.True(root.Pause.Visible);
        Engine.Wait(40);
        Assert.False(root.Endgame.Visible || root.Model.Music.isPlaying);
        root.Pause.Resume();
        Assert.False(root.Pause.Visible);
        Assert.True(root.Model.Music.isPlaying);
        Assert.Equal(1f, root.Model.Music.time);

        root.Ingame.Pause();
        root.Pause.Menu();
        Assert.True(root.Menu.Visible);
        Assert.False(root.Pause.Visible || root.Ingame.Visible || root.Endgame.Visible || root.Model.MainCamera.enabled);
        // After the return to the menu, waiting past the song's length must not bring up the
        // results.
        Engine.Wait(40);
        Assert.False(root.Endgame.Visible || root.Model.Music.isPlaying);
    }

    [Fact]
    public void SongEndShowsTheResultsThenSelectOrReplay()
    {
        Root root = NewGame();
        root.Menu.Songs.GetItem(1).Select();
        Host.Execute("SelectSong.Play");
        // Song Two ends at 35 seconds: at 34.9 the game screen is still up, and 0.1 more shows the
        // results.
        Host.Execute("wait 34.9");
        Assert.True(root.Ingame.Visible);
        Host.Execute("wait 0.1");
        Assert.True(root.Endgame.Visible);
        Assert.Equal("Song Two", root.Endgame.SongName);
        Assert.False(root.Ingame.Visible || root.Model.Music.isPlaying || root.Model.MainCamera.enabled);
        root.Endgame.Select();
        Assert.False(root.Endgame.Visible);
        Assert.True(root.Menu.Visible);

        root.SelectSong.Play();
        Engine.Wait(35);
        root.Endgame.Replay();
        Assert.False(root.Endgame.Visible);
        Assert.True(root.Ingame.Visible && root.Model.Music.isPlaying);
        // Replay restarts the same clip from zero instead of where it ended.
        Assert.Equal(0f, root.Model.Music.time);
        Assert.Equal("Song2", root.Model.Music.clip.name);
    }

    [Fact]
    public void CompanyLinksReachTheAndroidObject()
    {
        NewGame();
        // Each link is sent as a message to the CompanyInfo object and is expected to print one
        // line naming the Java method and its arguments, in call order.
        string output = Output(() =>
        {
            foreach (string link in new[] { "RateApp", "OpenDeveloperPage", "OpenFBPage", "OpenTwitter", "OpenEMail" })
            {
                Host.Execute("send CompanyInfo " + link);
            }
        });
        // The trailing empty entry matches the newline after the last line, and carriage returns
        // are stripped so the comparison holds with either line ending.
        Assert.Equal(string.Join("\n", new[]
        {
            "Java: com.seltarex.info.SELTAREX.rateApp(com.example.musicgame)",
            "Java: com.seltarex.info.SELTAREX.openDeveloperPage(ExampleStudio)",
            "Java: com.seltarex.info.SELTAREX.openFacebookIntent(100000000000001, ExampleStudio)",
            "Java: com.seltarex.info.SELTAREX.openTwitterIntent(examplestudio)",
            "Java: com.seltarex.info.SELTAREX.openEmailIntent(support@example.com, TestSubject, TestBody)",
            ""
        }), output.Replace("\r", ""));
    }

    [Fact]
    public void DataSavesAndLoadsEachKind()
    {
        PlayerPrefs.DeleteAll();
        Data.SaveInt("int", 7);
        Data.SaveString("string", "text");
        Data.SaveFloat("float", 0.5f);
        Assert.Equal(7, Data.LoadInt("int"));
        Assert.Equal("text", Data.LoadString("string"));
        Assert.Equal(0.5f, Data.LoadFloat("float"));
        // Missing keys load as the zero value of their type: 0, an empty string and 0f.
        Assert.Equal(0, Data.LoadInt("missing"));
        Assert.Equal("", Data.LoadString("missing"));
        Assert.Equal(0f, Data.LoadFloat("missing"));
    }

    [Fact]
    public void SongListIsCentredAfterOneSecond()
    {
        NewGame();
        GameObject songList = GameObject.Find("SongList");
        // Between 0.9 and 1.1 seconds after start, UICenterRefesh must enable UICenterOnChild and
        // remove itself.
        Engine.Wait(0.9f);
        Assert.False(songList.GetComponent<UICenterOnChild>().enabled);
        Assert.NotNull(songList.GetComponent<UICenterRefesh>());
        Engine.Wait(0.2f);
        Assert.True(songList.GetComponent<UICenterOnChild>().enabled);
        Assert.Null(songList.GetComponent<UICenterRefesh>());
    }

    [Fact]
    public void OneMediaListenerStaysAndLogsTheOtherEvents()
    {
        NewGame();
        NewGame();
        // Two loads in a row still leave exactly one object named NativeToolbox.
        Assert.Single(Engine.Objects, gameObject => gameObject.name == "NativeToolbox");
        string output = Output(() =>
        {
            Host.Execute("video Clip|Band|1000|/sdcard/clip.mp4");
            Host.Execute("scanned /sdcard/new.mp3");
            Host.Execute("screenshot /sdcard/shot.png");
        });
        // Video, scan and screenshot events are only logged, one line each in this format.
        Assert.Equal(1, Count(output, "OnVideoItemInfoArrived: title -> Clip, artist -> Band, duration -> 1000, uri -> /sdcard/clip.mp4"));
        Assert.Equal(1, Count(output, "OnSingleNewMediaScanned: filePath -> /sdcard/new.mp3"));
        Assert.Equal(1, Count(output, "OnScreenShotCaptured: filePath -> /sdcard/shot.png"));
    }

    [Fact]
    public void HostPrintsOneErrorLineForABadCommandAndGoesOn()
    {
        Root root = NewGame();
        string output = Output(() =>
        {
            // Four of these six commands must print an "error: " line while the host keeps
            // running: an unknown member, a non-numeric volume, a media line without fields and a
            // message to a missing object. The query prints its value, and FocusSong 3 takes
            // effect.
            Host.Execute("Setting.Nothing");
            Host.Execute("Setting.Music loud");
            Host.Execute("media no fields");
            Host.Execute("send Nobody Start");
            Host.Execute("Menu.Songs.0.Name");
            Host.Execute("SelectSong.FocusSong 3");
        });
        Assert.Equal(4, Count(output, "error: "));
        Assert.Contains("Menu.Songs.0.Name = Song One", output);
        Assert.True(root.SelectSong.Song3Visible);
        // Music stays at its default of 1 because "loud" was rejected.
        Assert.Equal(1f, root.Setting.Music);
    }
}
