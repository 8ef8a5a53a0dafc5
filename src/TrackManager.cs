/*
 * Places track pieces at fixed spawn points, choosing the index with a counter saved in
 * PlayerPrefs. Start shows one entry of Tracks at StartPosition. CreateRandomTrack picks a track
 * set by creator ID and activates the piece at the next counter value. It then enables that
 * piece's first child's BoxCollider, moves the piece to the matching child of RandomTrackParent,
 * and reactivates the coins under the same index in TrackCoins. Start and each CreateRandomTrack
 * call advance one shared counter, so consecutive pieces rotate through indices 0, 1 and 2.
 */
using UnityEngine;

public class TrackManager : MonoSingleton<TrackManager> {
	public Transform StartPosition;
	public GameObject[] Tracks;
    public GameObject[] RandomTrackParent;
    public GameObject[] Track1;
    public GameObject[] Track2;
    public GameObject[] Track3;
    public GameObject[] Track4;
    public GameObject[] Track5;

    int i, track_number,TrackID;
    const string pathnumber = "pathNumber";
    
    public GameObject[] TrackCoins;

    void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start () {
        // Indices 0 to 2 all occur over time, so Tracks needs at least three entries.
        int i = GetNextPathNumber();
        Debug.Log(i);
        Tracks[i].SetActive(true);
        Tracks[i].transform.position = StartPosition.transform.position;
	}
    public void CreateRandomTrack(int _creatorID)
    {

        TrackID = _creatorID;
        track_number = GetNextPathNumber();
        Debug.Log("Track" + track_number);
        // TrackID 0 to 4 selects Track1 to Track5 and the same RandomTrackParent entry. Any other
        // ID activates nothing, yet the coin loop below still runs.
        switch (TrackID)
        {
            case 0:
                Track1[track_number].SetActive(true);
                // Each piece needs a child at index 0 carrying a BoxCollider, and its spawn parent
                // needs at least track_number + 1 children, or these lookups fail.
                Track1[track_number].transform.GetChild(0).GetComponent<BoxCollider>().enabled = true;
                Track1[track_number].transform.position = RandomTrackParent[TrackID].transform.GetChild(track_number).position;
                Debug.Log(Track1[track_number].name);
                Debug.Log("Track ID:" + TrackID + " TraformName: " + RandomTrackParent[TrackID].transform.GetChild(track_number).name);
                break;
            case 1:
                Track2[track_number].SetActive(true);
                Track2[track_number].transform.GetChild(0).GetComponent<BoxCollider>().enabled = true;
                Track2[track_number].transform.position = RandomTrackParent[TrackID].transform.GetChild(track_number).position;
                Debug.Log("Track ID:" + TrackID + " TraformName: " + RandomTrackParent[TrackID].transform.GetChild(track_number).name);
                break;
            case 2:
                Track3[track_number].SetActive(true);
                Track3[track_number].transform.GetChild(0).GetComponent<BoxCollider>().enabled = true;
                Track3[track_number].transform.position = RandomTrackParent[TrackID].transform.GetChild(track_number).position;
                Debug.Log("Track ID:" + TrackID + " TraformName: " + RandomTrackParent[TrackID].transform.GetChild(track_number).name);
                break;
            case 3:
                Track4[track_number].SetActive(true);
                Track4[track_number].transform.GetChild(0).GetComponent<BoxCollider>().enabled = true;
                Track4[track_number].transform.position = RandomTrackParent[TrackID].transform.GetChild(track_number).position;
                Debug.Log("Track ID:" + TrackID + " TraformName: " + RandomTrackParent[TrackID].transform.GetChild(track_number).name);
                break;
            case 4:
                Track5[track_number].SetActive(true);
                Track5[track_number].transform.GetChild(0).GetComponent<BoxCollider>().enabled = true;
                Track5[track_number].transform.position = RandomTrackParent[TrackID].transform.GetChild(track_number).position;
                Debug.Log("Track ID:" + TrackID + " TraformName: " + RandomTrackParent[TrackID].transform.GetChild(track_number).name);
                break;
            default:
                break;
        }

            // Coins are indexed only by track_number, not TrackID, so every track set shares
            // TrackCoins entries 0 to 2.
            foreach (Transform trans in TrackCoins[track_number].transform)
            {
                trans.gameObject.SetActive(true);
            }

    }
    /// <summary>
    /// The result is a counter saved in PlayerPrefs that cycles 0, 1, 2, so it persists across
    /// sessions. A missing key reads as 0, so the first value returned is 1.
    /// </summary>
    int GetNextPathNumber()
    {
        // For example, a saved 2 increments to 3, which wraps to 0 and is saved, so the following
        // call returns 1.
        int i = PlayerPrefs.GetInt(pathnumber);
        i++;
        if (i >= 3)
        {
            i = 0;
        }
        PlayerPrefs.SetInt(pathnumber, i);
        return i;
    }
}
