using UnityEngine;

/// <summary>
/// Holds the game's sound objects, each with an AudioSource that the other scripts play.
/// </summary>
public class SoundControl : MonoBehaviour
{
    public GameObject AdaptCompleteSound;
    public GameObject OuchSound;
    public GameObject TrashSound;
    public GameObject ButtonSound;
    public GameObject AttentionUpSound;
}
