/*
 * Shows one lobby room and joins it when clicked. MenuUIHandler.GetListItems calls SetupRoom with
 * the room's data. The join button passes the menu's shared password field to InputPassword, which
 * joins only if the room has no password or the typed text matches it exactly.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class RoomListItem : MonoBehaviour
{
    public Text RoomName;
    public Text RoomPassword;
    public Text Players;
    public Text Map;
    public Text GameMode;
    public RoomInfo myRoom;
    public bool _HasPassword;
    /// <summary>
    /// Set only for protected rooms; InputPassword reads it only when _HasPassword is true.
    /// </summary>
    string RealPassword;
    public Button JoinBtn;

    void Start()
    {
        // The field is read at click time rather than in Start, so whatever the player typed last
        // is used.
        JoinBtn.onClick.AddListener(delegate { InputPassword(MenuUIHandler.instance.PasswordInput.text); });
    }
    public void SetupRoom(string name, string password, RoomInfo r, string map, string mode)
    {
        RoomName.text = "<Color=green>Server</Color> <Color=black>(" + name + ")</Color>";
        if (HasPassword(password))
        {
            RoomPassword.text = "<Color=red>(Protected !)</Color>";
            RoomPassword.gameObject.SetActive(true);
            RealPassword = password;
            _HasPassword = true;

        } else
        {
            RoomPassword.text = "<Color=green>Unprotected!</Color>";
            RoomPassword.gameObject.SetActive(true);
            _HasPassword = false;
        }
        Map.text = "<Color=green>Map</Color> <Color=black>(" + map + ")</Color>";
        myRoom = r;
        Players.text = "<Color=green>Players</Color> <Color=black>(" + myRoom.PlayerCount + "/" + myRoom.MaxPlayers + ")</Color>";
        GameMode.text = "<Color=green>Mod</Color> <Color=black>(" + mode + ")</Color>";
    }
    public void InputPassword(string password)
    {
        if (_HasPassword)
        {
            // A wrong password does nothing: no message is shown and the menu stays as it is.
            if (password == RealPassword)
            {
                // Switches to the loading panel before the join request, which hides the lobby
                // panels.
                MenuUIHandler.instance.SetLoading();
                PhotonNetwork.JoinRoom(myRoom.Name);
            }
        } else
        {
            MenuUIHandler.instance.SetLoading();
            PhotonNetwork.JoinRoom(myRoom.Name);
        }
    }
    bool HasPassword(string password)
    {
        if (string.IsNullOrEmpty(password) == false)
        {
            return true;
        } else
        {
            return false;
        }
    }
}
