/*
 * Works like ServerChose, but the us, eu and asia buttons set up custom authentication before
 * connecting. They build fresh AuthValues from Garter.I, overwrite the AppID in the Photon server
 * settings, and use identifier + "." + active scene build index as the version string. The au and
 * jp buttons connect with plain GameVersion and leave AuthValues and AppID untouched, so they keep
 * whatever an earlier call set. Connection polling and the disconnect callback swap lob and
 * serverdialog exactly as in ServerChose.
 */
using UnityEngine;
using UnityEngine.UI;

public class ServerChoseQuanerio: MonoBehaviour {
    public GameObject lob;
    public GameObject serverdialog;
    public GameObject CheckNetwork;
    public GameObject MyObject;
    public string GameVersion = "2.0";
    void Start () {
    }
	void Update () {

        DoCheckConnect();
    }
    public void us()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
             CheckNetwork.SetActive(true);
             MyObject.SetActive(false);
             chooseserverondisconect();
        }
        else
        {
           
            // A new AuthenticationValues replaces any earlier one, so pressing a region again
            // doesn't pile up duplicate "u" and "g" parameters.
            PhotonNetwork.AuthValues = new AuthenticationValues();
            // Custom type makes Photon pass the added parameters and UserId on to a custom
            // authentication service instead of accepting anonymous users.
            PhotonNetwork.AuthValues.AuthType = CustomAuthenticationType.Custom;
            PhotonNetwork.AuthValues.AddAuthParameter("u", Garter.I.NetworkAuthentication());
            PhotonNetwork.AuthValues.AddAuthParameter("g", Garter.I.GameId().ToString());
            PhotonNetwork.AuthValues.UserId = Garter.I.NetworkUniqueUserId();
            // Element 0 of GetMultiplayerNetwork becomes the AppID and element 1 the version
            // prefix; it is called twice, once for each element.
            PhotonNetwork.PhotonServerSettings.AppID = Garter.I.GetMultiplayerNetwork()[0];
            string identifier = Garter.I.GetMultiplayerNetwork()[1];
            // Example: prefix "abc" in the scene with build index 3 gives version "abc.3", so
            // players connecting from different scenes send different version strings.
            PhotonNetwork.ConnectToRegion(CloudRegionCode.us, identifier + "." + SceneManagerHelper.ActiveSceneBuildIndex);
            DoCheckConnect();
            MenuUIHandler.instance.SelectedServer();
        }
    }
    public void eu()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
             CheckNetwork.SetActive(true);
             MyObject.SetActive(false);
             chooseserverondisconect();
        }
        else
        {
            // Same authentication setup as us; only the region code differs.
            PhotonNetwork.AuthValues = new AuthenticationValues();
            PhotonNetwork.AuthValues.AuthType = CustomAuthenticationType.Custom;
            PhotonNetwork.AuthValues.AddAuthParameter("u", Garter.I.NetworkAuthentication());
            PhotonNetwork.AuthValues.AddAuthParameter("g", Garter.I.GameId().ToString());
            PhotonNetwork.AuthValues.UserId = Garter.I.NetworkUniqueUserId();
            PhotonNetwork.PhotonServerSettings.AppID = Garter.I.GetMultiplayerNetwork()[0];
            string identifier = Garter.I.GetMultiplayerNetwork()[1];
            PhotonNetwork.ConnectToRegion(CloudRegionCode.eu, identifier + "." + SceneManagerHelper.ActiveSceneBuildIndex);
            MenuUIHandler.instance.SelectedServer();
        DoCheckConnect();
        }
    }
    public void au()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
             CheckNetwork.SetActive(true);
             MyObject.SetActive(false);
             chooseserverondisconect();
        }
        else
        {
        // No custom authentication here: the connection uses GameVersion and any AuthValues or
        // AppID left from a previous button.
        PhotonNetwork.ConnectToRegion(CloudRegionCode.au, GameVersion);
        MenuUIHandler.instance.SelectedServer();
        DoCheckConnect();
        }
    }
    public void asia()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
             CheckNetwork.SetActive(true);
             MyObject.SetActive(false);
             chooseserverondisconect();
        }
        else
        {
            // Same authentication setup as us; only the region code differs.
            PhotonNetwork.AuthValues = new AuthenticationValues();
            PhotonNetwork.AuthValues.AuthType = CustomAuthenticationType.Custom;
            PhotonNetwork.AuthValues.AddAuthParameter("u", Garter.I.NetworkAuthentication());
            PhotonNetwork.AuthValues.AddAuthParameter("g", Garter.I.GameId().ToString());
            PhotonNetwork.AuthValues.UserId = Garter.I.NetworkUniqueUserId();
            PhotonNetwork.PhotonServerSettings.AppID = Garter.I.GetMultiplayerNetwork()[0];
            string identifier = Garter.I.GetMultiplayerNetwork()[1];
            PhotonNetwork.ConnectToRegion(CloudRegionCode.asia, identifier + "." + SceneManagerHelper.ActiveSceneBuildIndex);
            MenuUIHandler.instance.SelectedServer();
        DoCheckConnect();
        }
    }
    public void jp()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
             CheckNetwork.SetActive(true);
             MyObject.SetActive(false);
             chooseserverondisconect();
        }
        else
        {
        // Like au, connects with GameVersion and keeps whatever authentication state is already
        // set.
        PhotonNetwork.ConnectToRegion(CloudRegionCode.jp, GameVersion);
        MenuUIHandler.instance.SelectedServer();
        DoCheckConnect();
        }
    }
   public static void chooseserverondisconect()
    {
        PhotonNetwork.Disconnect();
    }
   /// <summary>
   /// Photon invokes this by name on any disconnect, hiding the lobby and reopening region
   /// selection.
   /// </summary>
   void OnDisconnectedFromPhoton()
   {
      
       ConnectMenu.chooseserve = false;
       this.lob.SetActive(false);
       this.serverdialog.SetActive(true);
       Debug.Log("OnDisconnectedFromPhoton");
   }
   void Awake()
   {
       PlayerConfigSettings.ActivateMe();
   }
   void DoCheckConnect()
   {
       // Runs every frame from Update, so the SetActive calls repeat for as long as the connection
       // stays up.
       if (PhotonNetwork.connected )
       {
           this.serverdialog.SetActive(false);
           this.lob.SetActive(true);
           
       }
   }
}
