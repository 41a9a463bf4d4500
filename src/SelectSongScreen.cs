/*
 * Bindable song-selection context. Its constructor sets a default song label and highlights the
 * first slot, FocusSong keeps one of four highlight flags set, and the button handlers forward
 * play, selection and paging clicks to the game model through the shared Root. Each value lives in
 * an EZData.Property holder that the bound view reads, and the plain properties just call GetValue
 * and SetValue on that holder.
 */
using UnityEngine;

public class SelectSongScreen : EZData.Context
{
    readonly Root _root;

    public SelectSongScreen(Root root)
    {
        _root = root;
        // Default label for the song name when the screen is created.
        SongName = "< Local song >";
        // Starts with slot 1 highlighted, so one highlight flag is on from the start.
        FocusSong(1);
    }


    readonly EZData.Property<bool> _privateVisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> VisibleProperty
    {
        get { return _privateVisibleProperty; }
    }
    public bool Visible
    {
        get { return VisibleProperty.GetValue(); }
        set { VisibleProperty.SetValue(value); }
    }

    readonly EZData.Property<string> _privateSongNameProperty = new EZData.Property<string>();
    public EZData.Property<string> SongNameProperty
    {
        get { return _privateSongNameProperty; }
    }
    public string SongName
    {
        get { return SongNameProperty.GetValue(); }
        set { SongNameProperty.SetValue(value); }
    }

    /// <summary>
    /// No method in this class writes LocalSongVisible or IsLocalSelect.
    /// </summary>
    readonly EZData.Property<bool> _privateLocalSongVisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> LocalSongVisibleProperty
    {
        get { return _privateLocalSongVisibleProperty; }
    }
    public bool LocalSongVisible
    {
        get { return LocalSongVisibleProperty.GetValue(); }
        set { LocalSongVisibleProperty.SetValue(value); }
    }

    readonly EZData.Property<bool> _privateSong1VisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> Song1VisibleProperty
    {
        get { return _privateSong1VisibleProperty; }
    }
    public bool Song1Visible
    {
        get { return Song1VisibleProperty.GetValue(); }
        set { Song1VisibleProperty.SetValue(value); }
    }

    readonly EZData.Property<bool> _privateSong2VisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> Song2VisibleProperty
    {
        get { return _privateSong2VisibleProperty; }
    }
    public bool Song2Visible
    {
        get { return Song2VisibleProperty.GetValue(); }
        set { Song2VisibleProperty.SetValue(value); }
    }

    readonly EZData.Property<bool> _privateSong3VisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> Song3VisibleProperty
    {
        get { return _privateSong3VisibleProperty; }
    }
    public bool Song3Visible
    {
        get { return Song3VisibleProperty.GetValue(); }
        set { Song3VisibleProperty.SetValue(value); }
    }

    readonly EZData.Property<bool> _privateSongLocalVisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> SongLocalVisibleProperty
    {
        get { return _privateSongLocalVisibleProperty; }
    }
    public bool SongLocalVisible
    {
        get { return SongLocalVisibleProperty.GetValue(); }
        set { SongLocalVisibleProperty.SetValue(value); }
    }

    readonly EZData.Property<bool> _privateIsLocalSelectProperty = new EZData.Property<bool>();
    public EZData.Property<bool> IsLocalSelectProperty
    {
        get { return _privateIsLocalSelectProperty; }
    }
    public bool IsLocalSelect
    {
        get { return IsLocalSelectProperty.GetValue(); }
        set { IsLocalSelectProperty.SetValue(value); }
    }

    /// <summary>
    /// Indices 1 to 3 map to Song1Visible through Song3Visible, and 4 maps to SongLocalVisible.
    /// Each case writes all four flags, so the previous highlight is cleared; for example,
    /// FocusSong(3) leaves only Song3Visible true. Any other index matches no case and leaves the
    /// flags as they were.
    /// </summary>
    public void FocusSong(int index)
    {
        switch (index)
        {
            case 1:
                Song1Visible = true;
                Song2Visible = false;
                Song3Visible = false;
                SongLocalVisible = false;
                break;
            case 2:
                Song1Visible = false;
                Song2Visible = true;
                Song3Visible = false;
                SongLocalVisible = false;
                break;
            case 3:
                Song1Visible = false;
                Song2Visible = false;
                Song3Visible = true;
                SongLocalVisible = false;
                break;
            case 4:
                Song1Visible = false;
                Song2Visible = false;
                Song3Visible = false;
                SongLocalVisible = true;
                break;
        }
    }

    public void Play()
    {
        // Delegates to the model's play handler; this context holds no song choice of its own.
        _root.Model.MenuOnClickPlaySong();
    }

    /// <summary>
    /// Calls the model's local-song click handler. Choosing a specific song goes through
    /// SelectLocalSong or SongItem.Select instead.
    /// </summary>
    public void SelectSong()
    {
        _root.Model.SelectSongOnClickLocalSong();
    }

    public void SelectLocalSong()
    {
        // Selects the model's local song id and passes false for the preload flag, which
        // SongItem.Select instead takes from the item.
        _root.Model.SelectSongOnClickSelect(_root.Model.GetIdLocal(), false);
    }

    public void Back()
    {
        // Paging state is held in the model; Back and Next only forward the click.
        _root.Model.BackPageListSong();
    }

    public void Next()
    {
        _root.Model.NextPageListSong();
    }
}
