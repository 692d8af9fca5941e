/*
 * Holds a list of kingdom names and a list of border colors as component data.
 */
using System.Collections.Generic;
using UnityEngine;

public class KingdomData : MonoBehaviour
{
	public List<string> kingdoms;

	public List<Color> borders;
}
