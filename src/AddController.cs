/*
 * Hides every object in list at start when the shared GameStatistics reports isInappDone as true;
 * otherwise the objects stay as they were set in the scene.
 */
using UnityEngine;

public class AddController : MonoBehaviour
{

    private GameStatistics stats;
    public GameObject[] list;

    void Start ()
    {
       
        stats = GameStatistics.GetInstance("AddController");
        if (stats.isInappDone != false)
        {
            for (int i = 0; i < list.Length; i++)
            {
                list[i].gameObject.SetActive(false);
            }
        }

       
	}
	
	
	void Update ()
    {
	    
        
	}
}
