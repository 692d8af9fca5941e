using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds nation names and border colours as two lists, presumably paired by index.
/// </summary>
public class KingdomData : global::UnityEngine.MonoBehaviour
{
	public List<string> kingdoms;

	public List<global::UnityEngine.Color> borders;
}
