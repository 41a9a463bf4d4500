/// <summary>
/// Exposes the results shown after a song as bindable EZData properties, and turns the screen's two
/// button actions into calls on the game model reached through the root. Every value follows one
/// pattern: a private readonly EZData property, a getter returning it for binding, and a plain
/// property that reads with GetValue and writes with SetValue, so assignments from code reach bound
/// views. The class computes none of these values; whoever fills the screen must set them. Only
/// Visible is set in the constructor, so the screen starts hidden.
/// </summary>
public class EndgameScreen : EZData.Context {
  
  /// <summary>
  /// Used only to reach the game model when a button action runs; a null root would make Select and
  /// Replay throw.
  /// </summary>
  private readonly Root _root;
  
  public EndgameScreen(Root root) {
    _root = root;
    // Written through the wrapper so the bound property itself starts false.
    Visible = false;
  }
  
  private readonly EZData.Property<bool> _privateVisibleProperty = new EZData.Property<bool>();
  /// <summary>
  /// The getter returns the same property object each time, so bindings made through it stay
  /// attached to the one instance that Visible writes.
  /// </summary>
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
  /// Song title text for the results display; nothing in this class sets it.
  /// </summary>
  private readonly EZData.Property<string> _privateSongNameProperty = new EZData.Property<string>();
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
  /// NoteHit is a float, so callers can store fractional values without rounding.
  /// </summary>
  private readonly EZData.Property<float> _privateNoteHitProperty = new EZData.Property<float>();
  public EZData.Property<float> NoteHitProperty
  {
    get { return _privateNoteHitProperty; }
  }
  
  public float NoteHit
  {
    get { return NoteHitProperty.GetValue(); }
    set { NoteHitProperty.SetValue(value); }
  }
  
  /// <summary>
  /// Stored independently of NoteHit; no ratio between them is computed here, so any percentage
  /// must be assigned to Percent by the caller.
  /// </summary>
  private readonly EZData.Property<float> _privateMaxNoteProperty = new EZData.Property<float>();
  public EZData.Property<float> MaxNoteProperty
  {
    get { return _privateMaxNoteProperty; }
  }
  
  public float MaxNote
  {
    get { return MaxNoteProperty.GetValue(); }
    set { MaxNoteProperty.SetValue(value); }
  }
  
  /// <summary>
  /// Typed float like NoteHit, so an int count assigned to it converts implicitly without a cast.
  /// </summary>
  private readonly EZData.Property<float> _privateStreakProperty = new EZData.Property<float>();
  public EZData.Property<float> StreakProperty
  {
    get { return _privateStreakProperty; }
  }
  
  public float Streak
  {
    get { return StreakProperty.GetValue(); }
    set { StreakProperty.SetValue(value); }
  }
  
  /// <summary>
  /// Percent here is a float, so a value like 87.5 is kept as is; the Percent on DownloadScreen is
  /// an int.
  /// </summary>
  private readonly EZData.Property<float> _privatePercentProperty = new EZData.Property<float>();
  public EZData.Property<float> PercentProperty
  {
    get { return _privatePercentProperty; }
  }
  
  public float Percent
  {
    get { return PercentProperty.GetValue(); }
    set { PercentProperty.SetValue(value); }
  }
  
  /// <summary>
  /// Perfect, Great, Good, Bad and Miss form five int counters; the class does not check that they
  /// sum to any total or stay non-negative.
  /// </summary>
  private readonly EZData.Property<int> _privatePerfectProperty = new EZData.Property<int>();
  public EZData.Property<int> PerfectProperty
  {
    get { return _privatePerfectProperty; }
  }
  
  public int Perfect
  {
    get { return PerfectProperty.GetValue(); }
    set { PerfectProperty.SetValue(value); }
  }
  
  private readonly EZData.Property<int> _privateGreatProperty = new EZData.Property<int>();
  public EZData.Property<int> GreatProperty
  {
    get { return _privateGreatProperty; }
  }
  
  public int Great
  {
    get { return GreatProperty.GetValue(); }
    set { GreatProperty.SetValue(value); }
  }
  
  private readonly EZData.Property<int> _privateGoodProperty = new EZData.Property<int>();
  public EZData.Property<int> GoodProperty
  {
    get { return _privateGoodProperty; }
  }
  
  public int Good
  {
    get { return GoodProperty.GetValue(); }
    set { GoodProperty.SetValue(value); }
  }
  
  private readonly EZData.Property<int> _privateBadProperty = new EZData.Property<int>();
  public EZData.Property<int> BadProperty
  {
    get { return _privateBadProperty; }
  }
  
  public int Bad
  {
    get { return BadProperty.GetValue(); }
    set { BadProperty.SetValue(value); }
  }
  
  private readonly EZData.Property<int> _privateMissProperty = new EZData.Property<int>();
  public EZData.Property<int> MissProperty
  {
    get { return _privateMissProperty; }
  }
  
  public int Miss
  {
    get { return MissProperty.GetValue(); }
    set { MissProperty.SetValue(value); }
  }
  
  /// <summary>
  /// An int, while Streak is a float; the two are stored separately and neither is derived from the
  /// other here.
  /// </summary>
  private readonly EZData.Property<int> _privateMaxComboProperty = new EZData.Property<int>();
  public EZData.Property<int> MaxComboProperty
  {
    get { return _privateMaxComboProperty; }
  }
  
  public int MaxCombo
  {
    get { return MaxComboProperty.GetValue(); }
    set { MaxComboProperty.SetValue(value); }
  }
  
  /// <summary>
  /// EvenVisible and OddVisible are two independent flags; nothing here keeps them exclusive, so
  /// both can be true or false at once.
  /// </summary>
  private readonly EZData.Property<bool> _privateEvenVisibleProperty = new EZData.Property<bool>();
  public EZData.Property<bool> EvenVisibleProperty
  {
    get { return _privateEvenVisibleProperty; }
  }
  
  public bool EvenVisible
  {
    get { return EvenVisibleProperty.GetValue(); }
    set { EvenVisibleProperty.SetValue(value); }
  }
  
  private readonly EZData.Property<bool> _privateOddVisibleProperty = new EZData.Property<bool>();
  public EZData.Property<bool> OddVisibleProperty
  {
    get { return _privateOddVisibleProperty; }
  }
  
  public bool OddVisible
  {
    get { return OddVisibleProperty.GetValue(); }
    set { OddVisibleProperty.SetValue(value); }
  }
  
  /// <summary>
  /// Six visibility flags pair by number with the six score strings below; a slot's text and its
  /// flag are set separately, so a caller filling a slot sets both, and changing one leaves the
  /// other as it was.
  /// </summary>
  private readonly EZData.Property<bool> _privateScore1VisibleProperty = new EZData.Property<bool>();
  public EZData.Property<bool> Score1VisibleProperty
  {
    get { return _privateScore1VisibleProperty; }
  }
  
  public bool Score1Visible
  {
    get { return Score1VisibleProperty.GetValue(); }
    set { Score1VisibleProperty.SetValue(value); }
  }
  
  private readonly EZData.Property<bool> _privateScore2VisibleProperty = new EZData.Property<bool>();
  public EZData.Property<bool> Score2VisibleProperty
  {
    get { return _privateScore2VisibleProperty; }
  }
  
  public bool Score2Visible
  {
    get { return Score2VisibleProperty.GetValue(); }
    set { Score2VisibleProperty.SetValue(value); }
  }
  
  private readonly EZData.Property<bool> _privateScore3VisibleProperty = new EZData.Property<bool>();
  public EZData.Property<bool> Score3VisibleProperty
  {
    get { return _privateScore3VisibleProperty; }
  }
  
  public bool Score3Visible
  {
    get { return Score3VisibleProperty.GetValue(); }
    set { Score3VisibleProperty.SetValue(value); }
  }
  
  private readonly EZData.Property<bool> _privateScore4VisibleProperty = new EZData.Property<bool>();
  public EZData.Property<bool> Score4VisibleProperty
  {
    get { return _privateScore4VisibleProperty; }
  }
  
  public bool Score4Visible
  {
    get { return Score4VisibleProperty.GetValue(); }
    set { Score4VisibleProperty.SetValue(value); }
  }
  
  private readonly EZData.Property<bool> _privateScore5VisibleProperty = new EZData.Property<bool>();
  public EZData.Property<bool> Score5VisibleProperty
  {
    get { return _privateScore5VisibleProperty; }
  }
  
  public bool Score5Visible
  {
    get { return Score5VisibleProperty.GetValue(); }
    set { Score5VisibleProperty.SetValue(value); }
  }
  
  private readonly EZData.Property<bool> _privateScore6VisibleProperty = new EZData.Property<bool>();
  public EZData.Property<bool> Score6VisibleProperty
  {
    get { return _privateScore6VisibleProperty; }
  }
  
  public bool Score6Visible
  {
    get { return Score6VisibleProperty.GetValue(); }
    set { Score6VisibleProperty.SetValue(value); }
  }
  
  /// <summary>
  /// Scores are strings, so any number formatting is done by whoever assigns them.
  /// </summary>
  private readonly EZData.Property<string> _privateScore1Property = new EZData.Property<string>();
  public EZData.Property<string> Score1Property
  {
    get { return _privateScore1Property; }
  }
  
  public string Score1
  {
    get { return Score1Property.GetValue(); }
    set { Score1Property.SetValue(value); }
  }
  
  private readonly EZData.Property<string> _privateScore2Property = new EZData.Property<string>();
  public EZData.Property<string> Score2Property
  {
    get { return _privateScore2Property; }
  }
  
  public string Score2
  {
    get { return Score2Property.GetValue(); }
    set { Score2Property.SetValue(value); }
  }
  
  private readonly EZData.Property<string> _privateScore3Property = new EZData.Property<string>();
  public EZData.Property<string> Score3Property
  {
    get { return _privateScore3Property; }
  }
  
  public string Score3
  {
    get { return Score3Property.GetValue(); }
    set { Score3Property.SetValue(value); }
  }
  
  private readonly EZData.Property<string> _privateScore4Property = new EZData.Property<string>();
  public EZData.Property<string> Score4Property
  {
    get { return _privateScore4Property; }
  }
  
  public string Score4
  {
    get { return Score4Property.GetValue(); }
    set { Score4Property.SetValue(value); }
  }
  
  private readonly EZData.Property<string> _privateScore5Property = new EZData.Property<string>();
  public EZData.Property<string> Score5Property
  {
    get { return _privateScore5Property; }
  }
  
  public string Score5
  {
    get { return Score5Property.GetValue(); }
    set { Score5Property.SetValue(value); }
  }
  
  private readonly EZData.Property<string> _privateScore6Property = new EZData.Property<string>();
  public EZData.Property<string> Score6Property
  {
    get { return _privateScore6Property; }
  }
  
  public string Score6
  {
    get { return Score6Property.GetValue(); }
    set { Score6Property.SetValue(value); }
  }
  
  /// <summary>
  /// Hands the click straight to the model's EndgameOnClickSelect; this method does not change
  /// Visible or any other property itself.
  /// </summary>
  public void Select() {
    _root.Model.EndgameOnClickSelect();
  }
  
  /// <summary>
  /// Works the same way, forwarding to EndgameOnClickReplay; neither method checks Visible before
  /// calling.
  /// </summary>
  public void Replay() {
    _root.Model.EndgameOnClickReplay();
  }
}
