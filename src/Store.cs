/*
 * Drives a weapon shop that shows one gun at a time and swaps the Buy and Select controls by
 * whether the gun's index is in GameData's purchased list. Buying spends coins and appends that
 * index to the list, while Update refreshes the coin, name and ammo text every frame. The index
 * field ties SelectedGun, Buy and ResetItem together, so ItemName, price, sprit_Detail and
 * allGunsBtnImage need an entry for each index of Items.
 */
#region Namespaces

using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;



#endregion

public class Store : MonoBehaviour {


	#region Variables
	public GameObject[] Items;
	public string[] ItemName;
	public int[] price;
	public Sprite[] sprit_Detail;
	int index;
	public GameObject BtnNext;
	public GameObject BtnPrevious;

	public GameObject errorPannel;
	public GameObject buyButton;
    public GameObject selectButton;
	public GameObject pricePannel;
	public Text totalCoins;
	public Text priceText;
	public GameObject weaponMenu;
	public GameObject MainControl;
	public int[] purchasedItemList;

     public float frontGunrange=10f;
    
    public Text item_name;
    public Text ammo;
	public Image imageDetail;
	public GameObject WatchVideoPannel;
	public GameObject gunStor;
	public GameObject levelSelection;
    
	public List<int> purcaseItemindexList=new List<int>();

	MyIAPManager inAppScript;
   
    public Slider Xpbar;
	#endregion
    SoundManager soundmanager;

    public Image[] allGunsBtnImage;
    public Sprite hoverImageGunBtn;
    public Sprite normalImageGunBtn;

	#region Methods
	void Start () {
        // The XP bar shows the stored unlocked level, defaulting to 1.
        Xpbar.value = PlayerPrefs.GetInt("UnlockLevel", 1);
		index = 0;
		item_name.text = ItemName [0];
		imageDetail.sprite = sprit_Detail [0];
        allGunsBtnImage[0].sprite = hoverImageGunBtn;
		
		
		
		GlobalConstant.isbuyItem=false;
		purcaseItemindexList=GameData.Instance.GetPurchaseItemList().ToList();
		totalCoins.text = GameData.Instance.GetCoins()+"";



		 purchasedItemList=GameData.Instance.GetPurchaseItemList();
        // Found before SelectedGun, which plays the click sound.
        soundmanager = FindObjectOfType<SoundManager>();
		


		// With gun 0 unowned, SelectedGun(0) shows its model and price; otherwise only the buttons
		// flip, leaving Items as set in the scene.
		if(System.Array.IndexOf(purchasedItemList,index) == -1 ){
		 SelectedGun(0);
		}else{
           
            buyButton.SetActive (false);
			pricePannel.SetActive(false);
            selectButton.SetActive(true);

        }

		inAppScript =GameObject.Find("MyIAPManager").GetComponent<MyIAPManager>();
	}
	 
	public void SelectedGun(int gunItem){
		index = gunItem;
		// GameData receives the one-based number, index + 1, so gunItem 2 stores 3.
		GameData.Instance.SetCurrentGunIndex(index +1);
		// An index past the end is clamped to the last gun, and the method stops without changing
		// the display.
		if (index > Items.Length - 1) {
			index = Items.Length - 1;
			return;
        }
        imageDetail.sprite = sprit_Detail[index];
        

        // Every model is hidden and every button reset before the chosen one is shown and
        // highlighted.
        for (int i=0; i<=Items.Length-1;i++){
			Items[i].SetActive (false);
            allGunsBtnImage[i].sprite = normalImageGunBtn;
        }
        allGunsBtnImage[index].sprite = hoverImageGunBtn;
        Items[index].SetActive (true);
		purchasedItemList=GameData.Instance.GetPurchaseItemList();
		if(System.Array.IndexOf(purchasedItemList,index) == -1)
		{
			
			buyButton.SetActive (true);
			pricePannel.SetActive(true);
			priceText.text = price[index    ]+"";
            selectButton.SetActive(false);
        }
		else
		{
			buyButton.SetActive (false);
			pricePannel.SetActive(false);
            selectButton.SetActive(true);

		}
       
        soundmanager.btnClickSound();
    }
	//--------
	void Update (){
		totalCoins.text = GameData.Instance.GetCoins()+"";

		item_name.text = ItemName[index];
		ammo.text = GlobalConstant.ammoCount+"";

	}
	//Buy success fully--
	 
	public void Buy(){
		// Example: a price of 500 with 300 coins opens the error panel; with 800 coins, 300
		// remain.
		if (price [index] > GameData.Instance.GetCoins ()) {
			errorPannel.SetActive (true);
			} else {
			GameData.Instance.SetCoins (GameData.Instance.GetCoins () - price [index]);
			buyButton.SetActive (false);
			pricePannel.SetActive(false);

			GameData.Instance.SetGuns(index);
            selectButton.SetActive (true);
            // The list is reread from GameData before appending, so the saved array is the stored
            // list plus this index.
            purcaseItemindexList=GameData.Instance.GetPurchaseItemList().ToList();
			purcaseItemindexList.Add(index);
			GameData.Instance.SetPurchasedItemList(purcaseItemindexList.ToArray());
		
			
			GlobalConstant.isbuyItem=true;
			purchasedItemList = GameData.Instance.GetPurchaseItemList();
			}
        soundmanager.btnClickSound();
    }
	 
	public void CancelBtn(){
		errorPannel.SetActive(false);
        soundmanager.btnClickSound();
    }

	//Watch video-----

	 
	public void WatchVideo(){
		WatchVideoPannel.SetActive(true);
		// This flag tells the video panel's cancel button to reopen the gun store instead of the
		// main panel.
		GlobalConstant.isGunStor = true;
		gunStor.SetActive(false);
        soundmanager.btnClickSound();
    }

	 
	 //Close--
	public void Close(){
		weaponMenu.SetActive (false);
		MainControl.SetActive(true);
        soundmanager.btnClickSound();
    }
//select button--
	public void SelectBtn(){
		weaponMenu.SetActive (false);
		levelSelection.SetActive(true);
        soundmanager.btnClickSound();
    }

 	public void ResetItem(){

		
		 purchasedItemList=GameData.Instance.GetPurchaseItemList();

		// If the current gun is unowned the shop falls back to gun 0; if it is owned, only the
		// buttons switch to Select.
		if(System.Array.IndexOf(purchasedItemList,index) == -1 ){
		 SelectedGun(0);
		}else{
           
            buyButton.SetActive (false);
			pricePannel.SetActive(false);
            selectButton.SetActive(true);

			}
	}

	//unlock all itemp---
 
	public void UnlockAll(){
      // Buys the sixth entry of purchaseIDController, with 0 as the second argument.
      inAppScript.BuyProductID(MyIAPManager.purchaseIDController[5].purchaseID, 0);
        soundmanager.btnClickSound();
    }
	#endregion
}
