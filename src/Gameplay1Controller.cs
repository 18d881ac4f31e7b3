/*
 * Runs the first dressing screen. Start finds the shared UserUsing object by name, applies its
 * saved texture names to the player, shows the coin total, wires every button and animates the
 * controls in. Navigation goes through switchScene, which animates all controls out before it
 * loads the next scene. Next first stores the current textures into UserUsing, while Back releases
 * UserUsing without saving. Coins come from Chartboost rewarded-video events or from Unity Ads,
 * and each pays 10 through UserData and then refreshes lblCoin.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ChartboostSDK;

public class Gameplay1Controller : MonoBehaviour {
	public UIButton btnBack;
	public UIButton btnNext;
	public UIButton btnUndo;
	public UIButton btnLock;

	public UIButton btnToc;
	public UIButton btnAo;
	public UIButton btnGiay;
	public UIButton btnCoin;
	public UIButton btnRewardVideo;
	public PlayerController playerController;

	/// <summary>
	/// The shared selection record, looked up in Start. loadPlayer reads its texture names and
	/// savePlayer writes them, so it must be assigned before either of them runs.
	/// </summary>
	private UserUsing userUsing;

	public UILabel lblCoin;

	public AoGridController gridAo;
	public GiayGridController gridGiay;
	public TocGridController gridToc;

	/// <summary>
	/// Runs before Start. It clears both GEAnimSystem test flags and, only on platforms that
	/// support it, initializes Unity Ads with test mode off before Start queries IsReady.
	/// </summary>
	void Awake()
	{	
		if(GEAnimSystem.Instance.m_TestMoveIn)
		{
			GEAnimSystem.Instance.m_TestMoveIn = false;
		}
		
		if(GEAnimSystem.Instance.m_TestMoveOut)
		{
			GEAnimSystem.Instance.m_TestMoveOut = false;
		}

		if (UnityEngine.Advertisements.Advertisement.isSupported)
		{
			UnityEngine.Advertisements.Advertisement.Initialize (Constants.GAME_ID, false);
		}
	}

	/// <summary>
	/// Chartboost calls this before it shows a rewarded video. It requests caching for that
	/// location and returns true, so the video may be shown.
	/// </summary>
	private bool shouldDisplayRewardVideo(CBLocation location)
	{
		Chartboost.cacheRewardedVideo(location);
		return true;
	}

	/// <summary>
	/// Chartboost completion handler. It adds a fixed 10 coins whatever the reward argument is, so
	/// a balance of 25 becomes 35, and then refreshes the label.
	/// </summary>
	private void didCompleteRewardedVideo(CBLocation location, int reward)
	{
		UserData.Instance.SetUserCoint(UserData.Instance.GetUserCoint() + 10);
		lblCoin.text = UserData.Instance.GetUserCoint().ToString();
	}
	
	/// <summary>
	/// Removes the handlers that Start added to the static Chartboost events, so they stop calling
	/// into this component once it is destroyed.
	/// </summary>
	void OnDestroy () {
		Chartboost.shouldDisplayRewardedVideo -= this.shouldDisplayRewardVideo;
		Chartboost.didCompleteRewardedVideo -= this.didCompleteRewardedVideo;
	}

	void Start ()
	{
		userUsing = GameObject.Find(Constants.USER_USING).GetComponent<UserUsing>();
		// Applies the saved selection before the label and the handlers are set up.
		loadPlayer();
		lblCoin.text = UserData.Instance.GetUserCoint().ToString();

		Chartboost.shouldDisplayRewardedVideo += this.shouldDisplayRewardVideo;
		Chartboost.didCompleteRewardedVideo += this.didCompleteRewardedVideo;
		
		// The click checks IsReady again, because readiness can change after Start has set the
		// button's visibility. Only a Finished result pays 10 coins; a skipped or failed view pays
		// nothing.
		btnRewardVideo.onClick.Add(new EventDelegate(delegate() {
			
			if (UnityEngine.Advertisements.Advertisement.IsReady()) {
				UnityEngine.Advertisements.Advertisement.Show(Constants.ZONE_ID, new UnityEngine.Advertisements.ShowOptions {
					resultCallback = result => {
						if(result == UnityEngine.Advertisements.ShowResult.Finished) {
							UserData.Instance.SetUserCoint(UserData.Instance.GetUserCoint() + 10);
							lblCoin.text = UserData.Instance.GetUserCoint().ToString();
						}
					}
				});
			}
			
		}));
				
		
		// Back releases the shared selection without saving the edits made here, then starts the
		// transition to the player-choice scene.
		btnBack.onClick.Add(new EventDelegate(delegate() {
			userUsing.Release();
			StartCoroutine(switchScene(Constants.SCENE_CHOOSE_PLAYER));
		}));
		
		// Saving first lets loadPlayer in the next scene see the textures chosen here.
		btnNext.onClick.Add(new EventDelegate(delegate() {
			savePlayer();
			StartCoroutine(switchScene(Constants.SCENE_GAME_PLAY_2));
		}));

		// Undo reapplies what UserUsing last stored, which drops every change made since Start,
		// because this screen only saves when Next is pressed.
		btnUndo.onClick.Add(new EventDelegate(delegate() {
			loadPlayer();
		}));

		// The activity indicator stays up until UnlockAll calls back. If the unlock fails, only
		// the indicator is stopped and the lock button stays visible.
		btnLock.onClick.Add(new EventDelegate(delegate() {
			Handheld.StartActivityIndicator();
			
			UserData.Instance.UnlockAll(delegate (bool isUnlocked) {
				Handheld.StopActivityIndicator();
				
				if(isUnlocked) {
					btnLock.gameObject.SetActive(false);
					// The three grids reload so that newly unlocked items appear.
					gridAo.loadData();
					gridGiay.loadData();
					gridToc.loadData();
				}
			});
		}));

		// These controls animate in at once; showVay brings in btnAo at 0.25 s and btnGiay at 0.5
		// s.
		playerController.GetComponent<GEAnim>().MoveIn();
		btnBack.GetComponent<GEAnim>().MoveIn();
		btnUndo.GetComponent<GEAnim>().MoveIn();
		btnBack.GetComponent<GEAnim>().MoveIn();
		btnNext.GetComponent<GEAnim>().MoveIn();
		btnCoin.GetComponent<GEAnim>().MoveIn();
		btnLock.GetComponent<GEAnim>().MoveIn();
		btnRewardVideo.GetComponent<GEAnim>().MoveIn();
		btnToc.GetComponent<GEAnim>().MoveIn();
		StartCoroutine(showVay());

		// Visibility is decided only here, so an ad that becomes ready later does not reveal the
		// button.
		if (UnityEngine.Advertisements.Advertisement.IsReady()) {
			btnRewardVideo.gameObject.SetActive(true);
		} else {
			btnRewardVideo.gameObject.SetActive(false);
		}	

		// A stored value above zero means everything is already unlocked, so the lock button is
		// hidden. The key defaults to 0 when it is absent.
		int unlockAll = PlayerPrefs.GetInt("com.selteto.unlockall", 0);
		if (unlockAll > 0) {
			btnLock.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Each AnimOutCallback is assigned before its MoveOut, so it is in place when that animation
	/// ends and deactivates its own button. playerController only moves out and gets no callback.
	/// </summary>
	private void hideAllControls() {		
		playerController.GetComponent<GEAnim>().MoveOut();
		btnBack.GetComponent<GEAnim>().AnimOutCallback = delegate() {
			btnBack.gameObject.SetActive(false);
		};
		btnBack.GetComponent<GEAnim>().MoveOut();
		
		btnUndo.GetComponent<GEAnim>().AnimOutCallback = delegate() {
			btnUndo.gameObject.SetActive(false);
		};
		btnUndo.GetComponent<GEAnim>().MoveOut();
		
		
		btnBack.GetComponent<GEAnim>().AnimOutCallback = delegate() {
			btnBack.gameObject.SetActive(false);
		};
		btnBack.GetComponent<GEAnim>().MoveOut();

		btnNext.GetComponent<GEAnim>().AnimOutCallback = delegate() {
			btnNext.gameObject.SetActive(false);
		};
		btnNext.GetComponent<GEAnim>().MoveOut();
		
		btnCoin.GetComponent<GEAnim>().AnimOutCallback = delegate() {
			btnCoin.gameObject.SetActive(false);
		};
		btnCoin.GetComponent<GEAnim>().MoveOut();
		
		btnLock.GetComponent<GEAnim>().AnimOutCallback = delegate() {
			btnLock.gameObject.SetActive(false);
		};
		btnLock.GetComponent<GEAnim>().MoveOut();
		
		btnToc.GetComponent<GEAnim>().AnimOutCallback = delegate() {
			btnToc.gameObject.SetActive(false);
		};
		btnToc.GetComponent<GEAnim>().MoveOut();

		btnAo.GetComponent<GEAnim>().AnimOutCallback = delegate() {
			btnAo.gameObject.SetActive(false);
		};
		btnAo.GetComponent<GEAnim>().MoveOut();

		btnGiay.GetComponent<GEAnim>().AnimOutCallback = delegate() {
			btnGiay.gameObject.SetActive(false);
		};
		btnGiay.GetComponent<GEAnim>().MoveOut();
		
		btnRewardVideo.GetComponent<GEAnim>().AnimOutCallback = delegate() {
			btnRewardVideo.gameObject.SetActive(false);
		};
		btnRewardVideo.GetComponent<GEAnim>().MoveOut();
	}
	
	/// <summary>
	/// The 0.25 s wait gives the out-animations time to play. Loading is asynchronous, and the
	/// coroutine finishes once the scene has loaded.
	/// </summary>
	private IEnumerator switchScene(string scene) {
		hideAllControls();
		yield return new WaitForSeconds(0.25f);
		yield return Application.LoadLevelAsync(scene);
	}

	/// <summary>
	/// First step of the stagger: btnAo moves in 0.25 s after Start, then showGiay waits another
	/// 0.25 s for btnGiay.
	/// </summary>
	private IEnumerator showVay() {
		yield return new WaitForSeconds(0.25f);
		btnAo.GetComponent<GEAnim>().MoveIn();
		StartCoroutine(showGiay());
	}
	
	private IEnumerator showGiay() {
		yield return new WaitForSeconds(0.25f);
		btnGiay.GetComponent<GEAnim>().MoveIn();
	}
	
	/// <summary>
	/// Copies the texture name of each of the nine layers on playerController into UserUsing.
	/// loadPlayer does the reverse through the Helper path lookups.
	/// </summary>
	private void savePlayer() {
		userUsing.Mu = Helper.TryGetName(playerController.mu.mainTexture);
		userUsing.Toc = Helper.TryGetName(playerController.toc.mainTexture);
		userUsing.Kinh = Helper.TryGetName(playerController.kinh.mainTexture);
		userUsing.Rau = Helper.TryGetName(playerController.rau.mainTexture);
		userUsing.Ao = Helper.TryGetName(playerController.ao.mainTexture);
		userUsing.Giay = Helper.TryGetName(playerController.giay.mainTexture);
		userUsing.VatPham = Helper.TryGetName(playerController.vatpham.mainTexture);
		userUsing.Body = Helper.TryGetName(playerController.body.mainTexture);
		userUsing.Hand = Helper.TryGetName(playerController.hand.mainTexture);
	}
	
	/// <summary>
	/// Maps each stored name to a Resources path and applies the loaded texture to the matching
	/// layer. When UserUsing is missing, it only logs and leaves the player unchanged.
	/// </summary>
	private void loadPlayer() {
		if (userUsing != null) {
			playerController.ThayMu(Resources.Load<Texture>(Helper.GetPathOfMu(userUsing.Mu)));
			playerController.ThayToc(Resources.Load<Texture>(Helper.GetPathOfToc(userUsing.Toc)));
			playerController.ThayKinh(Resources.Load<Texture>(Helper.GetPathOfKinh(userUsing.Kinh)));
			playerController.ThayRau(Resources.Load<Texture>(Helper.GetPathOfRau(userUsing.Rau)));
			playerController.ThayAo(Resources.Load<Texture>(Helper.GetPathOfAo(userUsing.Ao)));
			playerController.ThayGiay(Resources.Load<Texture>(Helper.GetPathOfGiay(userUsing.Giay)));
			playerController.ThayVatPham(Resources.Load<Texture>(Helper.GetPathOfVatPham(userUsing.VatPham)));
			playerController.ThayBody(Resources.Load<Texture>(Helper.GetPathOfBody(userUsing.Body)));
			playerController.ThayHand(Resources.Load<Texture>(Helper.GetPathOfHand(userUsing.Hand)));
		}
		else {
			Debug.Log("UserUsing is null");
		}
	}
}
