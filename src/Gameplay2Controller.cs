/*
 * Runs the second dressing screen. Start finds the shared UserUsing object, applies its textures,
 * shows the coin total, wires the buttons and animates the controls in. Both Back and Next save
 * the current textures into UserUsing before switchScene, so edits made here carry over in either
 * direction. Rewarded videos from Chartboost or Unity Ads each add 10 coins. A successful
 * UnlockAll hides the lock button and reloads the Kinh, Mu, Rau and VatPham grids, and the Vi,
 * KhuyenTai and Moi buttons follow btnMu in steps of 0.25 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ChartboostSDK;

public class Gameplay2Controller : MonoBehaviour {
	public UIButton btnBack;
	public UIButton btnNext;
	public UIButton btnUndo;
	public UIButton btnLock;
	public UIButton btnMu;
	public UIButton btnVi;
	public UIButton btnKhuyenTai;
	public UIButton btnMoi;
	public UIButton btnCoin;
	public UIButton btnRewardVideo;
	public PlayerController playerController;
	
	/// <summary>
	/// Assigned in Start and used by loadPlayer and savePlayer; Undo returns to whatever it held
	/// when it was last saved.
	/// </summary>
	private UserUsing userUsing;

	public KinhGridController gridKinh;
	public MuGridController gridMu;
	public RauGridController gridRau;
	public VatPhamGridController gridVP;
	public UILabel lblCoin;

	/// <summary>
	/// Before Start, clears both GEAnimSystem test flags and initializes Unity Ads with test mode
	/// off, only where the platform supports it.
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
	/// Answers the Chartboost display query by caching a video for the location and returning true,
	/// which allows the video.
	/// </summary>
	private bool shouldDisplayRewardVideo(CBLocation location)
	{
		Chartboost.cacheRewardedVideo(location);
		return true;
	}
	
	/// <summary>
	/// Pays a fixed 10 coins on every Chartboost completion regardless of the reward value, for
	/// example 40 becomes 50, then updates lblCoin.
	/// </summary>
	private void didCompleteRewardedVideo(CBLocation location, int reward)
	{
		UserData.Instance.SetUserCoint(UserData.Instance.GetUserCoint() + 10);
		lblCoin.text = UserData.Instance.GetUserCoint().ToString();
	}

	/// <summary>
	/// Detaches the handlers that Start attached, so the static Chartboost events no longer reach
	/// this component after it is destroyed.
	/// </summary>
	void OnDestroy () {
		Chartboost.shouldDisplayRewardedVideo -= this.shouldDisplayRewardVideo;
		Chartboost.didCompleteRewardedVideo -= this.didCompleteRewardedVideo;
	}

	void Start ()
	{
		userUsing = GameObject.Find(Constants.USER_USING).GetComponent<UserUsing>();
		// The player shows the stored selection before any button can be pressed.
		loadPlayer();
		lblCoin.text = UserData.Instance.GetUserCoint().ToString();

		Chartboost.shouldDisplayRewardedVideo += this.shouldDisplayRewardVideo;
		Chartboost.didCompleteRewardedVideo += this.didCompleteRewardedVideo;
		
		// Readiness is checked again at click time, since it may have changed after Start. The
		// coins are paid only when the result is Finished.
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

		// Back saves before it leaves, so the edits made here reach SCENE_GAME_PLAY_1, whose
		// loadPlayer applies them.
		btnBack.onClick.Add(new EventDelegate(delegate() {
			savePlayer();
			StartCoroutine(switchScene(Constants.SCENE_GAME_PLAY_1));
		}));
		
		// Saving first passes the current textures on to the third scene through UserUsing.
		btnNext.onClick.Add(new EventDelegate(delegate() {
			savePlayer();
			StartCoroutine(switchScene(Constants.SCENE_GAME_PLAY_3));
		}));

		// Undo reloads the last saved textures and drops any edits since Start or the last save.
		btnUndo.onClick.Add(new EventDelegate(delegate() {
			loadPlayer();
		}));

		// The indicator runs until UnlockAll calls back. On failure the button remains, and only
		// the indicator stops.
		btnLock.onClick.Add(new EventDelegate(delegate() {
			Handheld.StartActivityIndicator();
			
			UserData.Instance.UnlockAll(delegate (bool isUnlocked) {
				Handheld.StopActivityIndicator();
				
				if(isUnlocked) {
					btnLock.gameObject.SetActive(false);
					// The four grids reload so that newly unlocked items become selectable.
					gridKinh.loadData();
					gridMu.loadData();
					gridRau.loadData();
					gridVP.loadData();
				}
			});
		}));
		
		// btnMu animates in and is activated right away; showVi then chains the other three
		// category buttons.
		btnBack.GetComponent<GEAnim>().MoveIn();
		btnUndo.GetComponent<GEAnim>().MoveIn();
		btnBack.GetComponent<GEAnim>().MoveIn();
		btnNext.GetComponent<GEAnim>().MoveIn();
		btnCoin.GetComponent<GEAnim>().MoveIn();
		btnLock.GetComponent<GEAnim>().MoveIn();
		btnRewardVideo.GetComponent<GEAnim>().MoveIn();
		btnMu.GetComponent<GEAnim>().MoveIn();
		btnMu.gameObject.SetActive(true);
		StartCoroutine(showVi());
		// The reward button's visibility is fixed at this moment from IsReady and is not checked
		// again later.
		if (UnityEngine.Advertisements.Advertisement.IsReady()) {
			btnRewardVideo.gameObject.SetActive(true);
		} else {
			btnRewardVideo.gameObject.SetActive(false);
		}

		// A positive stored value means everything is already unlocked, so the lock button is
		// hidden; the value is 0 when unset.
		int unlockAll = PlayerPrefs.GetInt("com.selteto.unlockall", 0);
		if (unlockAll > 0) {
			btnLock.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Each step waits 0.25 s, animates one button in, activates it and starts the next, so Vi
	/// appears at 0.25 s, KhuyenTai at 0.5 s and Moi at 0.75 s after Start.
	/// </summary>
	private IEnumerator showVi() {
		yield return new WaitForSeconds(0.25f);
		btnVi.GetComponent<GEAnim>().MoveIn();
		btnVi.gameObject.SetActive(true);
		StartCoroutine(showKhuyenTai());
	}
	
	private IEnumerator showKhuyenTai() {
		yield return new WaitForSeconds(0.25f);
		btnKhuyenTai.GetComponent<GEAnim>().MoveIn();
		btnKhuyenTai.gameObject.SetActive(true);
		StartCoroutine(showMoi());
	}
	
	private IEnumerator showMoi() {
		yield return new WaitForSeconds(0.25f);
		btnMoi.GetComponent<GEAnim>().MoveIn();
		btnMoi.gameObject.SetActive(true);
	}

	/// <summary>
	/// Assigns every callback before its MoveOut, so each button deactivates itself when its
	/// out-animation finishes.
	/// </summary>
	private void hideAllControls() {

		btnRewardVideo.GetComponent<GEAnim>().AnimOutCallback = delegate() {
			btnRewardVideo.gameObject.SetActive(false);
		};
		btnRewardVideo.GetComponent<GEAnim>().MoveOut();


		btnBack.GetComponent<GEAnim>().AnimOutCallback = delegate() {
			btnBack.gameObject.SetActive(false);
		};
		btnBack.GetComponent<GEAnim>().MoveOut();

		btnUndo.GetComponent<GEAnim>().AnimOutCallback = delegate() {
			btnUndo.gameObject.SetActive(false);
		};
		btnUndo.GetComponent<GEAnim>().MoveOut();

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

		btnKhuyenTai.GetComponent<GEAnim>().AnimOutCallback = delegate() {
			btnKhuyenTai.gameObject.SetActive(false);
		};
		btnKhuyenTai.GetComponent<GEAnim>().MoveOut();

		btnMu.GetComponent<GEAnim>().AnimOutCallback = delegate() {
			btnMu.gameObject.SetActive(false);
		};
		btnMu.GetComponent<GEAnim>().MoveOut();

		btnMoi.GetComponent<GEAnim>().AnimOutCallback = delegate() {
			btnMoi.gameObject.SetActive(false);
		};
		btnMoi.GetComponent<GEAnim>().MoveOut();
		
		btnVi.GetComponent<GEAnim>().AnimOutCallback = delegate() {
			btnVi.gameObject.SetActive(false);
		};
		btnVi.GetComponent<GEAnim>().MoveOut();
	}
	
	/// <summary>
	/// Waits a full second, longer than the first screen's 0.25 s, so the out-animations can
	/// finish. The load then runs asynchronously until the scene is ready.
	/// </summary>
	private IEnumerator switchScene(string scene) {
		hideAllControls();
		yield return new WaitForSeconds(1f);
		yield return Application.LoadLevelAsync(scene);
	}
	
	/// <summary>
	/// Writes the nine layer texture names from playerController into UserUsing, the inverse of
	/// loadPlayer.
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
	/// Loads each stored name's texture from Resources through the Helper path for its layer and
	/// applies it. Without UserUsing it only logs and changes nothing.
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
