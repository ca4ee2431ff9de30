/*
 * Erases or restores pixels of eraserTexture under the mouse while MoveTool has a tool selected.
 * Paint turns the mouse position into texture-pixel coordinates. While the button is held, it
 * calls Eraser with this frame's point and the previous frame's point (preDrag), so a fast drag
 * still makes a continuous stroke. Eraser picks the mode from the current tool and task: Soap or
 * Brush copies pixels back from originalEraserTexture, and Water clears them. PaintLine rewrites
 * the pixels near the segment, and SetPercentage counts each changed pixel on the
 * PercentageCalculation component.
 */
using UnityEngine;

public class DrawingControllerIndividual : MonoBehaviour
{
    /// <summary>
    /// Texture edited in place; every pixel read and write in PaintLine and the colour helpers goes
    /// to this texture.
    /// </summary>
    public Texture2D eraserTexture;
    /// <summary>
    /// Same-size source of the colours that Soap or Brush restores, read at the same pixel
    /// coordinates.
    /// </summary>
    public Texture2D originalEraserTexture;

    Vector2 dragStart;
    Vector2 dragEnd;
    /// <summary>
    /// Last frame's stroke point; Vector2.zero means no previous point, which Eraser turns into a
    /// single dot.
    /// </summary>
    Vector2 preDrag;

    public float percentage;

    Rect imgRect;
    // Start is called before the first frame update
    public void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Painting runs only while MoveTool reports a selected tool.
        if (MoveTool.instance.toolSelected)
        {      
            Paint();
        }
    }

    void Paint()
    {
        // Rectangle of the texture in the same scaled space as mousePos, centred on the object
        // position times half the texture size. Example: a 512-wide texture with position.x 1
        // spans x from 0 to 512.
        imgRect = new Rect(-eraserTexture.width / 2 + transform.position.x * eraserTexture.width / 2, -eraserTexture.height / 2 + transform.position.y * eraserTexture.height / 2, eraserTexture.width, eraserTexture.height);

        Vector2 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // World position mapped into that space: y is shifted by twice the object's y and its
        // scale is negated, so screen-up goes negative. Example: height 512, object y 0, world y
        // 0.5 gives -128.
        mousePos.y -= 2 * transform.position.y;
        mousePos.x = mousePos.x * eraserTexture.width / 2;
        mousePos.y = mousePos.y * -eraserTexture.height / 2;

        if (Input.GetMouseButtonDown(0))
        {
            if (imgRect.Contains(mousePos))
            {
                dragStart = (mousePos - new Vector2(imgRect.x, imgRect.y));
                dragStart.y = imgRect.height - dragStart.y;
                dragStart.x = Mathf.Round(dragStart.x);
                dragStart.y = Mathf.Round(dragStart.y);

                // Rect-relative point, clamped to the rectangle, with y flipped to count from the
                // texture's bottom row and rounded to whole pixels. Continuing the example, -128
                // minus rect y -256 gives 128, which flips to 384.
                dragEnd = (mousePos - new Vector2(imgRect.x, imgRect.y));
                dragEnd.x = Mathf.Clamp(dragEnd.x, 0, imgRect.width);
                dragEnd.y = imgRect.height - Mathf.Clamp(dragEnd.y, 0, imgRect.height);
                dragEnd.x = Mathf.Round(dragEnd.x);
                dragEnd.y = Mathf.Round(dragEnd.y);
            }
            else
            {
                dragEnd = Vector2.zero;
            }
        }

        if (Input.GetMouseButton(0))
        {
            if (imgRect.Contains(mousePos))
            {
                dragEnd = (mousePos - new Vector2(imgRect.x, imgRect.y));
                dragEnd.x = Mathf.Clamp(dragEnd.x, 0, imgRect.width);
                dragEnd.y = imgRect.height - Mathf.Clamp(dragEnd.y, 0, imgRect.height);
                dragEnd.x = Mathf.Round(dragEnd.x);
                dragEnd.y = Mathf.Round(dragEnd.y);
                // Passing preDrag joins this point to the last frame's point, so quick drags leave
                // no gaps.
                Eraser(dragEnd, preDrag);
            }
            else
            {
                // Leaving the texture breaks the stroke, so re-entering doesn't draw a line from
                // the exit point; in the Brush task the selected object's sound also pauses.
                dragEnd = Vector2.zero;
                if(UIController.instance.currentTaskType == TaskType.Brush && MoveTool.instance.selectedObject.GetComponent<AudioSource>().isPlaying)
                {
                    MoveTool.instance.selectedObject.GetComponent<AudioSource>().Pause();
                }
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            dragEnd = Vector2.zero;
            preDrag = Vector2.zero;
        }
        // Stored after every frame's handling, so after a release both points are zero and the
        // next stroke starts as a dot.
        preDrag = dragEnd;
    }

    public void Eraser(Vector2 p1,Vector2 p2)
    {
        // Zero in p2 means there is no previous point; a real point at (0,0) is treated the same
        // way.
        if(p2 == Vector2.zero)
        {
            p2 = p1;
        }
        if(DrawingController.instance.currentSelectedTool == DrawingController.Tool.Soap || UIController.instance.currentTaskType == TaskType.Brush)
        {
            // Starts the selected object's sound only when it isn't already playing; its enabled
            // flag follows the sound setting before Play.
            if(UIController.instance.currentTaskType == TaskType.Brush && !MoveTool.instance.selectedObject.GetComponent<AudioSource>().isPlaying)
            {
                if (UIController.instance.isSoundOn)
                {
                    MoveTool.instance.selectedObject.GetComponent<AudioSource>().enabled = true;
                }
                else
                {
                    MoveTool.instance.selectedObject.GetComponent<AudioSource>().enabled = false;
                }
                MoveTool.instance.selectedObject.GetComponent<AudioSource>().Play();
                
            }
            // draw true makes PaintLine copy colours back from originalEraserTexture; Apply
            // uploads the SetPixels changes so they show.
            PaintLine(p1, p2, 15, Color.clear, 15, eraserTexture,true,gameObject);
            eraserTexture.Apply();
        }
        if(DrawingController.instance.currentSelectedTool == DrawingController.Tool.Water)
        {
            // draw false makes every affected pixel fully transparent.
            PaintLine(p1, p2, 15, Color.clear, 15, eraserTexture, false, gameObject);
            eraserTexture.Apply();
        }
        
    }



    /// <summary>
    /// Rewrites the pixels within about rad of the segment from-to and returns eraserTexture; col
    /// is overwritten per pixel with the chosen colour.
    /// </summary>
    public Texture2D PaintLine(Vector2 from, Vector2 to, float rad, Color col, float hardness, Texture2D tex, bool draw = false, GameObject drawObj = null)
    {
        float radPlus = rad;

        // Bounding box of the segment, grown by rad and clamped to the texture; the int casts
        // below truncate. Example: from (100,100) to (110,100) with rad 15 gives x 85–125 and y
        // 85–115, a 40 by 30 block.
        float yMin = Mathf.Clamp( Mathf.Min(from.y, to.y) - radPlus, 0, eraserTexture.height);
        float xMin = Mathf.Clamp( Mathf.Min(from.x, to.x) - radPlus, 0, eraserTexture.width);
        float yMax = Mathf.Clamp( Mathf.Max(from.y, to.y) + radPlus, 0, eraserTexture.height);
        float xMax = Mathf.Clamp( Mathf.Max(from.x, to.x) + radPlus, 0, eraserTexture.width);

        float xWidth = xMax - xMin;
        float yheight = yMax - yMin;

        // Squared cutoff with one pixel of margin: 16² = 256 for rad 15.
        float radSqr = (rad + 1) * (rad + 1);
        Vector2 v = new Vector2(xMin, yMin);

        // Row-major block; the index i * xWidth + j matches the layout that GetPixels returns and
        // SetPixels expects.
        Color[] cols = eraserTexture.GetPixels((int)xMin, (int)yMin, (int)xWidth, (int)yheight);

        for (int i = 0; i < (int)yheight; i++)
        {
            for (int j = 0; j < (int)xWidth; j++)
            {
                Vector2 p = new Vector2(j, i) + v;

                // p is the (x, y) coordinate of the pixel in the texture.
                Vector2 center = p + new Vector2(0.5f, 0.5f);

                // Squared distance from the pixel centre to the point that
                // Mathfx.NearestPointStrict returns for the segment. In the example, pixel
                // (100,114) has centre (100.5,114.5) and nearest point (100.5,100), giving 210.25,
                // inside 256.
                float dist = (center - Mathfx.NearestPointStrict(from, to, center)).sqrMagnitude;

                if (dist > radSqr)
                    continue;

                // Only pixels whose falloff times hardness/2 is positive are changed; the others
                // keep their colour.
                dist = Mathfx.GaussFalloff(Mathf.Sqrt(dist), rad) * hardness / 2;

                if (dist > 0)
                {
                    if (draw)
                    {
                        col = originalColor(eraserTexture, eraserTexture.name, (int)v.x + j, (int)v.y + i);
                    }
                    else
                    {
                        col = originalColorForWater(eraserTexture, eraserTexture.name, (int)v.x + j, (int)v.y + i);
                    }
                    cols[i * (int)xWidth + j] = col;
                }
                else
                {
                    cols[i * (int)xWidth + j] = cols[i * (int)xWidth + j];
                }

            }
        }
        // Writes the whole block back; the caller must still call Apply before the change shows.
        eraserTexture.SetPixels((int)v.x, (int)v.y, (int)xWidth, (int)yheight, cols);
        return eraserTexture;
    }



    /// <summary>
    /// Returns the original pixel at (_x,_y) after counting it against the pixel it replaces.
    /// </summary>
    public Color originalColor(Texture2D tex,string textureName,int _x,int _y)
    {
        Color prev = eraserTexture.GetPixel(_x,_y);
        Color originalColor = originalEraserTexture.GetPixel(_x, _y);

        SetPercentage(originalColor, prev);
        return originalColor;
    }

    /// <summary>
    /// Always returns clear; prev is read only for counting.
    /// </summary>
    public Color originalColorForWater(Texture2D tex, string textureName, int _x, int _y)
    {
        Color fullClearColor = Color.clear;
        Color prev = eraserTexture.GetPixel(_x, _y);
        SetPercentage(fullClearColor, prev);
        return Color.clear;
    }

    /// <summary>
    /// Counts a pixel only when its colour actually changes, so passing over the same spot again
    /// doesn't raise the total.
    /// </summary>
    void SetPercentage(Color col,Color prev)
    {
        PercentageCalculation percentageScript = gameObject.GetComponent<PercentageCalculation>();
        int countColorArea = percentageScript.countColorArea;
        if (col != prev && (DrawingController.instance.currentSelectedTool == DrawingController.Tool.Soap || UIController.instance.currentTaskType == TaskType.Brush))
        {
            // Soap or Brush counts a change only when the restored colour isn't fully transparent.
            if (col.a != Color.clear.a)
            {
                countColorArea++;
            }
            
        }
        if(DrawingController.instance.currentSelectedTool == DrawingController.Tool.Water)
        {
            // Water counts a change when a non-transparent pixel gets cleared.
            if(col != prev && prev.a != 0)
            {
                countColorArea++;
            }
            
        }
        
        percentageScript.countColorArea = countColorArea;
        // Percentage of totalColoredArea, for example 5000 of 20000 gives 25; the float cast
        // avoids integer division.
        percentageScript.percentage = (float)percentageScript.countColorArea / percentageScript.totalColoredArea * 100;
    }
}
