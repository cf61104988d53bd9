/*
 * Scrolls the mesh texture endlessly by adding a vertical offset each frame, scaled by frame time
 * so the speed is scrollSpeed per second.
 */
using UnityEngine;

public class BackgroundScroller : MonoBehaviour
{
    [SerializeField] private float scrollSpeed = 0.3f; // Higher = faster scroll

    private Material background;
    private Vector2 offSet;

    private void Start()
    {
        background = GetComponent<MeshRenderer>().material;
        offSet = new Vector2(0, scrollSpeed);
    }

    private void Update()
    {
        background.mainTextureOffset += offSet * Time.deltaTime;
    }
}
