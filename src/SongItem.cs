/*
 * Bindable context for one song entry in a list. Its constructor stores only the Root, so every
 * descriptive value keeps its holder's initial value until outside code assigns it, and the view
 * binds to the EZData holders. Select is the only action: it hands the entry's id and preload flag
 * to the game model.
 */
using UnityEngine;

public class SongItem : EZData.Context
{
    readonly Root _root;

    public SongItem(Root root)
    {
        // Only the back-reference is set here; no property is given a value.
        _root = root;
    }

    /// <summary>
    /// Id is what Select sends to the model, so it has to be set before a selection means anything.
    /// </summary>
    readonly EZData.Property<int> _privateIdProperty = new EZData.Property<int>();
    public EZData.Property<int> IdProperty
    {
        get { return _privateIdProperty; }
    }
    public int Id
    {
        get { return IdProperty.GetValue(); }
        set { IdProperty.SetValue(value); }
    }

    readonly EZData.Property<string> _privateNameProperty = new EZData.Property<string>();
    public EZData.Property<string> NameProperty
    {
        get { return _privateNameProperty; }
    }
    public string Name
    {
        get { return NameProperty.GetValue(); }
        set { NameProperty.SetValue(value); }
    }

    readonly EZData.Property<string> _privateBandProperty = new EZData.Property<string>();
    public EZData.Property<string> BandProperty
    {
        get { return _privateBandProperty; }
    }
    public string Band
    {
        get { return BandProperty.GetValue(); }
        set { BandProperty.SetValue(value); }
    }

    readonly EZData.Property<string> _privateNameDownloadProperty = new EZData.Property<string>();
    public EZData.Property<string> NameDownloadProperty
    {
        get { return _privateNameDownloadProperty; }
    }
    public string NameDownload
    {
        get { return NameDownloadProperty.GetValue(); }
        set { NameDownloadProperty.SetValue(value); }
    }

    readonly EZData.Property<int> _privateScoreProperty = new EZData.Property<int>();
    public EZData.Property<int> ScoreProperty
    {
        get { return _privateScoreProperty; }
    }
    public int Score
    {
        get { return ScoreProperty.GetValue(); }
        set { ScoreProperty.SetValue(value); }
    }

    readonly EZData.Property<string> _privateUrlProperty = new EZData.Property<string>();
    public EZData.Property<string> UrlProperty
    {
        get { return _privateUrlProperty; }
    }
    public string Url
    {
        get { return UrlProperty.GetValue(); }
        set { UrlProperty.SetValue(value); }
    }

    readonly EZData.Property<float> _privateNoteProperty = new EZData.Property<float>();
    public EZData.Property<float> NoteProperty
    {
        get { return _privateNoteProperty; }
    }
    public float Note
    {
        get { return NoteProperty.GetValue(); }
        set { NoteProperty.SetValue(value); }
    }

    readonly EZData.Property<float> _privateLengthProperty = new EZData.Property<float>();
    public EZData.Property<float> LengthProperty
    {
        get { return _privateLengthProperty; }
    }
    public float Length
    {
        get { return LengthProperty.GetValue(); }
        set { LengthProperty.SetValue(value); }
    }

    /// <summary>
    /// Uses UnityEngine's Color struct, which is why this file imports UnityEngine.
    /// </summary>
    readonly EZData.Property<Color> _privateColorProperty = new EZData.Property<Color>();
    public EZData.Property<Color> ColorProperty
    {
        get { return _privateColorProperty; }
    }
    public Color Color
    {
        get { return ColorProperty.GetValue(); }
        set { ColorProperty.SetValue(value); }
    }

    /// <summary>
    /// Sent with Id in Select. SelectSongScreen.SelectLocalSong passes false in this position
    /// instead.
    /// </summary>
    readonly EZData.Property<bool> _privateIsPreloadSongProperty = new EZData.Property<bool>();
    public EZData.Property<bool> IsPreloadSongProperty
    {
        get { return _privateIsPreloadSongProperty; }
    }
    public bool IsPreloadSong
    {
        get { return IsPreloadSongProperty.GetValue(); }
        set { IsPreloadSongProperty.SetValue(value); }
    }

    /// <summary>
    /// Per-entry visibility flag for the view; nothing in this class sets it.
    /// </summary>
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

    /// <summary>
    /// Reads Id and IsPreloadSong at click time, so later changes to either take effect without
    /// rebuilding the item.
    /// </summary>
    public void Select()
    {
        _root.Model.SelectSongOnClickSelect(Id, IsPreloadSong);
    }
}
