/*
 * Scrolls the renderer's main texture offset at x and y units per second while the shared
 * GameManager.textureMove flag is set; Down and Up set and clear that flag.
 */
using UnityEngine;

public class MoveTextureUV : MonoBehaviour
{
    public float x = 0.5f;
    public float y = 0f;

    private Renderer rend;

    void Start()
    {
        rend = GetComponent<Renderer>();

        GameManager.Instance.textureMove = false;
    }

    void Update()
    {
        // Offsets come from total elapsed Time.time, so after Up and Down the texture jumps to
        // where the scroll would be; for example, x 0.5 at 4 s gives offset 2.
        float offsetX = Time.time * x;
        float offsetY = Time.time * y;

        if (GameManager.Instance.textureMove == true)
        {
         
            rend.material.mainTextureOffset = new Vector2(offsetX, offsetY);
        }
    }

    public void Down()
    {
        GameManager.Instance.textureMove = true;
    }

    public void Up()
    {
        GameManager.Instance.textureMove = false;

    }
}
