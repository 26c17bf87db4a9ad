/*
 * Lets the player browse four vehicles (indices 0 to 3), see each one's stats and price, buy
 * locked ones with saved cash, and then move on to level selection. currentCar indexes both
 * vehicles and carSpecification, so the two arrays must stay in step. Ownership is stored in
 * PlayerPrefs as "car" plus the index, set to 1. GameConstants.carNo holds the 1-based number of
 * the last owned car shown. A purchase takes two calls: PurchaseCar opens a confirm dialog or a
 * not-enough-cash dialog, and Yes_BuyCar_Button then unlocks the car and deducts the price.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class CarSelectionScript : MonoBehaviour {

public SoundManagerScript soundManager_Script;
public MainMenuScript mainMenu_Script;

public GameObject loading_UI ;
public GameObject carSelection_UI;
public GameObject mainMenu_UI;
public GameObject levelSelection_UI;

public CarSpecification[] carSpecification;
public GameObject[] vehicles;

public GameObject play_Button;
public GameObject buy_Button;
public GameObject carPrev_Button;
public GameObject carNext_Button;

public Text dollar_text;
int currentCash;

int currentLevelNumber;
int currentCar=0;

public GameObject notEnoughCash_ForCar_Dialog;

public Text power_Text;
public Text weight_Text;
public Text torque_Text;
public Text damage_Text;

public GameObject lockedImage;
 
public GameObject buyCar_Dailog;

void Start()
{
        // carNo is 1-based, so car index 0 becomes car 1.
        GameConstants.carNo = currentCar + 1;
	    InitialValue();


  
}


void InitialValue()
{
    // GetInt returns 0 when "cash" has never been stored.
    currentCash = PlayerPrefs.GetInt("cash");
    dollar_text.text = currentCash.ToString();
    
    currentLevelNumber = GameConstants.levelNo;

    // The first car is marked owned on every start, so it is playable without buying, and the
    // buttons are set to match.
    PlayerPrefs.SetInt("car" + currentCar, 1);
    buy_Button.SetActive(false); play_Button.SetActive(true);
    lockedImage.SetActive(false);
    
    ChangeCar_Specification();
    
    // Gray marks the start of the list; NextCar turns this button white again.
    carPrev_Button.GetComponent<Image>().color = Color.gray;
    
}


public void LetsStart()
{
soundManager_Script.PlayAudioClip("buttonClick");
GamePlayScript.comingFromLS = true;
 MoPubManager.Show_Interstitial(MoPubManager.interstitial_MM);
 MoPubManager.Load_Interstitial(MoPubManager.interstitial_MM);
 
 // Writes the purchased cars and cash set during this screen to disk before leaving it.
 PlayerPrefs.Save();
 
 loading_UI.SetActive(true);
 
 // After two seconds the coroutine hides the loading and car screens and shows level selection.
 StartCoroutine(DelayToStart(2.0f));
}

IEnumerator DelayToStart(float delayTime)
{
   yield return new WaitForSeconds(delayTime);
    loading_UI.SetActive(false);
    carSelection_UI.SetActive(false);
    levelSelection_UI.SetActive(true);
}

public void BackButton_OnClick()
{
  soundManager_Script.PlayAudioClip("buttonClick");
  carSelection_UI.SetActive(false);
  mainMenu_UI.SetActive(true);
  
  // Starting at the clip's last frame with speed -1 plays MM_To_CS in reverse.
  mainMenu_Script.animationComponent["MM_To_CS"].time = mainMenu_Script.animationComponent["MM_To_CS"].length;
    mainMenu_Script.animationComponent["MM_To_CS"].speed = -1;
    mainMenu_Script.animationComponent.Play();
}


public void NextCar()
{
soundManager_Script.PlayAudioClip("buttonClick");
    
    carPrev_Button.GetComponent<Image>().color = Color.white;
    
 // 3 is the last index; at the end, a press only plays the sound and recolors the previous button.
 if(currentCar < 3)
 {
   currentCar = currentCar + 1;
   // Only the neighbour is hidden, so exactly one vehicle must already be active; going from 1 to
   // 2 hides vehicles[1] and shows vehicles[2].
   vehicles[(currentCar-1)].SetActive(false);
   vehicles[currentCar].SetActive(true);
  
   if(currentCar == 3)
   {
   carNext_Button.GetComponent<Image>().color = Color.gray;
   }
   
   ChangeCar_Specification();
   
   if(PlayerPrefs.GetInt("car" + currentCar) == 1)
   {
     play_Button.SetActive(true);
     buy_Button.SetActive(false);
     lockedImage.SetActive(false);
     
       // carNo changes only for owned cars, so a locked car being shown leaves the last owned one
       // selected.
       GameConstants.carNo = currentCar + 1;

   }
   else
   {
     play_Button.SetActive(false);
     buy_Button.SetActive(true);
     lockedImage.SetActive(true);
 
   }
   
   }   
}

public void PreviousCar()
{
   soundManager_Script.PlayAudioClip("buttonClick");
    
    carNext_Button.GetComponent<Image>().color = Color.white;

 if(currentCar > 0)
 {
   currentCar = currentCar - 1;
   
   // Mirrors NextCar: going from 2 to 1 hides vehicles[2] and shows vehicles[1].
   vehicles[(currentCar+1)].SetActive(false);
   vehicles[currentCar].SetActive(true);
   
   if(currentCar == 0)
   {
   carPrev_Button.GetComponent<Image>().color = Color.gray;
   }
   
   ChangeCar_Specification();
   
   if(PlayerPrefs.GetInt("car" + currentCar) == 1)
   {
     play_Button.SetActive(true);
     buy_Button.SetActive(false);
     lockedImage.SetActive(false);
      GameConstants.carNo = currentCar + 1;
 
   }
   else
   {
     play_Button.SetActive(false);
     buy_Button.SetActive(true);
     lockedImage.SetActive(true);
  
   }
   
 }
}

/// <summary>
/// The price goes into the Text on the buy button's first child.
/// </summary>
void ChangeCar_Specification()
{
  power_Text.text = carSpecification[currentCar].power;
  weight_Text.text = carSpecification[currentCar].weight;
  torque_Text.text = carSpecification[currentCar].torque;
  damage_Text.text = carSpecification[currentCar].damage+"%";
  buy_Button.transform.GetChild(0).GetComponent<Text>().text = carSpecification[currentCar].price.ToString();
}



public void PurchaseCar()
{
   soundManager_Script.PlayAudioClip("buttonClick");
   Debug.Log("total Cash: " + currentCash );
   Debug.Log("current car price: " + carSpecification[currentCar].price);
   
   // Equal cash is enough; a 500 price with 500 cash opens the confirm dialog.
   if(carSpecification[currentCar].price <= currentCash)
   {
   buyCar_Dailog.SetActive(true);
   
   }
   else
   {
   notEnoughCash_ForCar_Dialog.SetActive(true);
   }
}

public void Yes_BuyCar_Button()
{
   soundManager_Script.PlayAudioClip("buttonClick");
   CarPurchasing_Succussful();
   buyCar_Dailog.SetActive(false);
}

public void No_BuyCar_Button()
{
   soundManager_Script.PlayAudioClip("buttonClick");
   buyCar_Dailog.SetActive(false);
}


void CarPurchasing_Succussful()
{
    soundManager_Script.PlayAudioClip("successfullyPurchased");
   PlayerPrefs.SetInt("car" + currentCar, 1);
   play_Button.SetActive(true);
   buy_Button.SetActive(false);
   lockedImage.SetActive(false);
    GameConstants.carNo = currentCar + 1;
   
   // Cash is not checked again here, since PurchaseCar already checked it; 1200 cash minus a 500
   // price stores 700 under "cash".
   currentCash = currentCash - carSpecification[currentCar].price;
   dollar_text.text = currentCash.ToString();
  
  PlayerPrefs.SetInt("cash",currentCash);
}

public void DialogBackButton_OnClick()
{
   soundManager_Script.PlayAudioClip("buttonClick");
   notEnoughCash_ForCar_Dialog.SetActive(false);
}




}
