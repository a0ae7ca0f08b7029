/*
 * Adds a camera bob and running sound to a player while the stored startrunning preference is 1.
 * While the player is grounded and moving, it alternates the walkLeft and walkRight clips,
 * starting one only after the previous clip has finished. Other code sets a static flag to play
 * collisionAnim, and a 0.3 second timer clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
 
public class camAnimation : MonoBehaviour
{

    public CharacterController playerController;
    public Animation anim;

    bool isMoving;
    bool left;
    bool right;
    public GameObject runningSound;

    public static bool collisionanimation=false;

    void CameraAnimations()
    {
        
        if (playerController.isGrounded)
        {
            if (isMoving == true)
            {
               
 
                // Finishing a clip hands the turn to the other side, so left and right strictly
                // alternate.
                if (left == true)
                {
                    if (!anim.isPlaying)
                    {
                        anim.Play("walkLeft");
                        left = false;
                        right = true;

                    }
                    
                }
                if (right == true)
                {
                    if (!anim.isPlaying)
                    {
                        anim.Play("walkRight");
                        right = false;
                        left = true;
                    }
                }
            }
           
        }
    }

    void Start()
    {
        left = true;
        right = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The moving state is read from PlayerPrefs every frame; any value other than 0 or 1 keeps
        // the previous state.
        if(PlayerPrefs.GetInt("startrunning")==0)
        {
            isMoving = false;
        }
        if(PlayerPrefs.GetInt("startrunning")==1)
        {
            isMoving = true;
        }

        if(isMoving==true)
        {
            if (GUI_Controller.resume)
            {
                runningSound.SetActive(true);
            }
        }
        else
        {
            runningSound.SetActive(false);
        }
        if (collisionanimation)
        {

            // While the flag stays set, each frame replays collisionAnim and starts another timer;
            // the first timer to finish clears the flag.
            anim.Play("collisionAnim");
            StartCoroutine(waitforAnimation());
        }
       CameraAnimations();
    }
    IEnumerator waitforAnimation()
    {
        yield return new WaitForSeconds(0.3f);

        collisionanimation = false;
    }
}
