/*
 * Holds inspector-set store, developer and social IDs, and turns each UI action into one static
 * AndroidSELTAREX call. Rating and developer links pass the Google IDs. The bridge builds its Java
 * object on first use. Awake publishes the first awakened component through the static instance.
 */
using UnityEngine;

public class CompanyInfo : MonoBehaviour
{
    public string iOSAppID;
    public string googleAppID;
    public string samsungAppID;

    public string iOSDeveloperID;
    public string googleDeveloperID;
    public string samsungDeveloperID;

    public string facebookPageName;
    public string facebookPageID;
    public string twitterID;
    public string email;

    /// <summary>
    /// The instance.
    /// </summary>
    public static CompanyInfo instance;

	// Use this for initialization
	void Awake ()
	{
	    // Only the first CompanyInfo to wake sets instance; later copies stay active but are not
	    // reachable through it.
	    if (instance == null)
	    {
            instance = this;
	    }
	}

    public void RateApp()
    {
        AndroidSELTAREX.RateApp(googleAppID);
    }

    public void OpenDeveloperPage()
    {
        AndroidSELTAREX.OpenDeveloperPage(googleDeveloperID);
    }

    #region Facebook


    public void OpenFBPage()
    {
        AndroidSELTAREX.OpenFacebookPage(facebookPageID, facebookPageName);
    }

    #endregion
    #region Twitter

    public void OpenTwitter()
    {
        AndroidSELTAREX.OpenTwitterPage(twitterID);
    }

    #endregion
    #region Email

    public void OpenEMail()
    {
        AndroidSELTAREX.OpenEmail(email);
    }

    #endregion

}
