/*
 * Runs a bus stop sequence once four parking flags are set. A downward ray detects a passenger
 * stop, then timed coroutines open the door, move passengers, hide the stop and resume driving,
 * and finally close the door. The close step advances the stop counter, clears the flags, and
 * either ends the game or activates the next stop. next alternates between two door timings.
 */
using UnityEngine;
using System.Collections;

public class parking : MonoBehaviour {

  
  public GameObject parkingSpot;
  bool Parked;

  public GameObject[] PassengerStart;

  RaycastHit hit;

  GameObject selectedCar;

  public GameObject cubeRotation;

  bool Applybrakes;

  GameObject currentStop;

  bool busAnimation;
  bool busdoorclose;

  int next;

  public int totalPassengers;

  public Camera insidecamera;

  public Camera OutsideCamera;

	// Use this for initialization
	void Start ()
     {
         selectedCar = GameObject.Find(PlayerPrefs.GetString("selected_car"));

         busAnimation = false;
	}
	
	// Update is called once per frame
	void Update () 
      {
       
       // All four flags must be true on the same frame; busDoorClose clears them once the stop is
       // finished.
       if(Parkingstrategy.park1 && Parkingstrategy.park2 && Parkingstrategy.park3 && Parkingstrategy.park4)
        {
        Parked = true;
        }
        
        if(Parked)
        {
       
           // Casts 5 units straight down from the bus. A stop is matched when the hit collider's
           // parent is that stop.
           if(Physics.Raycast(transform.position, transform.TransformDirection(-Vector3.up), out hit, 5))
            {
              foreach(GameObject stop in PassengerStart)
              {
                 if(hit.collider.transform.parent == stop.transform)
                {
                    Applybrakes = true;
                    currentStop = stop;
                    busdoorclose = false;
                }
              }
           }
        }

       // Applybrakes clears at the end of this block, but Parked stays true until busDoorClose.
       // Later frames over the stop can therefore re-enter, and the busAnimation and busdoorclose
       // flags keep the door steps from repeating.
       if(Applybrakes)
        {
          
          this.transform.gameObject.GetComponent<CarController>().Pause(true);
          
          if(insidecamera.gameObject.activeSelf)
          {
           insidecamera.gameObject.SetActive(false);
          }

          cubeRotation.GetComponent<CubeRotate>().SetCameraSlightRight();

         // When next is odd, the door opens after 0.1 s instead of 1 s, and the stop's first three
         // children are shown.
         if( next % 2 != 0)
          {
          StartCoroutine("BusanimationforDeparture");
          }
          else
          {
          StartCoroutine("Busanimation");
          }
         
         StartCoroutine("PassengerMove");

         StartCoroutine("PassengerDisappear");
        
          StartCoroutine("busDoorClose");

          
         if(next % 2!=0)
          {
            
           currentStop.transform.GetChild(0).gameObject.SetActive(true);

           currentStop.transform.GetChild(1).gameObject.SetActive(true);

           currentStop.transform.GetChild(2).gameObject.SetActive(true);
          }

          Applybrakes = false;
        }
      }

    /// <summary>
    /// Opens the door after one second by playing "Take 001" forward at 0.4 speed. It plays only
    /// while busAnimation is false.
    /// </summary>
    IEnumerator Busanimation()
     {
       yield return new WaitForSeconds(1);
         
       if(!busAnimation)
        {
        this.transform.gameObject.animation["Take 001"].speed = 0.4f;
        this.transform.gameObject.animation.Play();
        Debug.Log("door open");
        busAnimation = true;
        }
     }
    
      IEnumerator BusanimationforDeparture()
     {
       yield return new WaitForSeconds(0.1f);
         
       if(!busAnimation)
        {
        this.transform.gameObject.animation["Take 001"].speed = 0.4f;
        this.transform.gameObject.animation.Play();
        Debug.Log("door open");
        busAnimation = true;
        }
     }

     /// <summary>
     /// Plays each of the stop's first three children's animations. Each child moves forward once
     /// by a single frame's step at 1.5 units per second.
     /// </summary>
     IEnumerator PassengerMove()
      {
       yield return new WaitForSeconds(1);

          currentStop.transform.GetChild(0).animation.Play();
          currentStop.transform.GetChild(0).transform.Translate(0,0,1.5f*Time.deltaTime);
          
          currentStop.transform.GetChild(1).animation.Play();
          currentStop.transform.GetChild(1).animation.transform.Translate(0,0,1.5f*Time.deltaTime);

          currentStop.transform.GetChild(2).animation.Play();
          currentStop.transform.GetChild(2).animation.transform.Translate(0,0,1.5f*Time.deltaTime);
 
      }

      /// <summary>
      /// At three seconds, plays the door clip backward to close it and advances next. It also
      /// clears Parked and the four parking flags so a new stop can be detected.
      /// </summary>
      IEnumerator busDoorClose()
       {
        yield return new WaitForSeconds(3);

         if(!busdoorclose)
          {
           this.transform.gameObject.animation["Take 001"].speed = -0.4f;
           this.transform.gameObject.animation.Play();
           Debug.Log("door closed");
           busdoorclose = true;

           next++;

           Parked = false;
           Parkingstrategy.park1 = false;
           Parkingstrategy.park2 = false;
           Parkingstrategy.park3 = false;
           Parkingstrategy.park4 = false;


           // At the last passenger, the game ends with code 1. Otherwise PassengerStart[next] is
           // activated, so the array must have more entries than next.
           if(totalPassengers == 1)
           {
           GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash",1);
           }
           else
           {
			 totalPassengers = totalPassengers-1;
           PassengerStart[next].SetActive(true);
           }

          }
        }

       /// <summary>
       /// At two seconds, cancels the pending door coroutine by name, unpauses the car, and hides
       /// the stop. It also resets busAnimation so the next stop can open the door.
       /// </summary>
       IEnumerator PassengerDisappear()
        {
         yield return new WaitForSeconds(2);

         if( next % 2 != 0)
          {
         StopCoroutine("BusanimationforDeparture");
          }
          else
          {
         StopCoroutine("Busanimation");
          }
        
        this.transform.gameObject.GetComponent<CarController>().Pause(false);

        currentStop.gameObject.SetActive(false);

        busAnimation = false;
 
        cubeRotation.GetComponent<CubeRotate>().SetCameraFlagfront();

        }
      }
