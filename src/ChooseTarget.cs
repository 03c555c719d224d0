/*
 * Chooses which enemy becomes enemy_1 on the Controls component, picking from the
 * IndicatorCrosshair entries in enemyList. Each LateUpdate first checks whether any entry has
 * targetLocked and runs SelectTarget only if one does. Releasing the S key then steps to the next
 * locked entry. currentId and isEnemyActive carry the current selection between these calls.
 */
using UnityEngine;

public class ChooseTarget : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	bool isFacing;
	private bool isEnemyActive;
	private bool temp;
	public GameObject[] enemyList = new GameObject[0];
	private int currentId = -1;

	void LateUpdate () {
		CheckIfFacing();
		if(isFacing){	
			SelectTarget();
		}
		if(Input.GetKeyUp(KeyCode.S)){
			NextTarget();
		}
	}
	
	/// <summary>
	/// Gives true if any non-null entry is locked, false if every non-null entry is unlocked, and
	/// leaves isFacing unchanged when the list is empty or all null.
	/// </summary>
	public void CheckIfFacing(){
		for(int i = 0; i < enemyList.Length; i ++){
			if(enemyList[i] != null){
				if(enemyList[i].GetComponent<IndicatorCrosshair>().targetLocked){
					isFacing = true;
					break;
				}
				else{
					isFacing = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Walks the list in order. The first entry that is locked on and whose target's parent is
	/// active sets currentId. enemy_1 is assigned only when none is held and isEnemyActive is
	/// false.
	/// </summary>
	public void SelectTarget(){
		for(int i = 0; i < enemyList.Length ; i++){
			if(enemyList[i] != null ){
			if(enemyList[i].GetComponent<IndicatorCrosshair>().targetLockedOn && enemyList[i].GetComponent<IndicatorCrosshair>().target != null && enemyList[i].GetComponent<IndicatorCrosshair>().target.gameObject.transform.parent.gameObject.activeSelf)
			{
				currentId = i;
				if(enemyList[i] != null && gameObject.GetComponent<Controls>().enemy_1 == null && isEnemyActive == false )
				{
					gameObject.GetComponent<Controls>().enemy_1 = enemyList[i].GetComponent<IndicatorCrosshair>().target.gameObject;
					enemyList[i].GetComponent<IndicatorCrosshair>().transform.guiTexture.texture = enemyList[i].GetComponent<IndicatorCrosshair>().lockedOn;
					isEnemyActive = true;
					break;
				}
				// The enemy already held as enemy_1 ends the search, so entries after it keep it.
				if(gameObject.GetComponent<Controls>().enemy_1 == enemyList[i].GetComponent<IndicatorCrosshair>().target.gameObject)
					break;
			}
			else{
				// A listed entry before the selected one that fails the check clears the selection.
				isEnemyActive = false;
				gameObject.GetComponent<Controls>().enemy_1 = null;
				currentId = -1;
			}
			}
		}
	}
	
	/// <summary>
	/// Searches from currentId, or from 0 when nothing is selected, to the end, with no wrap back
	/// to the start. For example, with entries 0 and 2 locked and entry 0 selected, it picks entry
	/// 2. A second press then finds nothing and keeps entry 2.
	/// </summary>
	public void NextTarget(){
		bool make = false;
		for(int i = Mathf.Max(currentId, 0); i < enemyList.Length ; i++){
			if(enemyList[i] != null && enemyList[i].GetComponent<IndicatorCrosshair>().targetLockedOn && gameObject.GetComponent<Controls>().enemy_1 != enemyList[i].GetComponent<IndicatorCrosshair>().target.gameObject)
			{
				isEnemyActive = true;
				currentId = i;
				gameObject.GetComponent<Controls>().enemy_1 = enemyList[i].GetComponent<IndicatorCrosshair>().target.gameObject;
				make = true;
				break;
			}
		}
	}
}
