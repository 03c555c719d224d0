/*
 * Keeps its object across scene loads, starts the Chartboost SDK when enabled, forwards the app's
 * pause state, and shuts the SDK down when disabled.
 */
using UnityEngine;
using Chartboost;


public class ChartboostInitializer : MonoBehaviour
{
	
	
	void Start ()
    {
		DontDestroyOnLoad(gameObject);
    }
	
	void Update ()
    {
	
	}
	
	void OnEnable()
	{
        CBBinding.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
	
	}
	
	void	OnApplicationPause(bool paused) 
	{
	    CBBinding.pause(paused);	
	}
	
	void OnDisable()
	{
		CBBinding.destroy();
	}
}
