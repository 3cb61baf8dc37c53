/*
 * Region-selection menu for a Photon connection. Each public region method first checks device
 * reachability: when offline it shows the CheckNetwork panel, hides MyObject and disconnects. When
 * online it asks Photon to connect to that region using GameVersion and tells MenuUIHandler a
 * server was picked. Update polls the connection every frame and swaps serverdialog for lob once
 * connected, while the Photon disconnect callback reverses that swap and clears
 * ConnectMenu.chooseserve.
 */
using UnityEngine;
using UnityEngine.UI;

public class ServerChose : MonoBehaviour {
    public GameObject lob;
    public GameObject serverdialog;
    public GameObject CheckNetwork;
    public GameObject MyObject;
    /// <summary>
    /// Sent as the version string on every ConnectToRegion call in this class; can be changed in
    /// the Inspector.
    /// </summary>
    public string GameVersion = "2.0";
    void Start () {
    }
	void Update () {

        // ConnectToRegion only starts an asynchronous connection, so the connected state usually
        // appears some frames later; polling here is what finally shows the lobby.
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
        PhotonNetwork.ConnectToRegion(CloudRegionCode.us, GameVersion);
        // Right after ConnectToRegion this check normally finds no connection yet; the per-frame
        // call in Update handles the later switch.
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
        PhotonNetwork.ConnectToRegion(CloudRegionCode.eu, GameVersion);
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
        PhotonNetwork.ConnectToRegion(CloudRegionCode.asia, GameVersion);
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
        PhotonNetwork.ConnectToRegion(CloudRegionCode.jp, GameVersion);
        MenuUIHandler.instance.SelectedServer();
        DoCheckConnect();
        }
    }
   /// <summary>
   /// Static so other code can force a disconnect without a reference; the resulting disconnect
   /// callback puts the server dialog back on screen.
   /// </summary>
   public static void chooseserverondisconect()
    {
        PhotonNetwork.Disconnect();
    }
   /// <summary>
   /// Photon invokes this by name when the client disconnects, whether requested or not, returning
   /// the player to region selection.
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
       // Awake runs before Start and before any button can be pressed, so player settings are
       // applied before a connection is attempted.
       PlayerConfigSettings.ActivateMe();
   }
   void DoCheckConnect()
   {
       if (PhotonNetwork.connected )
       {
           this.serverdialog.SetActive(false);
           this.lob.SetActive(true);
           
       }
   }
}
