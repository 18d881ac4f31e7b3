// What the engine's scene and prefab files hold, which the repository doesn't: the objects of each
// scene and prefab, their components, and the values and references of their public fields. No
// game logic. Dialogs and popups are built closed (inactive). Each scene that reads the outfit holds
// an object named UserUsing, so that it opens on its own too; GameObject.Find returns the oldest,
// the one kept from the scene before. The art is missing: every texture is
// a blank placeholder named after its path.
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Names of the item prefabs. Register files each one under Prefabs/ plus its name, such as
	/// Prefabs/itemToc, and Item builds it.
	/// </summary>
	static readonly string[] ITEMS = { "itemToc", "itemAo", "itemGiay", "itemKinh", "itemMu", "itemRau", "itemVatPham" };

	/// <summary>
	/// Must run before the first scene opens, because Engine.LoadLevel refuses a name that has no
	/// builder. A prefab builder is only stored here. Engine.Asset runs it on the first load of its
	/// path and marks what it makes as an asset, which never wakes and is never listed.
	/// Engine.Instantiate runs it again for each copy.
	/// </summary>
	public static void Register() {
		foreach (string item in ITEMS) {
			// The foreach variable is new on each pass, so each builder keeps its own name.
			Engine.RegisterPrefab("Prefabs/" + item, () => Item(item));
		}
		for (int n = 1; n <= 8; n++) {
			// The copy is needed because the for variable is shared across passes: capturing n
			// would give every builder 9, the value n holds once the loop ends.
			int player = n;
			Engine.RegisterPrefab("Prefabs/Player" + player, () => Player(player));
		}
		// A scene builder runs inside Engine.Build, which holds back Awake until the builder
		// returns. So every field set after AddComponent below is in place before its component
		// wakes, whatever the order of the lines.
		Engine.RegisterScene(Constants.SCENE_MAIN, MainScene);
		Engine.RegisterScene(Constants.SCENE_CHOOSE_PLAYER, ChoosePlayerScene);
		Engine.RegisterScene(Constants.SCENE_GAME_PLAY_1, GamePlay1);
		Engine.RegisterScene(Constants.SCENE_GAME_PLAY_2, GamePlay2);
		Engine.RegisterScene(Constants.SCENE_GAME_PLAY_3, GamePlay3);
		// The gallery is registered under a literal name, so a load must pass exactly
		// GalleryScene.
		Engine.RegisterScene("GalleryScene", GalleryScene);
	}

	/// <summary>
	/// Host prints an item's cell with * while the lock child of its ItemController is active.
	/// </summary>
	static GameObject Item(string name) {
		GameObject item = Obj(name, null);
		item.AddComponent<UITexture>();
		item.AddComponent<UIButton>();
		item.AddComponent<GEAnim>();
		item.AddComponent<ItemController>().lock_item = Tex("lock", item, "Textures/lock");
		return item;
	}

	/// <summary>
	/// Character n wears its own hair, skirt, shoes, body and hand; its other parts are empty.
	/// </summary>
	static GameObject Player(int n) {
		// Worked for n = 3: toc loads Helper.GetPathOfToc("h3@2x"), which is
		// Textures/Items/Toc/h3@2x, and giay loads so3@2x. A copy is this builder run again and is
		// named Player3(Clone).
		PlayerController player = Character("Player" + n);
		player.toc.mainTexture = Resources.Load<Texture>(Helper.GetPathOfToc("h" + n + "@2x"));
		player.ao.mainTexture = Resources.Load<Texture>(Helper.GetPathOfAo("s" + n + "@2x"));
		player.giay.mainTexture = Resources.Load<Texture>(Helper.GetPathOfGiay("so" + n + "@2x"));
		player.body.mainTexture = Resources.Load<Texture>(Helper.GetPathOfBody("body" + n + "@2x"));
		player.hand.mainTexture = Resources.Load<Texture>(Helper.GetPathOfHand("hand" + n + "@2x"));
		// Host.Cell reads this badge for a cell that has no ItemController.
		player.lock_item = Tex("lock", player.gameObject, "Textures/lock");
		player.lock_item.gameObject.AddComponent<GEAnim>();
		return player.gameObject;
	}

	/// <summary>
	/// Nine part children, each named after the field it fills and loaded from the empty path. The
	/// gameplay scenes use this for the object named player, and Player uses it for each prefab.
	/// </summary>
	static PlayerController Character(string name) {
		GameObject character = Obj(name, null);
		character.AddComponent<GEAnim>();
		PlayerController player = character.AddComponent<PlayerController>();
		player.body = Tex("body", character, "");
		player.hand = Tex("hand", character, "");
		player.giay = Tex("giay", character, "");
		player.ao = Tex("ao", character, "");
		player.toc = Tex("toc", character, "");
		player.rau = Tex("rau", character, "");
		player.kinh = Tex("kinh", character, "");
		player.mu = Tex("mu", character, "");
		player.vatpham = Tex("vatpham", character, "");
		return player;
	}

	/// <summary>
	/// No UserUsing is built here; the outfit object exists only once a scene that builds one has
	/// opened.
	/// </summary>
	static void MainScene() {
		UIButton btnSound = Button("btnSound", null);
		btnSound.gameObject.AddComponent<UITexture>();
		AudioButtonController sound = btnSound.gameObject.AddComponent<AudioButtonController>();
		sound.textureAudioOn = Resources.Load<Texture>("Textures/audio_on");
		sound.textureAudioOff = Resources.Load<Texture>("Textures/audio_off");
		UIButton btnRate = Button("btnRate", null);
		btnRate.gameObject.AddComponent<AudioSource>();
		btnRate.gameObject.AddComponent<RateButtonController>();
		Button("btnGallery", null).gameObject.AddComponent<GalleryButtonController>();
	}

	static void ChoosePlayerScene() {
		Obj(Constants.USER_USING, null).AddComponent<UserUsing>();
		// This root label is the one the controllers share. The coin popup holds a second lblCoin,
		// which Host prints as pnGetCoin/lblCoin once the popup is open.
		UILabel lblCoin = Label("lblCoin", null, "");
		BuyCoinController buyCoin = CoinPopup();
		ChoosePlayerController choose = Obj(Constants.SCENE_CHOOSE_PLAYER, null).AddComponent<ChoosePlayerController>();
		// Whatever is placed under the grid counts as in a grid for Host, which lists it as a cell
		// rather than as a character or a button.
		choose.scrollView = Obj("scrollView", null).AddComponent<UIScrollView>();
		choose.gridChoosePlayer = Grid("gridChoosePlayer", choose.scrollView.gameObject);
		choose.lblCoin = lblCoin;
		choose.btnHome = Button("btnHome", null);
		// Ties btnCoin to this popup and to the root lblCoin, not to the popup's own label.
		choose.btnCoin = CoinButton(lblCoin, buyCoin);
		choose.unlockItem = UnlockDialog();
	}

	static void GamePlay1() {
		Obj(Constants.USER_USING, null).AddComponent<UserUsing>();
		UILabel lblCoin = Label("lblCoin", null, "");
		BuyCoinController buyCoin = CoinPopup();
		UnlockItemController unlock = UnlockDialog();
		// The one character that the grids and surprise buttons dress. Host prints it because it
		// is not under a grid.
		PlayerController player = Character("player");
		UIPanel pnRoot = Obj("pnRoot", null).AddComponent<UIPanel>();
		Shop toc = new Shop(pnRoot, "Toc", player, lblCoin, buyCoin);
		Shop ao = new Shop(pnRoot, "Ao", player, lblCoin, buyCoin);
		Shop giay = new Shop(pnRoot, "Giay", player, lblCoin, buyCoin);

		Gameplay1Controller play = Obj(Constants.SCENE_GAME_PLAY_1, null).AddComponent<Gameplay1Controller>();
		play.playerController = player;
		play.lblCoin = lblCoin;
		play.btnCoin = CoinButton(lblCoin, buyCoin);
		play.btnBack = Button("btnBack", null);
		play.btnNext = Button("btnNext", null);
		play.btnUndo = Button("btnUndo", null);
		play.btnLock = Button("btnLock", null);
		play.btnRewardVideo = Button("btnRewardVideo", null);

		// Each grid controller goes on the grid object its Shop made, and all of them share the
		// character and the single hidden unlock dialog.
		play.gridToc = toc.grid.AddComponent<TocGridController>();
		play.gridToc.scrollView = toc.scrollView;
		play.gridToc.playerController = player;
		play.gridToc.unlockController = unlock;
		play.gridAo = ao.grid.AddComponent<AoGridController>();
		play.gridAo.scrollView = ao.scrollView;
		play.gridAo.playerController = player;
		play.gridAo.unlockController = unlock;
		play.gridGiay = giay.grid.AddComponent<GiayGridController>();
		play.gridGiay.scrollView = giay.scrollView;
		play.gridGiay.playerController = player;
		play.gridGiay.unlockController = unlock;

		// Each tab gets all three wrap panels plus its own wrap child and surprise button.
		play.btnToc = Button("btnToc", null);
		TocButtonController tabToc = play.btnToc.gameObject.AddComponent<TocButtonController>();
		tabToc.pnRoot = pnRoot;
		tabToc.pn_TocShop_Wrap = toc.wrap;
		tabToc.pn_AoShop_Wrap = ao.wrap;
		tabToc.pn_GiayShop_Wrap = giay.wrap;
		tabToc.pnTocWrapChild = toc.wrapChild;
		tabToc.btnSusprite = toc.surprise;
		play.btnAo = Button("btnAo", null);
		AoButtonController tabAo = play.btnAo.gameObject.AddComponent<AoButtonController>();
		tabAo.pnRoot = pnRoot;
		tabAo.pn_TocShop_Wrap = toc.wrap;
		tabAo.pn_AoShop_Wrap = ao.wrap;
		tabAo.pn_GiayShop_Wrap = giay.wrap;
		tabAo.pnAoWrapChild = ao.wrapChild;
		tabAo.btnSusprite = ao.surprise;
		play.btnGiay = Button("btnGiay", null);
		GiayButtonController tabGiay = play.btnGiay.gameObject.AddComponent<GiayButtonController>();
		tabGiay.pnRoot = pnRoot;
		tabGiay.pn_TocShop_Wrap = toc.wrap;
		tabGiay.pn_AoShop_Wrap = ao.wrap;
		tabGiay.pn_GiayShop_Wrap = giay.wrap;
		tabGiay.pnGiayWrapChild = giay.wrapChild;
		tabGiay.btnSusprite = giay.surprise;
	}

	static void GamePlay2() {
		Obj(Constants.USER_USING, null).AddComponent<UserUsing>();
		UILabel lblCoin = Label("lblCoin", null, "");
		BuyCoinController buyCoin = CoinPopup();
		UnlockItemController unlock = UnlockDialog();
		PlayerController player = Character("player");
		UIPanel pnRoot = Obj("pnRoot", null).AddComponent<UIPanel>();
		Shop kinh = new Shop(pnRoot, "Kinh", player, lblCoin, buyCoin);
		Shop mu = new Shop(pnRoot, "Mu", player, lblCoin, buyCoin);
		Shop rau = new Shop(pnRoot, "Rau", player, lblCoin, buyCoin);
		Shop vatPham = new Shop(pnRoot, "VatPham", player, lblCoin, buyCoin);
		// One rate popup serves all four tabs. Each tab is handed it below as pnRate, with its own
		// grid controller as ctrl.
		UIPanel pnRate = RatePopup();

		Gameplay2Controller play = Obj(Constants.SCENE_GAME_PLAY_2, null).AddComponent<Gameplay2Controller>();
		play.playerController = player;
		play.lblCoin = lblCoin;
		play.btnCoin = CoinButton(lblCoin, buyCoin);
		play.btnBack = Button("btnBack", null);
		play.btnNext = Button("btnNext", null);
		play.btnUndo = Button("btnUndo", null);
		play.btnLock = Button("btnLock", null);
		play.btnRewardVideo = Button("btnRewardVideo", null);

		play.gridKinh = kinh.grid.AddComponent<KinhGridController>();
		// These grid controllers also take the UIGrid itself, read back from the object that Shop
		// built with Grid.
		play.gridKinh.grid = kinh.grid.GetComponent<UIGrid>();
		play.gridKinh.scrollView = kinh.scrollView;
		play.gridKinh.playerController = player;
		play.gridKinh.unlockController = unlock;
		play.gridMu = mu.grid.AddComponent<MuGridController>();
		play.gridMu.grid = mu.grid.GetComponent<UIGrid>();
		play.gridMu.scrollView = mu.scrollView;
		play.gridMu.playerController = player;
		play.gridMu.unlockController = unlock;
		play.gridRau = rau.grid.AddComponent<RauGridController>();
		play.gridRau.grid = rau.grid.GetComponent<UIGrid>();
		play.gridRau.scrollView = rau.scrollView;
		play.gridRau.playerController = player;
		play.gridRau.unlockController = unlock;
		play.gridVP = vatPham.grid.AddComponent<VatPhamGridController>();
		play.gridVP.grid = vatPham.grid.GetComponent<UIGrid>();
		play.gridVP.scrollView = vatPham.scrollView;
		play.gridVP.playerController = player;
		play.gridVP.unlockController = unlock;

		// Typed names differ from the parts here: btnKhuyenTai holds the Kinh tab, btnMoi the Rau
		// tab and btnVi the VatPham tab.
		play.btnKhuyenTai = Button("btnKhuyenTai", null);
		KinhButtonController tabKinh = play.btnKhuyenTai.gameObject.AddComponent<KinhButtonController>();
		tabKinh.pnRoot = pnRoot;
		tabKinh.pn_KinhShop_Wrap = kinh.wrap;
		tabKinh.pn_MuShop_Wrap = mu.wrap;
		tabKinh.pn_RauShop_Wrap = rau.wrap;
		tabKinh.pn_VatPhamShop_Wrap = vatPham.wrap;
		tabKinh.pnKinhWrapChild = kinh.wrapChild;
		tabKinh.btnSusprite = kinh.surprise;
		tabKinh.pnRate = pnRate;
		tabKinh.ctrl = play.gridKinh;
		play.btnMu = Button("btnMu", null);
		MuButtonController tabMu = play.btnMu.gameObject.AddComponent<MuButtonController>();
		tabMu.pnRoot = pnRoot;
		tabMu.pn_KinhShop_Wrap = kinh.wrap;
		tabMu.pn_MuShop_Wrap = mu.wrap;
		tabMu.pn_RauShop_Wrap = rau.wrap;
		tabMu.pn_VatPhamShop_Wrap = vatPham.wrap;
		tabMu.pnMuWrapChild = mu.wrapChild;
		tabMu.btnSusprite = mu.surprise;
		tabMu.pnRate = pnRate;
		tabMu.ctrl = play.gridMu;
		play.btnMoi = Button("btnMoi", null);
		RauButtonController tabRau = play.btnMoi.gameObject.AddComponent<RauButtonController>();
		tabRau.pnRoot = pnRoot;
		tabRau.pn_KinhShop_Wrap = kinh.wrap;
		tabRau.pn_MuShop_Wrap = mu.wrap;
		tabRau.pn_RauShop_Wrap = rau.wrap;
		tabRau.pn_VatPhamShop_Wrap = vatPham.wrap;
		tabRau.pnRauWrapChild = rau.wrapChild;
		tabRau.btnSusprite = rau.surprise;
		tabRau.pnRate = pnRate;
		tabRau.ctrl = play.gridRau;
		play.btnVi = Button("btnVi", null);
		VatPhamButtonController tabVatPham = play.btnVi.gameObject.AddComponent<VatPhamButtonController>();
		tabVatPham.pnRoot = pnRoot;
		tabVatPham.pn_KinhShop_Wrap = kinh.wrap;
		tabVatPham.pn_MuShop_Wrap = mu.wrap;
		tabVatPham.pn_RauShop_Wrap = rau.wrap;
		tabVatPham.pn_VatPhamShop_Wrap = vatPham.wrap;
		tabVatPham.pnVatphamWrapChild = vatPham.wrapChild;
		tabVatPham.btnSusprite = vatPham.surprise;
		tabVatPham.pnRate = pnRate;
		tabVatPham.ctrl = play.gridVP;
	}

	/// <summary>
	/// The only dialog built open: Confirm stays active, so btnYes and btnNo can be typed at once.
	/// </summary>
	static void GamePlay3() {
		GameObject dialog = Obj("Confirm", null);
		dialog.AddComponent<GEAnim>();
		Confirm confirm = dialog.AddComponent<Confirm>();
		Label("lblConfirm", dialog, "Open the gallery?");
		confirm.btnYes = Button("btnYes", dialog);
		confirm.btnNo = Button("btnNo", dialog);
	}

	static void GalleryScene() {
		GalleryController gallery = Obj("GalleryScene", null).AddComponent<GalleryController>();
		gallery.scroll = Obj("scroll", null).AddComponent<UIScrollView>();
		// Host lists the grid's children as cells. A cell with no lock badge prints its picture's
		// size, so a 200 by 300 picture gives NAME 200x300.
		gallery.grid = Grid("gridGallery", gallery.scroll.gameObject);
		gallery.btnBack = Button("btnBack", null);
	}

	/// <summary>
	/// A part's shop: a wrap panel holding a wrap child, which holds the part's grid and its surprise
	/// button, named after the part.
	/// </summary>
	class Shop {
		/// <summary>
		/// Set once by the constructor. The scene builders pass them on to the grid controllers and
		/// tabs.
		/// </summary>
		public readonly UIPanel wrap;
		public readonly UIPanel wrapChild;
		public readonly UIScrollView scrollView;
		public readonly GameObject grid;
		public readonly UIButton surprise;

		/// <summary>
		/// For part Kinh this builds pn_KinhShop_Wrap under pnRoot, then pnKinhWrapChild inside it
		/// holding the scroll view, gridKinh and a surprise button named Kinh.
		/// </summary>
		public Shop(UIPanel pnRoot, string part, PlayerController player, UILabel lblCoin, BuyCoinController buyCoin) {
			wrap = Obj("pn_" + part + "Shop_Wrap", pnRoot.gameObject).AddComponent<UIPanel>();
			GameObject child = Obj("pn" + part + "WrapChild", wrap.gameObject);
			wrapChild = child.AddComponent<UIPanel>();
			child.AddComponent<GEAnim>();
			scrollView = child.AddComponent<UIScrollView>();
			grid = Grid("grid" + part, child).gameObject;
			surprise = Button(part, child);
			SuspriceButtonController susprice = surprise.gameObject.AddComponent<SuspriceButtonController>();
			susprice.playerController = player;
			susprice.lblCoin = lblCoin;
			susprice.buyCoin = buyCoin;
		}
	}

	/// <summary>
	/// The five coin buttons are named for the amounts UserData.BuyCoin accepts; it fails any other
	/// amount.
	/// </summary>
	static BuyCoinController CoinPopup() {
		GameObject popup = Obj("pnGetCoin", null);
		popup.AddComponent<UIPanel>();
		popup.AddComponent<GEAnim>();
		BuyCoinController buyCoin = popup.AddComponent<BuyCoinController>();
		buyCoin.lblCoin = Label("lblCoin", popup, "");
		buyCoin.Coin140 = Button("Coin140", popup);
		buyCoin.Coin410 = Button("Coin410", popup);
		buyCoin.Coin900 = Button("Coin900", popup);
		buyCoin.Coin2000 = Button("Coin2000", popup);
		buyCoin.Coin10000 = Button("Coin10000", popup);
		buyCoin.btnStore = Button("btnStore", popup);
		buyCoin.black = Button("black", popup);
		// Hidden inside Engine.Build, so these controllers are skipped as inactive when the
		// builder returns and wake only when the popup is first shown. Until then its buttons
		// cannot be typed, because GameObject.Find skips inactive objects.
		popup.SetActive(false);
		return buyCoin;
	}

	static UIButton CoinButton(UILabel lblCoin, BuyCoinController buyCoin) {
		UIButton btnCoin = Button("btnCoin", null);
		MoreCoinButtonController moreCoin = btnCoin.gameObject.AddComponent<MoreCoinButtonController>();
		// Relies on CoinPopup putting the UIPanel on the same object as BuyCoinController.
		moreCoin.pnGetCoinPopup = buyCoin.GetComponent<UIPanel>();
		moreCoin.lblCoin = lblCoin;
		return btnCoin;
	}

	/// <summary>
	/// One per gameplay scene, shared by every grid controller, and hidden like the coin popup.
	/// </summary>
	static UnlockItemController UnlockDialog() {
		GameObject dialog = Obj("pnUnlock", null);
		dialog.AddComponent<UIPanel>();
		dialog.AddComponent<GEAnim>();
		UnlockItemController unlock = dialog.AddComponent<UnlockItemController>();
		unlock.lblWhatUnlock = Label("lblWhatUnlock", dialog, "");
		unlock.btnUnlockIt = Button("btnUnlockIt", dialog);
		unlock.btnUnlockAll = Button("btnUnlockAll", dialog);
		unlock.btnClose = Button("btnClose", dialog);
		dialog.SetActive(false);
		return unlock;
	}

	/// <summary>
	/// Returns the panel. RateHelper.ShowRate gets the RateController back from it with
	/// GetComponent, so both must stay on this object.
	/// </summary>
	static UIPanel RatePopup() {
		GameObject popup = Obj("pnRate", null);
		UIPanel pnRate = popup.AddComponent<UIPanel>();
		RateController rate = popup.AddComponent<RateController>();
		rate.lblTitle = Label("lblTitle", popup, "");
		rate.lblBody = Label("lblBody", popup, "");
		rate.btnYes = Button("btnYes", popup);
		rate.btnNo = Button("btnNo", popup);
		// The link is also the PlayerPrefs key that ShowRate reads: the popup shows only while
		// that key holds 0.
		rate.link = Constants.RATE_APP;
		rate.title = "Rate us";
		rate.detail = "Rate the game to unlock this part?";
		popup.SetActive(false);
		return pnRate;
	}

	/// <summary>
	/// An object with no parent is a root, which Engine destroys on the next level load unless it
	/// is kept; children go with their root.
	/// </summary>
	static GameObject Obj(string name, GameObject parent) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		return go;
	}

	static UIButton Button(string name, GameObject parent) {
		GameObject go = Obj(name, parent);
		go.AddComponent<GEAnim>();
		return go.AddComponent<UIButton>();
	}

	static UILabel Label(string name, GameObject parent, string text) {
		UILabel label = Obj(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Host prints a part by its texture's name, or - when the load gives none.
	/// </summary>
	static UITexture Tex(string name, GameObject parent, string path) {
		UITexture texture = Obj(name, parent).AddComponent<UITexture>();
		texture.mainTexture = Resources.Load<Texture>(path);
		return texture;
	}

	static UIGrid Grid(string name, GameObject parent) {
		GameObject go = Obj(name, parent);
		go.AddComponent<GEAnim>();
		return go.AddComponent<UIGrid>();
	}
}
