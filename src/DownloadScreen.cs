/// <summary>
/// Holds the bindable state of a download screen: whether it is shown, a whole-number percentage,
/// and an error message with its own visibility flag. Each value lives in an EZData property that
/// views can bind to, with a plain C# property reading and writing through it. The screen starts
/// hidden.
/// </summary>
public class DownloadScreen : EZData.Context {
  
  private readonly Root _root;
  
  public DownloadScreen(Root root) {
    _root = root;
    // Set through the wrapper so the bound property, not just a backing field, starts false.
    Visible = false;
  }
  
  private readonly EZData.Property<bool> _privateVisibleProperty = new EZData.Property<bool>();
  public EZData.Property<bool> VisibleProperty
  {
    get { return _privateVisibleProperty; }
  }
  
  public bool Visible
  {
    get { return VisibleProperty.GetValue(); }
    set { VisibleProperty.SetValue(value); }
  }
  
  private readonly EZData.Property<int> _privatePercentProperty = new EZData.Property<int>();
  public EZData.Property<int> PercentProperty
  {
    get { return _privatePercentProperty; }
  }
  
  public int Percent
  {
    get { return PercentProperty.GetValue(); }
    set { PercentProperty.SetValue(value); }
  }
  
  private readonly EZData.Property<bool> _privateErrorVisibleProperty = new EZData.Property<bool>();
  public EZData.Property<bool> ErrorVisibleProperty
  {
    get { return _privateErrorVisibleProperty; }
  }
  
  public bool ErrorVisible
  {
    get { return ErrorVisibleProperty.GetValue(); }
    set { ErrorVisibleProperty.SetValue(value); }
  }
  
  private readonly EZData.Property<string> _privateErrorProperty = new EZData.Property<string>();
  public EZData.Property<string> ErrorProperty
  {
    get { return _privateErrorProperty; }
  }
  
  public string Error
  {
    get { return ErrorProperty.GetValue(); }
    set { ErrorProperty.SetValue(value); }
  }
}
