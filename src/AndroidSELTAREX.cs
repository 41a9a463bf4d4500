using UnityEngine;


/// <summary>
/// Wraps one lazily created Java object; each public method calls Init when that object is still
/// null.
/// </summary>
public class AndroidSELTAREX {

	private static AndroidJavaObject _joSELTAREX =null; //instance of com.seltarex.info.SELTAREX java class

	// create the instance of the java class
	public static void Init()	
	{ 
		// Attaches the calling thread to the JVM so the JNI calls below can run from it.
		AndroidJNI.AttachCurrentThread();
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		// The Java object is built with the current Unity activity, so Init needs that activity to
		// exist.
		_joSELTAREX = new AndroidJavaObject("com.seltarex.info.SELTAREX", currentActivity);
	}

    #region Facebook

	// open the facebook app (Android only)
	public static void OpenFacebookPage(string fbID, string fbName)	
	{ 
		if (_joSELTAREX == null)
			AndroidSELTAREX.Init();
        //open the facebook app (Android only)
        _joSELTAREX.Call("openFacebookIntent", fbID, fbName);
	}

    #endregion

    #region  Twitter

    // open the twitter app (Android only)
    public static void OpenTwitterPage(string twitterID)
    {
        if (_joSELTAREX == null)
            AndroidSELTAREX.Init();
        _joSELTAREX.Call("openTwitterIntent", twitterID);
    }

    #endregion
    #region Email

    // open the Email app (Android only)
    public static void OpenEmail(string emailAddress)
    {
        if (_joSELTAREX == null)
            AndroidSELTAREX.Init();
        // Only the address varies; subject and body are fixed strings.
        _joSELTAREX.Call("openEmailIntent", new object[]{emailAddress, "TestSubject", "TestBody"});
    }


    #endregion

    public static void RateApp(string appID)
    {
        if (_joSELTAREX == null)
            AndroidSELTAREX.Init();
        _joSELTAREX.Call("rateApp", appID);
    }

    public static void OpenDeveloperPage(string devID)
    {
        if (_joSELTAREX == null)
            AndroidSELTAREX.Init();
        _joSELTAREX.Call("openDeveloperPage", devID);
    }
}
