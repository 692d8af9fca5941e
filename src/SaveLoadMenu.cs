/*
 * Lists save files in the persistent data folder and lets the player load one. RefreshLoadList
 * clears loadPanel and adds one button per file found by GetSaveFileNames, each wired to
 * LoadSaveFile. A click reads the file as JSON into GameSaveData, stores it in SessionData, and
 * loads the scene named by its map field. Awake must set directory before any listing or reading,
 * since every path is built from it.
 */
using System.Collections.Generic;
using System.IO;
using App.Strings;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SaveLoadMenu : MonoBehaviour
{
	public Transform loadPanel;

	public GameObject loadButton;

	private string directory;

	/// <summary>
	/// Appended to search patterns and to names when reading. Listed names lose their last
	/// extension, which ReadGameData adds back as this value.
	/// </summary>
	private string extension = StringTable.ggb();

	/// <summary>
	/// Destroy takes effect at the end of the frame, so the old buttons stay children of loadPanel
	/// until then, alongside the new ones.
	/// </summary>
	private void clearButtons()
	{
		foreach (Transform item in loadPanel)
		{
			Object.Destroy(item.gameObject);
		}
	}

	public void RefreshLoadList()
	{
		clearButtons();
		foreach (string fileName in GetSaveFileNames())
		{
			// Each click handler captures this per-iteration copy, so each button loads the file
			// whose name it shows.
			string file = fileName;
			GameObject button = Instantiate(loadButton, loadPanel);
			button.GetComponentInChildren<Text>().text = file;
			button.GetComponent<Button>().onClick.AddListener(delegate
			{
				LoadSaveFile(file);
			});
		}
	}

	public List<string> GetSaveFileNames()
	{
		List<string> list = new List<string>();
		// A missing directory yields an empty list instead of calling GetFiles on it.
		if (Directory.Exists(directory))
		{
			string[] files = Directory.GetFiles(directory, StringTable.gga() + extension);
			foreach (string path in files)
			{
				list.Add(Path.GetFileNameWithoutExtension(path));
			}
		}
		return list;
	}

	/// <summary>
	/// Does nothing if the file is gone. Otherwise the data goes into the static SessionData field
	/// before the scene change, since this component is unloaded with the current scene.
	/// </summary>
	private void LoadSaveFile(string worldName)
	{
		GameSaveData gameSaveData = ReadGameData(worldName);
		if (gameSaveData != null)
		{
			SessionData.loadedGameData = gameSaveData;
			SceneManager.LoadScene(gameSaveData.map);
		}
	}

	/// <summary>
	/// Same listing as GetSaveFileNames but with a different table pattern. GetQuickSaveNames,
	/// GetBackupNames and GetSlotNames follow the same pattern with their own table entries.
	/// </summary>
	public List<string> GetAutoSaveNames()
	{
		List<string> list = new List<string>();
		if (Directory.Exists(directory))
		{
			string[] files = Directory.GetFiles(directory, StringTable.ggc() + extension);
			foreach (string path in files)
			{
				list.Add(Path.GetFileNameWithoutExtension(path));
			}
		}
		return list;
	}

	/// <summary>
	/// The directory is set first because RefreshLoadList and every lookup build their paths from
	/// it.
	/// </summary>
	private void Awake()
	{
		directory = Application.persistentDataPath;
		RefreshLoadList();
	}

	/// <summary>
	/// Takes exactly the same steps as RefreshLoadList; so does RefreshLoadButtons.
	/// </summary>
	public void RebuildLoadButtons()
	{
		clearButtons();
		foreach (string fileName in GetSaveFileNames())
		{
			string file = fileName;
			GameObject button = Instantiate(loadButton, loadPanel);
			button.GetComponentInChildren<Text>().text = file;
			button.GetComponent<Button>().onClick.AddListener(delegate
			{
				LoadSaveFile(file);
			});
		}
	}

	public GameSaveData ReadGameData(string worldName)
	{
		// A name from the list plus the extension gives back the full path of the file that was
		// listed.
		string path = Path.Combine(directory, worldName + extension);
		if (File.Exists(path))
		{
			GameSaveData result = JsonUtility.FromJson<GameSaveData>(File.ReadAllText(path));
			Debug.Log(StringTable.ggd() + worldName);
			return result;
		}
		// A missing file is logged as a warning and returns null, which LoadSaveFile treats as
		// nothing to load.
		Debug.LogWarning(StringTable.gge() + worldName);
		return null;
	}

	public void RefreshLoadButtons()
	{
		clearButtons();
		foreach (string fileName in GetSaveFileNames())
		{
			string file = fileName;
			GameObject button = Instantiate(loadButton, loadPanel);
			button.GetComponentInChildren<Text>().text = file;
			button.GetComponent<Button>().onClick.AddListener(delegate
			{
				LoadSaveFile(file);
			});
		}
	}

	public List<string> GetQuickSaveNames()
	{
		List<string> list = new List<string>();
		if (Directory.Exists(directory))
		{
			string[] files = Directory.GetFiles(directory, StringTable.ggf() + extension);
			foreach (string path in files)
			{
				list.Add(Path.GetFileNameWithoutExtension(path));
			}
		}
		return list;
	}

	public List<string> GetBackupNames()
	{
		List<string> list = new List<string>();
		if (Directory.Exists(directory))
		{
			string[] files = Directory.GetFiles(directory, StringTable.ggg() + extension);
			foreach (string path in files)
			{
				list.Add(Path.GetFileNameWithoutExtension(path));
			}
		}
		return list;
	}

	public List<string> GetSlotNames()
	{
		List<string> list = new List<string>();
		if (Directory.Exists(directory))
		{
			string[] files = Directory.GetFiles(directory, StringTable.ggh() + extension);
			foreach (string path in files)
			{
				list.Add(Path.GetFileNameWithoutExtension(path));
			}
		}
		return list;
	}
}
