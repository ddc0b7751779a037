/*
 * Steps through the cells of a sprite-sheet grid at fps frames per second and computes the UV
 * offset of the current cell each frame. It can loop or stop at the last cell, and can hide the
 * object when stopped.
 */
using UnityEngine;

[System.Obsolete("Use AnimatedTextureExtendedUV instead")]
public class AnimatedSprite : MonoBehaviour
{
    public int colCount = 4;
    public int rowCount = 4;
    public int rowNumber;   // row zero is the top row
    public int colNumber;   // column zero is the left column
    public int totalCells = 4;
    public int fps = 10;
    public bool loop = true;
    public bool hideOnStop = false;

    private Vector2 offset;
    private Vector2 size;
    private int index = 0;
    private bool playing = false;
    private float counter = 0;  //time counter

    void Awake()
    {
        // UV size of one cell; a 4 by 4 grid gives 0.25 by 0.25.
        size.x = 1f / colCount;
        size.y = 1f / rowCount;
    }

    public void Play()
    {
        index = 0;
        counter = 0;
        playing = true;
        if (hideOnStop)
        {
            gameObject.SetActive(true);
        }
    }

    public void Stop()
    {
        playing = false;
        if (hideOnStop)
        {
            gameObject.SetActive(false);
        }
    }

    void Update()
    {
        if (!playing)
        {
            return;
        }
        counter += Time.deltaTime;
        // At most one cell advances per frame, and leftover time carries over to the next frame.
        if (counter > 1f / fps)
        {
            index++;
            counter -= 1f / fps;
        }
        
        if (index >= totalCells)
        {
            if (!loop)
            {
                Stop();
                return;
            }
            index -= totalCells;
        }

        int u = index % colCount;
        int v = index / colCount;
        offset.x = (u + colNumber)*size.x;
        // UV y counts from the bottom, so rows are measured down from the top; with 4 rows, row 0
        // gives 0.75 and row 1 gives 0.5.
        offset.y = (1.0f - size.y) - (v + rowNumber) * size.y;
    }
}
