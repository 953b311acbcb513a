/*
 * Pickup and obstacle blocks: when a collider with the touch tag enters the trigger, they send
 * configured SendMessage calls to tagged objects and then play feedback. TouchFunction holds one
 * such call: the method name, its float argument and the receiver's tag. Score pickups show a
 * floating amount and vanish after a second, while "AddVida" pickups vanish at once.
 */
using UnityEngine;
using System;

[Serializable]
public class TouchFunction
{
    public float functionParameter = 0f;
    public string functionName = "CancelMove";
    public string targetTag = "Player";
}

public class BlockController : MonoBehaviour
{
    /// <summary>
    /// All entries run in order on a single trigger entry, and entries with an empty name or tag
    /// are skipped.
    /// </summary>
    public TouchFunction[] touchFunctions;

    internal bool isRemovable;
    public Transform deathEffect;

    public bool isRotable;
    public Transform rotateObject;
    public Transform textCanvas;

    public string touchTargetTag = "Player";

    void Update()
    {
        if (isRotable)
        {
            // Spins about its local up axis at 100 degrees per second, whatever the frame rate.
            rotateObject.Rotate(Vector3.up * Time.deltaTime * 100f);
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
                    if (func.functionName == "ChangeScore")
                    {
                        // With X2Coins set, the amount is doubled for both the message and the
                        // text, so a parameter of 5 sends and shows 10.
                        GameObject.FindGameObjectWithTag(func.targetTag).SendMessage(func.functionName, GameManager.Data.X2Coins ? func.functionParameter * 2f : func.functionParameter);
                        ShowText(GameManager.Data.X2Coins ? func.functionParameter * 2f : func.functionParameter);
                    }
                    else if (func.functionName == "AddVida")
                    {
                        GameObject.FindGameObjectWithTag(func.targetTag).SendMessage(func.functionName, func.functionParameter);
                        AddVida();
                    }
                    else
                    {
                        GameObject.FindGameObjectWithTag(func.targetTag).SendMessage(func.functionName, func.functionParameter);
                    }

                    if (deathEffect)
                    {
                        // The particle object taken from the pool is destroyed one second later.
                        Destroy(PoolManager.Pools["Particles"].Spawn(deathEffect.name, transform.position, Quaternion.identity), 1f);
                    }
                }
            }
        }
    }

    void AddVida()
    {
        AudioManager.Play2D("Vida");
        Destroy(gameObject);
    }

    void ShowText(float amount)
    {
        AudioManager.Play2D("Kopek");
        // Hides the spinning model so only the amount text shows during the one-second wait before
        // this block is destroyed.
        rotateObject.gameObject.SetActive(false);
        Transform txt = Instantiate(textCanvas);
        txt.parent = transform;
        txt.localPosition = new Vector3(0f, 1f, 0f);
        txt.localScale = new Vector3(0.01f, 0.01f, 1f);
        txt.GetComponentInChildren<UnityEngine.UI.Text>().text = amount + string.Empty;
        Destroy(gameObject, 1f);
    }
}
