using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
using GameAnalyticsSDK;

public class MainMenu : MonoBehaviour {

	[Header("UI Panels")]
	public GameObject ExitDialog;

	void Start () {
		Application.targetFrameRate = 60;
		Time.timeScale = 1.0F;
		AudioListener.pause = false;
		#if UNITY_ANDROID
		ConsoliAds.Instance.HideBanner ();
		ConsoliAds.Instance.hideAds = true;
		if (Preferences.Instance.RemoveAds == 0) {
			ConsoliAds.Instance.hideAds = false;
			ConsoliAds.Instance.ShowBanner (0);
			ConsoliAds.Instance.ShowInterstitial (0);
			ConsoliAds.Instance.LogScreen ("MainMenu");
			GameAnalytics.NewProgressionEvent (GAProgressionStatus.Undefined, "MainMenu", "ShowInterstitial", 0);
		}
		#endif
	}

	void Update () {
		#if UNITY_ANDROID
			if(Application.platform == RuntimePlatform.Android){
				if (Input.GetKey(KeyCode.Escape)){
					ExitDialog.SetActive (true);
				}
			}
		#endif
	}

	public void PlayBtn(){
		GameAnalytics.NewProgressionEvent (GAProgressionStatus.Undefined, "MainMenu", "PlayBtnClick");
		SceneManager.LoadScene (2);
	}

	public void OpenUrl(string url){
		Application.OpenURL (url);
	}

	public void Exit(){
		GameAnalytics.NewProgressionEvent (GAProgressionStatus.Undefined, "MainMenu", "ExitBtnClick");
		Application.Quit ();
	}

	public void MoreFunBtn(){
		#if UNITY_ANDROID
		GameAnalytics.NewProgressionEvent (GAProgressionStatus.Undefined, "MainMenu", "MoreFunBtnClick");
		Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
		#endif
	}

	public void RemoveAdsUp(){
		#if UNITY_ANDROID
		GameAnalytics.NewProgressionEvent (GAProgressionStatus.Undefined, "MainMenu", "RemoveAdsBtnClick");
		PurchaseController.Instance.BuyProduct (0);
		ConsoliAds.Instance.LogEvent ("ButtonClick", "MainMenu", "RemoveAdsBtn", 0L);
		#endif
	}

	public void RestorePurchases(){
		GameAnalytics.NewProgressionEvent (GAProgressionStatus.Undefined, "MainMenu", "RestorePurchaseBtnClick");
		PurchaseController.Instance.RestoreProduct ();
	}

	public void OnShowLeaderBoard() {
		GameAnalytics.NewProgressionEvent (GAProgressionStatus.Undefined, "MainMenu", "ShowLeaderBoardBtnClick");
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			((PlayGamesPlatform)Social.Active).ShowLeaderboardUI (GameManager.Instance.leaderBoardID);
		}
	}
}
