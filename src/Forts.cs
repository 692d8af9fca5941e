using UnityEngine;

/// <summary>
/// A named city; location is the world position its marker stands at.
/// </summary>
[System.Serializable]
public class Forts
{
    public Vector3 location;
    public string name;
}
