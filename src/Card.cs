/*
 * Serializable record pairing a card name with its draw weight.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Card {
    public string cardName;
    public float weight;
}
