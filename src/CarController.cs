/*
 * A traffic car that spins its wheels and, when a Player is ahead, turns on its headlights and may
 * sound its horn. On trigger contact with the touch tag it sends each configured message to the
 * receiver. On contact with an Enemy it punches itself along z and asks the enemy to die.
 */
using UnityEngine;
using System.Collections;

public class CarController : MonoBehaviour
{
    public TouchFunction[] touchFunctions;

    public Transform[] wheels;
    public GameObject headLigths;
    public LayerMask toViewMask;
    public string touchTargetTag = "Player";

    void Start()
    {
        // About half the cars that have headlights get the forward check, which runs every 0.3
        // seconds from the start.
        if (Random.value >= 0.5f && headLigths)
        {
            InvokeRepeating("InFrontObjects", 0f, 0.3f);
        }
    }

    public void RotateWheels(int dir)
    {
        if (wheels.Length == 0)
        {
            return;
        }

        for (int i = 0; i < wheels.Length; ++i)
        {
            wheels[i].Rotate(Vector3.right * Time.deltaTime * 200f);
        }
    }

    void InFrontObjects()
    {
        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        RaycastHit hit;
        // Casts 5 units forward from half a unit above the pivot and hits only layers in
        // toViewMask.
        if (Physics.Raycast(transform.position + new Vector3(0f, 0.5f, 0f), fwd, out hit, 5f, toViewMask))
        {
            // A Player closer than 2 units turns the lights off rather than on.
            if (hit.transform.tag == "Player" && Vector3.Distance(transform.position, hit.transform.position) > 2f)
            {
                // The horn plays only when the lights are just turning on and the shared
                // LastClaxon value is below zero. Setting it to 3 blocks further horns until it is
                // below zero again.
                if (headLigths.activeSelf == false && GameManager.Data.LastClaxon < 0)
                {
                    AudioManager.Play2D("Claxon");
                    GameManager.Data.LastClaxon = 3f;
                }
                headLigths.SetActive(true);
            }
            else
            {
                headLigths.SetActive(false);
            }
        }
        else
        {
            headLigths.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == touchTargetTag)
        {
            foreach (TouchFunction func in touchFunctions)
            {
                if (func.targetTag != string.Empty && func.functionName != string.Empty)
                {
                    // The argument is always 1, whatever functionParameter holds.
                    GameObject.FindGameObjectWithTag(func.targetTag).SendMessage(func.functionName, 1);
                }
            }
        }
        else if (other.tag == "Enemy")
        {
            Hashtable htControl = new Hashtable();
            htControl.Add("z", 0.25f);
            htControl.Add("time", 0.5f);

            iTween.PunchPosition(gameObject, htControl);
            // DontRequireReceiver lets an Enemy without a Die method ignore the message without an
            // error.
            other.gameObject.SendMessage("Die", new Vector2(0f, 1.5f), SendMessageOptions.DontRequireReceiver);
        }
    }
}
