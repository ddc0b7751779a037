/*
 * Paints into a render texture with a scanline flood fill that is bounded by dark outline pixels
 * and by the bounding box of a stroke. Drawing keeps the outline's pixels for boundary tests and a
 * per-pixel visited array. PaintLine clears that array inside the box, fills horizontal runs
 * outward from the stroke's start, queues them as FloodFillRange values and draws each run as a GL
 * line with the given material. PaintData holds the box for one stroke.
 */
using System.Collections.Generic;

using UnityEngine;

public struct PaintData {
    public Vector2 from, to;
    public float stY, stX, endY, endX;
    public float sqrRad2;
    public float rad;

    /// <summary>
    /// The box is the segment's extent widened by the radius and clamped to 0..size. From (10,50)
    /// to (30,20) with rad 5 gives x 5..35 and y 15..55, and sqrRad2 = 36.
    /// </summary>
    public void SetData(Vector2 vFrom, Vector2 vTo, float vRad , float size) {
        from = vFrom;
        to = vTo;
        rad = vRad;
        stY = Mathf.Clamp(Mathf.Min(from.y, to.y) - rad, 0, size);
        stX = Mathf.Clamp(Mathf.Min(from.x, to.x) - rad, 0, size);
        endY = Mathf.Clamp(Mathf.Max(from.y, to.y) + rad, 0, size);
        endX = Mathf.Clamp(Mathf.Max(from.x, to.x) + rad, 0, size);
        sqrRad2 = (rad + 1) * (rad + 1);
    }
}

public struct FloodFillRange {

    public readonly int StartX;
    public readonly int EndX;
    public readonly int Y;

    public FloodFillRange(int startX, int endX, int y) {
        this.StartX = startX;
        this.EndX = endX;
        this.Y = y;
    }
}

public class Drawing {

    public readonly Queue<FloodFillRange> ranges = new Queue<FloodFillRange>();

    public readonly float tolerance = .05f;
    PaintData data = new PaintData();
    private float hardness;
    public Color paintColor;
    private RenderTexture rTex;
    private Material stampMat;

    private bool isDone = true;

    private Color[] oriPixels;
    bool[] pixelsChecked;
    int size;

    public enum ImageFilterMode : int {
        Nearest = 0,
        Bilinear = 1,
        Average = 2
    }

    /// <summary>
    /// size comes from the outline width and indexing uses y * size + x, so the outline is treated
    /// as square. The outline is copied into the render texture as the starting image.
    /// </summary>
    public Drawing(RenderTexture rTexture, Texture2D outline) {
        size = outline.width;
        rTex = rTexture;
        Graphics.Blit(outline, rTex);
        oriPixels = outline.GetPixels();
        pixelsChecked = new bool[size * size];
    }

    public float Hardness {
        get {
            return this.hardness;
        }
        set {
            this.hardness = value;
        }
    }

    public Color PaintColor {
        get {
            return this.paintColor;
        }
        set {
            this.paintColor = value;
        }
    }

    public void PaintLine(Vector2 from, Vector2 to, float rad, Material mat, bool brush) {
        // isDone refuses a call while another stroke is still being processed.
        if (isDone) {
            isDone = false;
            stampMat = mat;
            data.SetData(from, to, rad , size);

            ranges.Clear();
            int startX = (int)from.x;
            startX = Mathf.Clamp(startX, 0, rTex.width - 1);
            int startY = (int)from.y;
            startY = Mathf.Clamp(startY, 0, rTex.height - 1);
            // Only the visited flags inside the box are reset, so each stroke can refill areas
            // painted by earlier strokes.
            for (int x = (int)data.stX; x < data.endX; x++) {
                for (int y = (int)data.stY; y < data.endY; y++) {
                    pixelsChecked[y * size + x] = false;
                }
            }

            RenderTexture.active = rTex;
            GL.PushMatrix();
            // The pixel matrix maps GL coordinates directly to texel positions of the size×size
            // target.
            GL.LoadPixelMatrix(0, size, 0, size);
            if (!brush) {
                stampMat.SetPass(0);
            } else {

                // The brush pass receives the segment, radius and hardness as shader inputs; the
                // bucket pass uses the material as it is.
                stampMat.SetVector("_From", from);
                stampMat.SetVector("_To", to);
                stampMat.SetFloat("_Rad", rad);
                stampMat.SetFloat("_Hardness", hardness);
                stampMat.SetPass(0);
            }

            LinearFill(startX, startY);
            while (ranges.Count > 0) {
                FloodFillRange range = ranges.Dequeue();

                // upPxIdx walks row Y+1 and downPxIdx walks row Y-1, while upY is Y-1 and downY is
                // Y+1. Each neighbour row is filled only inside the box and where its pixel has
                // not been visited yet.
                int upPxIdx = (size * (range.Y + 1)) + range.StartX;
                int downPxIdx = (size * (range.Y - 1)) + range.StartX;
                int upY = range.Y - 1;
                int downY = range.Y + 1;
                for (int i = range.StartX; i <= range.EndX; i++) {
                    //Start filling tile above if exists
                    int index;
                    if (range.Y > data.stY && (!pixelsChecked[downPxIdx])) {
                        index = (upY * size) + (i);
                        if (CheckPixel(index)) {
                            LinearFill(i, upY);
                        }
                    }

                    //Start filling tile below if exists
                    if (range.Y < (data.endY - 1) && (!pixelsChecked[upPxIdx])) {
                        index = (downY * size) + (i);
                        if (CheckPixel(index)) {
                            LinearFill(i, downY);
                        }
                    }
                    upPxIdx++;
                    downPxIdx++;
                }
            }
            GL.PopMatrix();
            RenderTexture.active = null;
            isDone = true;
        }
    }
    /// <summary>
    /// Extends left and right from (x, y) until it reaches the box edge, a visited pixel or an
    /// outline pixel, marking pixels as it goes. Starting at x=10 with outline pixels at 7 and 14,
    /// it draws 7..14 and queues the range 8..13.
    /// </summary>
    void LinearFill(int x, int y) {

        int lFillLoc = x;
        int pxIdx = (y * size) + x;
        while (true) {
            if (pxIdx >= pixelsChecked.Length || pxIdx < 0) {
                break;
            }
            if (!pixelsChecked[pxIdx]) {
                pixelsChecked[pxIdx] = true;
            }
            lFillLoc--;
            pxIdx--;
            if (lFillLoc <= data.stX || pixelsChecked[pxIdx] || !CheckPixel(pxIdx)) {
                break;
            }
        }

        int rFillLoc = x;

        pxIdx = (y * size) + x;

        while (true) {
            if (pxIdx >= pixelsChecked.Length || pxIdx < 0) {
                break;
            }
            if (!pixelsChecked[pxIdx]) {
                pixelsChecked[pxIdx] = true;
            }
            rFillLoc++;
            pxIdx++;
            if (rFillLoc >= data.endX || pixelsChecked[pxIdx] || !CheckPixel(pxIdx)) {
                break;
            }
        }

        DrawLine(rFillLoc, lFillLoc, y, y);

        // The stop positions lie one past the filled run, so they are pulled in before the range
        // is queued.
        lFillLoc++;
        rFillLoc--;

        ranges.Enqueue(new FloodFillRange(lFillLoc, rFillLoc, y));
    }

    void DrawLine(float x, float x2, float y, float y2) {
        GL.Begin(GL.LINES);
        GL.Color(paintColor);
        GL.Vertex3(x, y + 1, 0);
        GL.Vertex3(x2, y2 + 1, 0);
        GL.End();
    }

    /// <summary>
    /// A pixel blocks the fill only when its red, green and blue are all below tolerance: (0.04,
    /// 0.04, 0.04) blocks, while (0.06, 0, 0) does not.
    /// </summary>
    protected bool CheckPixel(int i) {
        if (oriPixels[i].r < tolerance && oriPixels[i].g < tolerance && oriPixels[i].b < tolerance)
            return false;

        return true;
    }
}
