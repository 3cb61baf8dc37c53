/*
 * Sets a rank icon on every client through a buffered RPC, which late joiners also receive; rankID
 * indexes RankDatabase.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankChecker : MonoBehaviour {
    public RawImage rankIconDisplay;
    public Ranks _RankDB;
    public void SetRankIcon(int rankID)
    {
        GetComponent<PhotonView>().RPC("SetRanks", PhotonTargets.AllBuffered, rankID);
    }
    [PunRPC]
    void SetRanks(int rankID)
    {
        rankIconDisplay.texture = _RankDB.RankDatabase[rankID].RankTexture;
    }
}
