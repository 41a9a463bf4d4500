/// <summary>
/// Main menu: the page of listed songs, the songs found on the device and the way into the settings.
/// </summary>
public class MenuScreen : EZData.Context
{
    readonly Root _root;

    public MenuScreen(Root root)
    {
        _root = root;
        // The main menu is the first panel.
        Visible = true;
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

    readonly EZData.Collection<SongItem> _privateSongs = new EZData.Collection<SongItem>();
    public EZData.Collection<SongItem> Songs
    {
        get { return _privateSongs; }
    }

    readonly EZData.Collection<SongItem> _privateLocalSongs = new EZData.Collection<SongItem>();
    public EZData.Collection<SongItem> LocalSongs
    {
        get { return _privateLocalSongs; }
    }

    /// <summary>
    /// The entry's Id is its index in the list it goes into.
    /// </summary>
    public SongItem NewSongItem(int id, XmlSongData song, bool isPreloadSong)
    {
        return new SongItem(_root)
        {
            Id = id,
            Name = song.Name,
            Band = song.Band,
            Url = song.Url,
            Length = song.Length,
            IsPreloadSong = isPreloadSong,
            Visible = true
        };
    }

    public void AddLocalSong(XmlSongData song)
    {
        LocalSongs.Add(NewSongItem(LocalSongs.ItemsCount, song, false));
    }

    public void Setting()
    {
        _root.Model.MenuOnClickSetting();
    }
}
