/*
 * Tracks the castle's hit points, shows them in a text mesh, and marks the mission failed when
 * they reach zero.
 */
using UnityEngine;

public class CastleScript : MonoBehaviour
{
    public TextMesh healthBar;
    public int HP = 100;
    private GameStatistics state;

	void Start ()
    {
        state = GameStatistics.GetInstance("CastleScript");
	}

	void Update ()
    {
	
	}

    void OnCollisionEnter (Collision other) 
    {
        if (other.collider.tag == "Turret_Bullet" && HP > 0)
        {
            // Turret bullets cost 5 points and enemy missiles 10, and hits stop counting once HP
            // reaches zero, so 100 HP is used up by 20 bullet hits.
            HP = HP - 5;
            healthBar.text = HP + "";
        }
        else if (other.collider.tag == "Enemy_Missile" && HP > 0)
        {
            HP = HP - 10;
            healthBar.text = HP + "";
        }


       if (HP < 200 && HP > 150)
           healthBar.color = new Color(0xdd, 0, 0);

       if (HP <= 0)
       {
            state.missionFailMessage = "Castle Destroyed.\n Mission Failed";
            state.gameState = 4;
       }

    }

   
   


}
