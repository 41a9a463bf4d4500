/*
 * Settings context that loads the sound, music, vibrate and effect choices from PlayerPrefs when
 * built, writes defaults back for missing keys, and keeps the values in bindable properties the
 * view reads. Toggle handlers flip a flag, save it and then notify the game model. Slider handlers
 * pass the current volume to the model and save it as text. Volumes are stored as float strings
 * and toggles use "1" for on.
 */
using UnityEngine;

public class SettingScreen : EZData.Context
{
    readonly Root _root;

    public SettingScreen(Root root)
    {
        _root = root;
        Visible = false;

        // A missing key reads as empty, so an empty value means nothing is saved: the volume
        // defaults to 1 and that value is stored. float.Parse throws if the stored text isn't a
        // number.
        string sound = PlayerPrefs.GetString("Sound@");
        if (sound != string.Empty)
        {
            Sound = float.Parse(sound);
        } else {
            Sound = 1;
            PlayerPrefs.SetString("Sound@", Sound.ToString());
        }

        // Music follows the same load-or-default rule as Sound.
        string music = PlayerPrefs.GetString("Music@", string.Empty);
        if (music != string.Empty)
        {
            Music = float.Parse(music);
        } else {
            Music = 1;
            PlayerPrefs.SetString("Music@", Music.ToString());
        }

        // Only the exact text "1" turns vibration on. An empty value, "0" or anything else reads
        // as off and is rewritten as empty, so a "0" saved by SetVibrate becomes empty on the next
        // load.
        string vibrate = PlayerPrefs.GetString("Vibrate@", string.Empty);
        if (vibrate == string.Empty)
        {
            VibrateVisible = false;
            PlayerPrefs.SetString("Vibrate@", string.Empty);
        } else if (vibrate == "1") {
            VibrateVisible = true;
            PlayerPrefs.SetString("Vibrate@", "1");
        } else {
            VibrateVisible = false;
            PlayerPrefs.SetString("Vibrate@", string.Empty);
        }

        // Effects default to on: a missing key is stored as "1", "1" stays on, and any other value
        // reads as off and is normalised to "0".
        string effect = PlayerPrefs.GetString("Effect@");
        if (effect == string.Empty)
        {
            EffectVisible = true;
            PlayerPrefs.SetString("Effect@", "1");
        } else if (effect == "1") {
            EffectVisible = true;
            PlayerPrefs.SetString("Effect@", "1");
        } else {
            EffectVisible = false;
            PlayerPrefs.SetString("Effect@", "0");
        }
    }

    #region properties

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

    readonly EZData.Property<float> _privateSoundProperty = new EZData.Property<float>();
    public EZData.Property<float> SoundProperty
    {
        get { return _privateSoundProperty; }
    }
    public float Sound
    {
        get { return SoundProperty.GetValue(); }
        set { SoundProperty.SetValue(value); }
    }

    readonly EZData.Property<float> _privateMusicProperty = new EZData.Property<float>();
    public EZData.Property<float> MusicProperty
    {
        get { return _privateMusicProperty; }
    }
    public float Music
    {
        get { return MusicProperty.GetValue(); }
        set { MusicProperty.SetValue(value); }
    }

    readonly EZData.Property<bool> _privateVibrateVisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> VibrateVisibleProperty
    {
        get { return _privateVibrateVisibleProperty; }
    }
    public bool VibrateVisible
    {
        get { return VibrateVisibleProperty.GetValue(); }
        set { VibrateVisibleProperty.SetValue(value); }
    }

    readonly EZData.Property<bool> _privateEffectVisibleProperty = new EZData.Property<bool>();
    public EZData.Property<bool> EffectVisibleProperty
    {
        get { return _privateEffectVisibleProperty; }
    }
    public bool EffectVisible
    {
        get { return EffectVisibleProperty.GetValue(); }
        set { EffectVisibleProperty.SetValue(value); }
    }
    #endregion

    #region methods
    /// <summary>
    /// Flips vibration and saves "1" or "0". The model's Vibration call runs only when the setting
    /// is switched on.
    /// </summary>
    void SetVibrate()
    {
        if (VibrateVisible)
        {
            VibrateVisible = false;
            PlayerPrefs.SetString("Vibrate@", "0");

        } else {
            VibrateVisible = true;
            PlayerPrefs.SetString("Vibrate@", "1");
            _root.Model.Vibration();

        }
    }

    void SetEffect()
    {
        if (EffectVisible)
        {
            EffectVisible = false;
            PlayerPrefs.SetString("Effect@", "0");
        } else {
            EffectVisible = true;
            PlayerPrefs.SetString("Effect@", "1");
        }
    }

    /// <summary>
    /// The local flag and the preference are updated before the model's click handler runs, so the
    /// new state is already stored when the model is notified.
    /// </summary>
    public void Vibrate()
    {
        SetVibrate();
        _root.Model.SettingOnClickVibrate();
    }

    public void Effect()
    {
        SetEffect();
        _root.Model.SettingOnClickEffect();
    }

    public void Back()
    {
        _root.Model.SettingOnClickBack();
    }

    /// <summary>
    /// Reads Music as it stands at call time. The model receives it first, then it is saved as text
    /// that the constructor parses on the next load.
    /// </summary>
    public void ThumbMusic()
    {
        _root.Model.SettingOnClickThumbMusic(Music);
        PlayerPrefs.SetString("Music@", Music.ToString());
    }

    /// <summary>
    /// Same order as ThumbMusic, applied to the Sound value.
    /// </summary>
    public void ThumbSound()
    {
        _root.Model.SettingOnClickThumbSound(Sound);
        PlayerPrefs.SetString("Sound@", Sound.ToString());
    }
    #endregion
}
