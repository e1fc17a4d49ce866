/*
 * Watches a car's roll and collisions and reports them to the scene's GamePlay instance. GamePlay
 * holds static flags read elsewhere and shows the failure and collision screens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class CarGameplay : MonoBehaviour {
    public GameObject partical_prefab, partical_prefab2;
    bool ispartical, ispartical2;
    GameObject particalobject,particalobject2;
    GamePlay player_State;
    bool carActive,carDown;
    // Use this for initialization
    void Start () {

		player_State = (GamePlay)FindObjectOfType (typeof(GamePlay));

        ispartical = false;
    }
	
	// Update is called once per frame
	void Update () {

        // Logs when the roll angle read from eulerAngles.z is below -40.
        if (this.transform.eulerAngles.z < -40)
        {
            Debug.Log(this.transform.eulerAngles.z + " --");
        }
        // A roll between 40 and 280 degrees counts as tipped over, for example 90 fails and 350 (a
        // -10 tilt) does not; carDown latches so levelFailed runs once.
        if(this.transform.eulerAngles.z > 40)
        {
            if (this.transform.eulerAngles.z < 280)
            {
                if (!carDown)
                {
                    Debug.Log(this.transform.eulerAngles.z + " ++");
                    carDown = true;
                    player_State.levelFailed();
                       }
            }
        }
    }
    void OnTriggerEnter(Collider collider)
	{
		//checking for object tag
        if (collider.gameObject.tag == "Coin")
        {

        }

		
		if (collider.gameObject.tag == "nitro")
		{
			

		}
       
    }
    //collision function if collide with asteroid
    void OnCollisionEnter(Collision collision)
    {
        Debug.Log(collision.gameObject.name );
        if (collision.gameObject.tag == "collision")
        {

            Debug.Log("collision");
            // ispartical lets only the first contact point spawn the prefab; it is cleared after
            // the loop so the next collision can spawn again.
            foreach (ContactPoint contactPoint in collision.contacts)
            {
				if (!ispartical) {
					
					Instantiate (partical_prefab, contactPoint.point, Quaternion.identity);
					// The spawned object is found by its clone name and destroyed two seconds
					// later through killSelf.
					particalobject = GameObject.Find ("explosion_asteroid(Clone)");
					killSelf (2);
					ispartical = true;
					
				}
			}
            Handheld.Vibrate();

			// Flashes the collision screen for one second on the GamePlay object.
			StartCoroutine(player_State.collisioneffect());

			ispartical = false;

        }
        //for vehicle not touch on down
        if (collision.gameObject.tag == "ground")
        {
            if (!GamePlay.GameStart)
                return;
        }
    } // end here



    /// <summary>
    /// Runs killNow as a coroutine on this car, so it stops if the car is destroyed or disabled
    /// first.
    /// </summary>
    public void killSelf(float timeKill)
    {
        StartCoroutine(killNow(timeKill));
    }
    public IEnumerator Enemy()
    {
        

        yield return new WaitForSeconds(1);
        yield return new WaitForSeconds(0.5f);

    }
    public IEnumerator killNow(float timeKill)
    {
        yield return new WaitForSeconds(timeKill);
        Destroy(particalobject);
        yield return new WaitForSeconds(0.5f);

    }




}

// the level's game state: started, failed, and the screens it shows
public class GamePlay : MonoBehaviour {
    /// <summary>
    /// Static, so shared across the scene; Cam reads trollyAttached to choose camera pivots.
    /// </summary>
    public static bool trollyAttached;
    public static bool GameStart;
    public GameObject levelFailedScreen, collisionScreen;

    void Start () {
        GameStart = true;
    }

    /// <summary>
    /// Clears GameStart and shows the failure screen.
    /// </summary>
    public void levelFailed()
    {
        GameStart = false;
        levelFailedScreen.SetActive(true);
    }
    //collision screen shown for a moment
    public IEnumerator collisioneffect()
    {
        // The screen is hidden again after one second.
        collisionScreen.SetActive(true);
        yield return new WaitForSeconds(1);
        collisionScreen.SetActive(false);
    }
}
