/*
 * A static field carries a loaded save across a scene change.
 */
using UnityEngine;

public class SessionData : MonoBehaviour
{
	public static GameSaveData loadedGameData;
}
