using UnityEngine;

/// <summary>
/// One dog of the house. Its DogSprite child reads the breed key and the affection from here.
/// </summary>
public class Dog : MonoBehaviour
{
    /// <summary>
    /// The breed: "Mix", "Martise", "Bigle", "Pome", "Jindo" or "Welci".
    /// </summary>
    public string key;
    public float HaveLove;
}
