/*
 * Scrolls this zone's texture and, once a "Trailer"-tagged collider has stayed inside for
 * parkingTime seconds, ends the mission: it flags it done, detaches the trailer, stores the shown
 * mission time and starts the next mission. Leaving the zone first cancels the countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParkingPoint : MonoBehaviour
{
    public Renderer rend;
    public float scrollSpeed = 0.5f;

    /// <summary>
    /// Seconds the trailer must remain in the zone; private, so not set from the inspector.
    /// </summary>
    float parkingTime = 3f;

    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // get elapsed time
        float offset = Time.time * scrollSpeed;
        // change texture offset according to this offset
        rend.material.SetTextureOffset("_MainTex", new Vector2(0, offset));
    }

    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "Trailer")
        {
            // Started by name so OnTriggerExit can stop it with the same string.
            StartCoroutine("ParkingTime");
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Trailer")
        {
            StopCoroutine("ParkingTime");
        }
    }

    IEnumerator ParkingTime(){
        yield return new WaitForSeconds(parkingTime);
        GameManager.Instance.isMissionDone = true;
        FindObjectOfType<TrailerConnector>().DetachTrailer();
		GameHandler gameHandler = GameObject.Find("GameHandler").GetComponent<GameHandler>();
		// Copied before SetNextMission runs.
		GameManager.Instance.end_mission_time = gameHandler.mission_time_text.text;
        gameHandler.SetNextMission();
    }
}
