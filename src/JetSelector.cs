using UnityEngine;

/// <summary>
/// Activates only the jet at slectedJetId, which must be a valid index into jets.
/// </summary>
public class JetSelector : MonoBehaviour {

	public GameObject [] jets;
	
	//GameStatistics instance for calling various methods and variables of stats
	//for selected jet
    private GameStatistics stats;

	// Use this for initialization
	void Start () {
		
		//getting the instance of GameStatistics
        stats = GameStatistics.GetInstance("JetSelector");

        //load appropraite jet model depending on ID
        jets[stats.slectedJetId].SetActive(true);
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
