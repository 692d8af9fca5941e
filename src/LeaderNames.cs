/*
 * Supplies a default list of leader name strings, all taken from the shared string table, filled
 * when the component is constructed.
 */
using System.Collections.Generic;
using App.Strings;
using UnityEngine;

[System.Serializable]
public class leaderNames : MonoBehaviour
{
	public List<string> leaderName;
	/// <summary>
	/// Builds a new list and appends twelve table entries in a fixed order. Right after
	/// construction, index 0 holds the cg entry and index 11 the sh entry.
	/// </summary>
	public leaderNames()
	{
		leaderName = new List<string>();
		leaderName.Add(StringTable.cg());
		leaderName.Add(StringTable.bo());
		leaderName.Add(StringTable.bp());
		leaderName.Add(StringTable.bs());
		leaderName.Add(StringTable.bq());
		leaderName.Add(StringTable.cc());
		leaderName.Add(StringTable.bu());
		leaderName.Add(StringTable.eg());
		leaderName.Add(StringTable.br());
		leaderName.Add(StringTable.gfy());
		leaderName.Add(StringTable.gfz());
		leaderName.Add(StringTable.sh());
	}
}
