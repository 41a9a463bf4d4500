/// <summary>
/// Bindable context for the pause screen whose Resume and Menu handlers forward button clicks to
/// the game model reached through the shared Root.
/// </summary>
public class PauseScreen : EZData.Context
{
    readonly Root _root;

    public PauseScreen(Root root)
    {
        _root = root;
        // The pause screen starts hidden when the context is built.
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

    public void Resume()
    {
        _root.Model.PauseOnClickResume();
    }

    public void Menu()
    {
        _root.Model.PauseOnClickMenu();
    }
}
