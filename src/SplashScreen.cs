/*
 * Fills the logo image over time while a coroutine plays the launch sound, starts the ad calls and
 * then opens the MainMenu scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour
{
    public Image Logo;
    float speed = 0.75f;

    // Start is called before the first frame update
    void Start()
    {        
        StartCoroutine(GoingToMainMenu());
    }

    // Update is called once per frame
    void Update()
    {
        if (Logo.fillAmount <= 1)
        {
            // At 0.75 per second, an empty logo fills in about 1.33 seconds.
            Logo.fillAmount += speed * Time.deltaTime;
        }
    }

    IEnumerator GoingToMainMenu()
    {
        // Audio for launch
        yield return new WaitForSeconds(0.2f);
        GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1f);
        
        
        MoPubManager.CreateBanner(MoPubManager.bannerAdId);
        MoPubManager.Load_Interstitial(MoPubManager.interstitial_MM);


        // Timeline from Start: sound at 0.2 s, ad calls at 1.2 s, scene load at 4.2 s.
        yield return new WaitForSeconds(3f);
        SceneManager.LoadSceneAsync("MainMenu");
    }
}
