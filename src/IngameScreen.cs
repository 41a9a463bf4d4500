/// <summary>
/// In-game screen. Its Pause button is the only way into the pause overlay.
/// </summary>
public class IngameScreen : EZData.Context
{
    readonly Root _root;

    public IngameScreen(Root root)
    {
        _root = root;
        // Hidden until a song plays.
        Visible = false;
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

    public void Pause()
    {
        _root.Model.IngameOnClickPause();
    }
}
