/*
 * Keeps one music object across scene loads. A new copy destroys itself if another already exists,
 * since the count includes itself; otherwise it persists.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    private void Awake() => SetupSingleton();

    private void SetupSingleton()
    {
        int numberOfMusicPlayer = FindObjectsOfType<MusicPlayer>().Length;
        
        if (numberOfMusicPlayer > 1)
            Destroy(gameObject);
        else
            DontDestroyOnLoad(gameObject);
    }
    
}
