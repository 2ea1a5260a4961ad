/*
 * Runs a rewards screen with four video offers and coin packs. Each offer's watch count lives in
 * GameData; a WatchNSuccess call adds one and, when the count equals that offer's numberOfvideo,
 * pays its reward and resets it to zero. BtnClick routes named buttons: watch buttons check
 * connectivity, record the offer in GlobalConstant.watchVideo and start an ad, while panel buttons
 * pause or resume time. Coin packs go through MyIAPManager.BuyProductID, with reward entries 4 to
 * 7 as pack amounts.
 */
#region Namespaces

using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;
#endregion
public class WatchVideoStore : MonoBehaviour
{
#region Variabels

	public int[]numberOfvideo;
	public int[]reward;
	public Text[]watchvideoCount;
	public Text[]TotalWatchVideoText;
	public Text[]rewardText;
	
	public Text money;
	public GameObject videoStore;
	public GameObject mainPannel;
	public GameObject erroPanel;

	public GameObject gunStore;
	static Dictionary<string, int> ub;
	MyIAPManager inAppScript ;

#endregion
SoundManager soundmanager;
	 
	void Start(){
		watchvideoCount[0].text = GameData.Instance.GetWatchVideo1()+"";
		watchvideoCount[1].text = GameData.Instance.GetWatchVideo2()+"";
		watchvideoCount[2].text = GameData.Instance.GetWatchVideo3()+"";
		watchvideoCount[3].text = GameData.Instance.GetWatchVideo4()+"";
		money.text = GameData.Instance.GetCoins()+"";
		//---total wach video		
		TotalWatchVideoText[0].text = numberOfvideo[0]+"";
		TotalWatchVideoText[1].text = numberOfvideo[1]+"";
		TotalWatchVideoText[2].text = numberOfvideo[2]+"";
		TotalWatchVideoText[3].text = numberOfvideo[3]+"";
		// Clearing isGunStor sits inside the loop, so an empty reward array leaves it as it was.
		for(int i=0;i<=reward.Length-1;i++){
			rewardText[i].text = "$" +reward[i]+"";
			GlobalConstant.isGunStor =false;
			}	
		
		 soundmanager=FindObjectOfType<SoundManager>();
		 inAppScript =GameObject.Find("MyIAPManager").GetComponent<MyIAPManager>();
	}

	void Update(){
		money.text = GameData.Instance.GetCoins()+"";
	}

	public void Watch1Success(){
		GameData.Instance.SetWatchVideo1(GameData.Instance.GetWatchVideo1()+1);

		// Example: with numberOfvideo[0] = 3 and reward[0] = 100, the third success finds the
		// count at 3, adds 100 coins and sets the count back to 0, so the label shows 0.
		if(GameData.Instance.GetWatchVideo1()==numberOfvideo[0]){
		GameData.Instance.SetCoins(GameData.Instance.GetCoins()+reward[0]);
		GameData.Instance.SetWatchVideo1(0);
		}
		watchvideoCount[0].text = GameData.Instance.GetWatchVideo1()+"";
		money.text = GameData.Instance.GetCoins()+"";
	}
	
	/// <summary>
	/// Repeats Watch1Success using the second counter, numberOfvideo[1] and reward[1].
	/// </summary>
	public void Watch2Success(){
		GameData.Instance.SetWatchVideo2(GameData.Instance.GetWatchVideo2()+1);

		if(GameData.Instance.GetWatchVideo2()==numberOfvideo[1]){
		GameData.Instance.SetCoins(GameData.Instance.GetCoins()+reward[1]);
		GameData.Instance.SetWatchVideo2(0);
		}
		watchvideoCount[1].text = GameData.Instance.GetWatchVideo2()+"";
		money.text = GameData.Instance.GetCoins()+"";
	}

	public void Watch3Success(){
		GameData.Instance.SetWatchVideo3(GameData.Instance.GetWatchVideo3()+1);

		if(GameData.Instance.GetWatchVideo3()==numberOfvideo[2]){
		GameData.Instance.SetCoins(GameData.Instance.GetCoins()+reward[2]);
		GameData.Instance.SetWatchVideo3(0);
		}
		watchvideoCount[2].text = GameData.Instance.GetWatchVideo3()+"";
		money.text = GameData.Instance.GetCoins()+"";
	}
	
	public void Watch4Success(){
		GameData.Instance.SetWatchVideo4(GameData.Instance.GetWatchVideo4()+1);
		if(GameData.Instance.GetWatchVideo4()==numberOfvideo[3]){
		GameData.Instance.SetCoins(GameData.Instance.GetCoins()+reward[3]);
		GameData.Instance.SetWatchVideo4(0);
		}
		watchvideoCount[3].text = GameData.Instance.GetWatchVideo4()+"";
		money.text = GameData.Instance.GetCoins()+"";
	}


#region Button 

	 
	/// <summary>
	/// name must match a case exactly; an unknown name does nothing, not even the click sound.
	/// </summary>
	public void BtnClick(string name){
		switch (name ) {

		case "watc1":
				// Without any network the error panel opens, and no ad or offer number is set.
				if(Application.internetReachability==NetworkReachability.NotReachable )
				{
				erroPanel.SetActive(true);
				}else{
					ShowRewardedAd();
					GlobalConstant.watchVideo= 1;
				}
                soundmanager.btnClickSound();
                break;

		case "watc2":
				if(Application.internetReachability==NetworkReachability.NotReachable )
				{
				erroPanel.SetActive(true);
				}else{
					ShowRewardedAd();
					GlobalConstant.watchVideo= 2;
				}
                soundmanager.btnClickSound();
                break;

		case "watc3":
				if(Application.internetReachability==NetworkReachability.NotReachable )
				{
				erroPanel.SetActive(true);
				}else{
					GlobalConstant.watchVideo= 3;
				ShowRewardedAd();
				}
                soundmanager.btnClickSound();
                break;

		case "watc4":
				if(Application.internetReachability==NetworkReachability.NotReachable )
				{
				erroPanel.SetActive(true);
				}else{
					GlobalConstant.watchVideo= 4;
					ShowRewardedAd();
				}
                soundmanager.btnClickSound();
                break;

		case "BtnWatchVideoPannel":
				// Opening the panel freezes game time until btnCancel restores it on the
				// main-panel path.
				Time.timeScale =0;
				GlobalConstant.isPause =true;
				videoStore.SetActive(true);
				mainPannel.SetActive(false);
                soundmanager.btnClickSound();


                money.text = GameData.Instance.GetCoins()+"";
	        break;
		case "btnCancel":
				
				// Coming from the gun store, the panel goes back there and timeScale is left
				// unchanged; otherwise the pause is lifted and the main panel returns.
				if(GlobalConstant.isGunStor)
				{
					GlobalConstant.isGunStor =	false;
					videoStore.SetActive(false);
					gunStore.SetActive(true);
				}else{
						GlobalConstant.isPause =false;
						Time.timeScale =1;
						videoStore.SetActive(false);
						mainPannel.SetActive(true);
				}
                soundmanager.btnClickSound();
                break;
		 case "btnErrorOk":
				erroPanel.SetActive(false);
                soundmanager.btnClickSound();
                break;

		}		
	}

	//Pacakage buutons-

	public void InAppBuutonClick(int id){
        // Pack id 0 to 3 takes its coin amount from reward[id + 4]; an id outside that range only
        // plays the sound.
        soundmanager.btnClickSound();


         switch(id){
				case 0:
               
                 // For id 0, BuyProductID is reached twice: here with id as the second argument,
                 // then through InApp with reward[4].
                 inAppScript.BuyProductID(MyIAPManager.purchaseIDController[0].purchaseID,id);
                    InApp(id, reward[4]);
                
                break;
				case 1:
             
                  InApp(id,reward[5]);
                break;
				 case 2:
                 
                 InApp(id,reward[6]);
                break;
					 case 3:
                  
                 InApp(id,reward[7]);
				 break;
        }
	}

	

	     public void InApp(int id , int coins){

              
		     // The product is picked by id from purchaseIDController, with the coin amount as the
		     // second argument.
		     inAppScript.BuyProductID(MyIAPManager.purchaseIDController[id].purchaseID,coins);
	}
#endregion


  public void ShowRewardedAd()
        {
            // Tries Unity Ads, then AppLovin, then Vungle; if none is ready, nothing is shown and
            // no error is raised.
            if (Advertisement.IsReady("rewardedVideo"))
            {
                // Only this path reports back through HandleShowResult.
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);
           }
           else if (AppLovin.IsIncentInterstitialReady())
            {
                AppLovin.ShowRewardedInterstitial();
            }
            else if (Vungle.isAdvertAvailable (VungleScript.vunglePlacementID))
            {
                Vungle.playAd (VungleScript.vunglePlacementID);
                // The Vungle path flags the rewarded ad, marks an ad as showing and mutes all
                // audio through AudioListener.volume.
                VungleScript.rewardedAd = true;
                AppController.adShowing = true;
				AudioListener.volume = 0;
			}
        }

        private void HandleShowResult(ShowResult result)
        {
            switch (result)
            {
                case ShowResult.Finished:
                    // Only a fully watched ad triggers the reward call; skips and failures are
                    // just logged.
                    Data.RewardedAdWatched();
                    Debug.Log("The ad was successfully shown.");
                    break;
                case ShowResult.Skipped:
                    Debug.Log("The ad was skipped before reaching the end.");
                    break;
                case ShowResult.Failed:
                    Debug.LogError("The ad failed to be shown.");
                    break;
            }
  }
}
