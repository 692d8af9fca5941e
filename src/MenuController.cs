/*
 * Runs the in-game escape menu and text-entry confirmation. Each frame, Update toggles hitEscape
 * on the Escape key and shows or hides exitObject from it. While the menu is hidden, Update also
 * resets it to exitMenu with every submenu off. UI handlers set isTyping and one or more action
 * flags. Pressing Return while typing then calls the matching NationGame, NationPainter, GameSaver
 * or MapController method for each set flag and clears them.
 */
using App.Strings;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour
{
	/// <summary>
	/// True shows exitObject. Because it starts true, the first Update shows the menu as soon as
	/// the scene loads.
	/// </summary>
	public bool hitEscape = true;

	public GameObject exitObject;

	public GameObject exitMenu;

	public GameObject saveMenu;

	public GameObject loadMenu;

	public GameObject weightMenu;

	public SaveLoadMenu load;

	public CameraController cam;

	/// <summary>
	/// Gate for Return: the action flags are acted on only while this is true. stopMove sets it,
	/// and startMove, PauseTyping, DisableTyping and end clear it.
	/// </summary>
	public bool isTyping;

	/// <summary>
	/// Each of these marks which entry Return should confirm. Several can be set at once, and each
	/// is cleared only after its action runs or by its own stop or clear handler.
	/// </summary>
	public bool isCreating;

	public bool isRenaming;

	public bool isLeadering;

	public bool isSaving;

	public bool isCitying;

	/// <summary>
	/// Targets called from Update when Return confirms an entry.
	/// </summary>
	public NationGame card;

	public NationPainter brush;

	public GameSaver save;

	public MapController tileMan;

	/// <summary>
	/// Swaps exitMenu for saveMenu. This only lasts while hitEscape is true, because Update resets
	/// the submenus every frame while it is false.
	/// </summary>
	public void ShowSaveMenu()
	{
		saveMenu.SetActive(true);
		exitMenu.SetActive(false);
	}

	public void MainMenu()
	{
		SceneManager.LoadScene(StringTable.gfp());
	}

	public void ReloadLevel()
	{
		SceneManager.LoadScene(StringTable.gfr());
	}

	public void stopCreate()
	{
		isCreating = false;
	}

	public void startRenaming()
	{
		isRenaming = true;
	}

	public void stopRenaming()
	{
		isRenaming = false;
	}

	public void BeginRenameEdit()
	{
		isRenaming = true;
	}

	public void BeginSaveEntry()
	{
		isSaving = true;
	}

	public void LoadOptionsScene()
	{
		SceneManager.LoadScene(StringTable.gfs());
	}

	/// <summary>
	/// Rebuilds the save list before showing it, so files written since the last refresh appear.
	/// Load, ShowLoadScreen, ShowLoadPanel and ShowLoadOverlay take the same steps.
	/// </summary>
	public void ShowLoadMenu()
	{
		load.RefreshLoadList();
		loadMenu.SetActive(true);
		exitMenu.SetActive(false);
	}

	public void Exit()
	{
		Application.Quit();
	}

	public void CancelSaveInput()
	{
		isSaving = false;
	}

	public void Save()
	{
		saveMenu.SetActive(true);
		exitMenu.SetActive(false);
	}

	/// <summary>
	/// Only clears hitEscape. The next Update then hides exitObject and puts exitMenu back as the
	/// visible submenu.
	/// </summary>
	public void Resume()
	{
		hitEscape = false;
	}

	private void Update()
	{
		// Escape flips the state, so one press closes an open menu and the next press reopens it.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			hitEscape = !hitEscape;
		}
		if (hitEscape)
		{
			exitObject.SetActive(true);
		}
		else
		{
			exitObject.SetActive(false);
			exitMenu.SetActive(true);
			saveMenu.SetActive(false);
			loadMenu.SetActive(false);
			weightMenu.SetActive(false);
		}
		// Return does nothing unless typing is active. Otherwise every set flag below is handled
		// in turn, in the order create, rename, leader, save, city, so one press can run several
		// actions.
		if (!isTyping || !Input.GetKeyDown(KeyCode.Return))
		{
			return;
		}
		if (isCreating)
		{
			card.NewNation();
			isCreating = false;
		}
		if (isRenaming)
		{
			brush.editNationNameButton();
			isRenaming = false;
		}
		if (isLeadering)
		{
			brush.editLeaderButton();
			isLeadering = false;
		}
		if (isSaving)
		{
			save.SaveGame();
			isSaving = false;
		}
		if (isCitying)
		{
			tileMan.NameCity();
			isCitying = false;
		}
		// isTyping is cleared after any Return while typing, even when no flag was set. A later
		// entry therefore needs stopMove again.
		print(StringTable.gft());
		isTyping = false;
	}

	public void EnableCityNaming()
	{
		isCitying = true;
	}

	public void QuitApp()
	{
		Application.Quit();
	}

	public void BeginLeaderEdit()
	{
		isLeadering = true;
	}

	public void BeginSaveInput()
	{
		isSaving = true;
	}

	public void startMove()
	{
		isTyping = false;
	}

	public void stopLeadering()
	{
		isLeadering = false;
	}

	public void LoadNewGameScene()
	{
		SceneManager.LoadScene(StringTable.gfu());
	}

	public void startLeadering()
	{
		isLeadering = true;
	}

	public void ClearRenaming()
	{
		isRenaming = false;
	}

	public void QuitRequest()
	{
		Application.Quit();
	}

	public void PauseTyping()
	{
		isTyping = false;
	}

	public void ExitGame()
	{
		Application.Quit();
	}

	public void startCitying()
	{
		isCitying = true;
	}

	public void ShowWeightMenu()
	{
		weightMenu.SetActive(true);
		exitMenu.SetActive(false);
	}

	public void OpenWeightMenu()
	{
		weightMenu.SetActive(true);
		exitMenu.SetActive(false);
	}

	public void ClearCreating()
	{
		isCreating = false;
	}

	public void Load()
	{
		load.RefreshLoadList();
		loadMenu.SetActive(true);
		exitMenu.SetActive(false);
	}

	public void DisableTyping()
	{
		isTyping = false;
	}

	public void EndRenameEdit()
	{
		isRenaming = false;
	}

	public void end()
	{
		isTyping = false;
	}

	public void startSaving()
	{
		isSaving = true;
	}

	public void EnableSaveEntry()
	{
		isSaving = true;
	}

	public void ShowSaveScreen()
	{
		saveMenu.SetActive(true);
		exitMenu.SetActive(false);
	}

	public void ResumeGame()
	{
		hitEscape = false;
	}

	public void CancelCreate()
	{
		isCreating = false;
	}

	public void ShowSaveOverlay()
	{
		saveMenu.SetActive(true);
		exitMenu.SetActive(false);
	}

	public void CancelCityNaming()
	{
		isCitying = false;
	}

	public void ClearSaveFlag()
	{
		isSaving = false;
	}

	public void startCreate()
	{
		isCreating = true;
	}

	public void stopSaving()
	{
		isSaving = false;
	}

	public void EndSaveEdit()
	{
		isSaving = false;
	}

	public void ShowLoadScreen()
	{
		load.RefreshLoadList();
		loadMenu.SetActive(true);
		exitMenu.SetActive(false);
	}

	public void CancelRenameEdit()
	{
		isRenaming = false;
	}

	public void ClearEscapeMenu()
	{
		hitEscape = false;
	}

	public void EnableRenameEdit()
	{
		isRenaming = true;
	}

	public void EndCreateEdit()
	{
		isCreating = false;
	}

	public void BeginCreateEdit()
	{
		isCreating = true;
	}

	/// <summary>
	/// Returns from any submenu to exitMenu without changing hitEscape.
	/// </summary>
	public void Back()
	{
		loadMenu.SetActive(false);
		saveMenu.SetActive(false);
		weightMenu.SetActive(false);
		exitMenu.SetActive(true);
	}

	public void CloseEscapeMenu()
	{
		hitEscape = false;
	}

	public void DismissEscapeMenu()
	{
		hitEscape = false;
	}

	public void EnableLeaderEdit()
	{
		isLeadering = true;
	}

	public void ResetSaveFlag()
	{
		isSaving = false;
	}

	public void ResetRenameFlag()
	{
		isRenaming = false;
	}

	public void ResetCreateFlag()
	{
		isCreating = false;
	}

	/// <summary>
	/// Despite its name, this turns typing on, which arms the Return handling in Update.
	/// </summary>
	public void stopMove()
	{
		isTyping = true;
	}

	public void ShowWeights()
	{
		weightMenu.SetActive(true);
		exitMenu.SetActive(false);
	}

	public void ShowLoadPanel()
	{
		load.RefreshLoadList();
		loadMenu.SetActive(true);
		exitMenu.SetActive(false);
	}

	public void ShowLoadOverlay()
	{
		load.RefreshLoadList();
		loadMenu.SetActive(true);
		exitMenu.SetActive(false);
	}

	public void stopCitying()
	{
		isCitying = false;
	}

	public void Weights()
	{
		weightMenu.SetActive(true);
		exitMenu.SetActive(false);
	}

	public void DisplayWeightMenu()
	{
		weightMenu.SetActive(true);
		exitMenu.SetActive(false);
	}

	public void LoadCampaignScene()
	{
		SceneManager.LoadScene(StringTable.gfx());
	}

	public void CloseGame()
	{
		Application.Quit();
	}
}
