/*
 * Root binding context that holds the game model and one context per screen. Each screen receives
 * this object, so its click handlers reach the model through Root.Model.
 */
using UnityEngine;

public class Root : EZData.Context
{
    public Root(GameLogic model)
    {
        Model = model;
        // create all screens
        Menu = new MenuScreen(this);
        SelectSong = new SelectSongScreen(this);
        Ingame = new IngameScreen(this);
        Pause = new PauseScreen(this);
        Endgame = new EndgameScreen(this);
        Download = new DownloadScreen(this);
        Setting = new SettingScreen(this);
    }

    /// <summary>
    /// Private setters mean only this constructor assigns the model and the screens.
    /// </summary>
    public GameLogic Model { get; private set; }
    public MenuScreen Menu { get; private set; }
    public SelectSongScreen SelectSong { get; private set; }
    public IngameScreen Ingame { get; private set; }
    public PauseScreen Pause { get; private set; }
    public EndgameScreen Endgame { get; private set; }
    public DownloadScreen Download { get; private set; }
    public SettingScreen Setting { get; private set; }
}
