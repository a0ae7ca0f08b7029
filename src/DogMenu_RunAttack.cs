/*
 * Runs the same waypoint loop as the walking dog, but with faster legs in the middle of the cycle.
 * Each frame the dog is snapped to the terrain and steered toward the target of the current phase.
 * The starttar flag covers the opening walk, and the number phases cover the repeating legs. On
 * arrival a leg plays an idle clip, sets number to 0 and starts a coroutine that writes the next
 * phase after a delay. The leg to target3 uses the run_fast clip at 12 units per second, and the
 * leg to target4 uses the run clip at 8 units per second. The pauses are shorter: 1, 1, 5, 1 and 2
 * seconds.
 */
using UnityEngine;
using System.Collections;
 
public class DogMenu_RunAttack : MonoBehaviour
{
/// <summary>
/// Speed in units per second for the walking legs only; the two running legs use their own fixed
/// speeds.
/// </summary>
public float moveSpeed = 3;
    float rotationSpeed = 3;
    Transform myTransform;
    public Transform starttarget;
    public Transform target2;
    public Transform target3;
    public Transform target4;
    float distance;
    /// <summary>
    /// Phase value, 0 until the first wait ends and while each wait runs, so one wait starts per
    /// stop. Only whole values are ever assigned, so the == comparisons are exact.
    /// </summary>
    float number;
    /// <summary>
    /// True only for the opening walk to starttarget; once cleared, the loop is driven by number
    /// alone.
    /// </summary>
    bool starttar=true;

   
    void Start()
        {
           myTransform = transform;
        }
 
void  Update ()
    {
       


        Vector3 tempPos =  myTransform.position;
        float offset = myTransform.localScale.y / 12;
 
        // Replaces the height with the sampled terrain height before any distance test, so the dog
        // stays on the ground and the distances include any height gap to the target.
        myTransform.position = new Vector3(tempPos.x, Terrain.activeTerrain.SampleHeight(tempPos), tempPos.z);
   
    if(starttar==true)
    {

        distance = (starttarget.position - myTransform.position).magnitude;

        if (distance>3f)
        {

            GetComponent<Animation>().Play("walk");
  

            Vector3 relativePos = starttarget.position -myTransform.position;
            // Zeroing y keeps the turn a level yaw, so the dog never pitches toward its target.
            relativePos.y = 0;
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
                                                        Quaternion.LookRotation(relativePos),
                                                        rotationSpeed * Time.deltaTime);
            myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;

         
            } 
            // Clearing starttar lets only one wait start; the phases below clear number the same
            // way.
            if(distance < 3f)
            {
                GetComponent<Animation>().Play("idle_03");
              starttar=false;
             StartCoroutine(Waitone(1f));
            }
    }
        // Blocks run in order within one frame; an arriving block zeroes number, so later blocks
        // wait for the coroutine to set the next phase.
        if (number == 1)
        {
           distance = (target2.position - myTransform.position).magnitude;

        if (distance>3f)
        {
            GetComponent<Animation>().Play("walk");
            Vector3 relativePos = target2.position - myTransform.position;
            relativePos.y = 0;
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
                                                        Quaternion.LookRotation(relativePos),
                                                        rotationSpeed * Time.deltaTime);
            myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;

        } 
            if(distance <3f)
            {
               
                GetComponent<Animation>().Play("idle_02");
               number = 0;
               StartCoroutine(Waittwo(1f));
            }
        }

       if (number == 2)
        {
           distance = (target3.position - myTransform.position).magnitude;
                 // A 1 unit arrival radius here instead of 3 makes the sprint end close to
                 // target3.
                 if (distance>1f)
        {
            GetComponent<Animation>().Play("run_fast");
           
            
            Vector3 relativePos = target3.position - myTransform.position;
            relativePos.y = 0;
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
                                                        Quaternion.LookRotation(relativePos),
                                                        rotationSpeed * Time.deltaTime);
            // At 12 units per second and 60 frames per second, this moves about 0.2 units per
            // frame, four times the walking speed.
            myTransform.position += myTransform.forward * 12 * Time.deltaTime;

            } 

            if(distance < 1f)
            {

                GetComponent<Animation>().Play("idle_02");
              number = 0;
              StartCoroutine(Waitthree(5f));
            }
        }

          if (number == 3)
        {
           

        distance = (target4.position - myTransform.position).magnitude;
         if (distance>3f)
        {
            GetComponent<Animation>().Play("run");
           
            
            Vector3 relativePos = target4.position - myTransform.position;
            relativePos.y = 0;
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
                                                        Quaternion.LookRotation(relativePos),
                                                        rotationSpeed * Time.deltaTime);
            // At 8 units per second, this leg is slower than the sprint but still faster than
            // walking.
            myTransform.position += myTransform.forward * 8 * Time.deltaTime;

            } 

            if(distance <  3f)
            {
                
                GetComponent<Animation>().Play("idle_01");
                number = 0;
                StartCoroutine(Waitfour(1f));
            }
        }

        if (number == 4)
        {
           // The return walk to starttarget; arriving here restarts the cycle at phase 1 after 2
           // seconds.
           distance = (starttarget.position - myTransform.position).magnitude;
                 if (distance>3f)
        {
            GetComponent<Animation>().Play("walk");
           
            
            Vector3 relativePos = starttarget.position - myTransform.position;
            relativePos.y = 0;
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
                                                        Quaternion.LookRotation(relativePos),
                                                        rotationSpeed * Time.deltaTime);
            myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;

            } 

            if(distance <  3f)
            {
             
                GetComponent<Animation>().Play("idle_01");


               number = 0;
               StartCoroutine(Waitone(2f));
            }

        }
	}

    /// <summary>
    /// Each Wait coroutine sleeps for waitTime seconds and then writes the phase that the next leg
    /// tests for.
    /// </summary>
    IEnumerator Waitone(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
    
        number = 1;

    }
    IEnumerator Waittwo(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
    
        number = 2f;

    }
    IEnumerator Waitthree(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
    
        number = 3f;

    }
    IEnumerator Waitfour(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        number = 4f;

    }
}
