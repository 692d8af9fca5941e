/*
 * Drives the main menu. Its button handlers either load a scene whose name comes from the string
 * table or switch which of three panels is visible. The panel handlers call SetActive on the panel
 * references directly, so all three must be assigned in the inspector. On Android and iPhone
 * players, Start logs a table message and quits at once, so the menu only stays open on other
 * platforms.
 */
using App.Strings;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuController : MonoBehaviour
{
	/// <summary>
	/// The three panels this controller switches between; the main panel is normally shown alone or
	/// swapped with one of the other two.
	/// </summary>
	public GameObject newGamePanel;
	public GameObject loadGamePanel;
	public GameObject mainMenuPanel;

	/// <summary>
	/// Loading a scene by name replaces the current scene, so this controller goes away with it.
	/// The name must match a scene included in the build.
	/// </summary>
	public void LoadTutorialScene()
	{
		SceneManager.LoadScene(StringTable.ggi());
	}

	public void Exit()
	{
		Application.Quit();
	}

	public void LoadEuropeScene()
	{
		SceneManager.LoadScene(StringTable.ggj());
	}

	public void LoadAmericasScene()
	{
		SceneManager.LoadScene(StringTable.ggk());
	}

	/// <summary>
	/// Hides the main panel and shows the load panel; the new-game panel is left as it was.
	/// OpenLoadGamePanel and OpenLoadGameView do the same.
	/// </summary>
	public void loadGames()
	{
		mainMenuPanel.SetActive(false);
		loadGamePanel.SetActive(true);
	}

	public void QuitToDesktop()
	{
		Application.Quit();
	}

	/// <summary>
	/// Goes back to the main panel by hiding both sub-panels. Back, ShowMainPanelOnly,
	/// ResetToMainPanel and RestoreMainPanel take the same three steps.
	/// </summary>
	public void ReturnToMenuPanels()
	{
		mainMenuPanel.SetActive(true);
		newGamePanel.SetActive(false);
		loadGamePanel.SetActive(false);
	}

	public void LoadEasternScene()
	{
		SceneManager.LoadScene(StringTable.ggl());
	}

	public void OpenLoadGamePanel()
	{
		mainMenuPanel.SetActive(false);
		loadGamePanel.SetActive(true);
	}

	public void LoadNorthScene()
	{
		SceneManager.LoadScene(StringTable.ggm());
	}

	public void loadMedi()
	{
		SceneManager.LoadScene(StringTable.rv());
	}

	public void loadMidE()
	{
		SceneManager.LoadScene(StringTable.dw());
	}

	public void Back()
	{
		mainMenuPanel.SetActive(true);
		newGamePanel.SetActive(false);
		loadGamePanel.SetActive(false);
	}

	/// <summary>
	/// Shows the new-game panel and hides the main panel, but leaves the load panel's state
	/// untouched.
	/// </summary>
	public void newGame()
	{
		newGamePanel.SetActive(true);
		mainMenuPanel.SetActive(false);
	}

	public void LoadLeaderScene()
	{
		SceneManager.LoadScene(StringTable.ggp());
	}

	public void ShowMainPanelOnly()
	{
		mainMenuPanel.SetActive(true);
		newGamePanel.SetActive(false);
		loadGamePanel.SetActive(false);
	}

	public void loadCar()
	{
		SceneManager.LoadScene(StringTable.bbd());
	}

	public void ResetToMainPanel()
	{
		mainMenuPanel.SetActive(true);
		newGamePanel.SetActive(false);
		loadGamePanel.SetActive(false);
	}

	public void QuitGameNow()
	{
		Application.Quit();
	}

	public void LoadSouthScene()
	{
		SceneManager.LoadScene(StringTable.ggq());
	}

	public void RestoreMainPanel()
	{
		mainMenuPanel.SetActive(true);
		newGamePanel.SetActive(false);
		loadGamePanel.SetActive(false);
	}

	public void loadBrit()
	{
		SceneManager.LoadScene(StringTable.bn());
	}

	/// <summary>
	/// On Android or iPhone players, prints a table message and quits before any menu input; on
	/// other platforms Start does nothing.
	/// </summary>
	private void Start()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			print(StringTable.ggr());
			Application.Quit();
		}
	}

	public void LoadScenarioScene()
	{
		SceneManager.LoadScene(StringTable.ggs());
	}

	public void loadAsia()
	{
		SceneManager.LoadScene(StringTable.jf());
	}

	public void LoadWorldScene()
	{
		SceneManager.LoadScene(StringTable.ggt());
	}

	public void LoadIslandScene()
	{
		SceneManager.LoadScene(StringTable.ggu());
	}

	public void LoadRiverScene()
	{
		SceneManager.LoadScene(StringTable.ggw());
	}

	public void OpenLoadGameView()
	{
		mainMenuPanel.SetActive(false);
		loadGamePanel.SetActive(true);
	}
}
