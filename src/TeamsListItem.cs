/*
 * Fills one scoreboard row with bracketed labels, for example "Kills [3]", and keeps the
 * unformatted name in playerName.
 */
using UnityEngine;
using UnityEngine.UI;

public class TeamsListItem : MonoBehaviour
{
    public Text Username;
    public Text Ping;
    public Text Kills;
    public Text Deaths;
    public string playerName;
    public void SetStartingValues(string uname, int uping, int ukills, int udeaths)
    {
        Username.text = "Username [" + uname + "]";
        Kills.text = "Kills [" + ukills + "]";
        Deaths.text = "Deaths [" + udeaths + "]";
        Ping.text = "Ping [" + uping + "]";
        playerName = uname;
    }
}
