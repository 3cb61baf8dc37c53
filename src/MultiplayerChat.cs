/*
 * Runs an in-room text chat. Return or T opens the input field and pauses the room menu; when the
 * field loses focus, its text goes by RPC to every client, and each client adds a team-colored
 * line to a list capped at what fits. The component disables itself outside a room and re-enables
 * when a room is joined or created.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MultiplayerChat : Photon.MonoBehaviour
{
	/// <summary>
	/// Set before the room check, so it points at this instance even when the component then
	/// disables itself.
	/// </summary>
	public static MultiplayerChat SP;

	public ScrollRect chatScrollRect;
	public InputField chatInputField;
	public GameObject chatMessagePrefab;

	private bool wasSelectedLastFrame;

	void Awake()
	{
		SP = this;
		
		if (PhotonNetwork.room == null)
		{
			enabled = false;
			return;
		}
	}
	
	void Update() 
	{
		// The wasSelectedLastFrame check stops the key that just closed the field from reopening
		// it in the same frame.
		if (!chatInputField.isFocused && !wasSelectedLastFrame && (ControlFreak2.CF2Input.GetKeyDown(KeyCode.Return) || ControlFreak2.CF2Input.GetKeyDown(KeyCode.T)))
		{
			chatInputField.gameObject.SetActive(true);
			RoomMultiplayerMenu.instance.isPaused = true;
			
			chatInputField.ActivateInputField();
			return;
		}
		else if (wasSelectedLastFrame && !chatInputField.isFocused)
		{
			// Focus was lost since the last frame, so the text goes to all clients, this one
			// included.
			SendChat(PhotonTargets.All);
			chatInputField.DeactivateInputField();
			chatInputField.gameObject.SetActive(false);
			RoomMultiplayerMenu.instance.isPaused = false;
		}
		
		wasSelectedLastFrame = chatInputField.isFocused;
	}
	
	private void SendChat(PhotonTargets target)
	{
		if (!string.IsNullOrEmpty(chatInputField.text))
		{
			// The leading space separates the text from the name AddMessage puts before it.
			string text =  " " + chatInputField.text;
			photonView.RPC("SendChatMessage", target, text, (string)PhotonNetwork.player.CustomProperties["TeamName"]);

			chatInputField.text = string.Empty;
		}
	}
	
	[PunRPC]
	void SendChatMessage(string text, string teamName, PhotonMessageInfo info)
	{


		// The name shown comes from the RPC's sender, not from data sent with the text.
		AddMessage("  " + info.sender + ": ", text, teamName);
	}
	
	private void AddMessage(string name, string text, string teamName)
	{
		Color nameColor = new Color();
		// Any other team name, null included, gets team_2's color.
		if (teamName == RoomMultiplayerMenu.instance.team_1.teamName) {
			nameColor = RoomMultiplayerMenu.instance.team_1_Color;
		} else {
			nameColor = RoomMultiplayerMenu.instance.team_2_Color;
		}
		string message = "<color=#" + ColorUtility.ToHtmlStringRGB(nameColor) + ">" + name + "</color>" + "<color=white>" + text + "</color>";
		GameObject msg = Instantiate(chatMessagePrefab, chatScrollRect.content);
		msg.GetComponent<Text>().text = message;

		// Keeps only as many messages as fit the content height, e.g. 300 / 30 gives 10, so an
		// 11th removes the oldest. It leaves the content at once, as Destroy waits for the frame's
		// end, so the count stays right when several messages arrive in one frame.
		if (chatScrollRect.content.childCount == Mathf.FloorToInt(chatScrollRect.content.rect.height / chatMessagePrefab.GetComponent<RectTransform>().rect.height) + 1)
		{
			Transform oldest = chatScrollRect.content.GetChild(0);
			oldest.SetParent(null);
			Destroy(oldest.gameObject);
		}
	}
	
	void OnLeftRoom()
	{
		enabled = false;
	}
	
	void OnJoinedRoom()
	{
		enabled = true;
	}
	
	void OnCreatedRoom()
	{
		enabled = true;
	}
	
	IEnumerator ClearChat()
	{
		yield return new WaitForSeconds(0.01f);
	
	}
}
