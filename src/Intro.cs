/*
 * A startup scene that picks a quality level from the hardware and clears the Genuine flag when
 * its checks fail. It then fades the background from black to white, holds it, fades back, saves
 * and loads the next scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour
{
    //Scene name to load after intro
    public string nextScene;
    public Image background;
    string[] names;
    float fadeValue;
    public int timeShowingIntro = 5;

    void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Without shadow support, screens up to 840 pixels wide get quality level 0 and wider ones
        // get level 1. Devices with shadow support get level 2.
        if (!SystemInfo.supportsShadows)
        {
            if (Screen.width <= 840)
            {
                QualitySettings.SetQualityLevel(0);
            }
            else
            {
                QualitySettings.SetQualityLevel(1);
            }
        }
        else
        {
            QualitySettings.SetQualityLevel(2);
        }
    }

    // Use this for initialization
    void Start()
    {
        background.color = Color.black;

        if (GameManager.Data.Genuine)
        {
            // Only a true flag is checked here, so this code never sets it back to true.
            if (!Application.genuine || GameManager.Data.Heart >= 9999)
            {
                GameManager.Data.Genuine = false;
            }
        }

        StartCoroutine(ShowNextScene());
    }

    IEnumerator ShowNextScene()
    {
        // fadeValue moves by frame time, so each fade takes about one second and the whole intro
        // lasts roughly timeShowingIntro plus two seconds.
        while (fadeValue < 1)
        {
            fadeValue += Time.deltaTime;
            background.color = new Color(fadeValue, fadeValue, fadeValue);
            yield return null;
        }

        yield return new WaitForSeconds(timeShowingIntro);

        while (fadeValue > 0)
        {
            fadeValue -= Time.deltaTime;
            background.color = new Color(fadeValue, fadeValue, fadeValue);
            yield return null;
        }

        if (!string.IsNullOrEmpty(nextScene))
        {
            // Shadow support is stored and saved only when a scene name is set and a scene will
            // load.
            GameManager.Data.SupportsShadow = SystemInfo.supportsShadows;
            DataManager.Save();

            SceneManager.LoadScene(nextScene);
        }
        else
        {
            Debug.LogWarning("Don't have write Scene name to load.");
        }
    }
}
