/*
 * Supplies the avatar textures for a painting minigame and tracks how much of the avatar has been
 * painted. On enable, it picks source textures from UIController's sprite arrays according to the
 * current task type, then makes working copies with Instantiate so that painting changes the
 * copies and not the source assets. Painting code calls originalColor or originalColorForWater for
 * each pixel. These read the pixel's current value, look up the matching source pixel, and pass
 * both to SetPercentage, which updates the PercentageCalculation on the given object. OnEnable
 * needs UIController.instance to exist with currentTaskType already set.
 */
using UnityEngine;

public class DefaultTexture : MonoBehaviour
{
    /*  Texture that displays the uncolored avatar   */

    //*******To create the outline of avatar i.e alpha  texture******//
    public Texture2D originalSoapForBodyTexture;
    public Texture2D originalBodyTexture;
    public Texture2D originalSoapForHeadTexture;
    public Texture2D originalHeadTexture;
    public Texture2D originalSoapForTailTexture;
    public Texture2D originalTailTexture;
    public Texture2D originalSoapForTeethTexture;
    public Texture2D originalTeethTexture;
    /// <summary>
    /// Working copies built by createAlphaTexture. They are hidden from the Inspector because they
    /// are created at runtime, and they keep their previous value when the current task type does
    /// not rebuild them.
    /// </summary>
    [HideInInspector]
    public Texture2D soapForBodyTexture;
    [HideInInspector]
    public Texture2D BodyTexture;
    [HideInInspector]
    public Texture2D soapForHeadTexture;
    [HideInInspector]
    public Texture2D headTexture;
    [HideInInspector]
    public Texture2D soapForTailTexture;
    [HideInInspector]
    public Texture2D tailTexture;
    [HideInInspector]
    public Texture2D soapForTeethTexture;
    [HideInInspector]
    public Texture2D teethTexture;

    /// <summary>
    /// Written only by GetColorsArray, which resets both counters on each call so that results
    /// never add up across calls.
    /// </summary>
    private int countColoredArea, countAlphaArea;

    /// <summary>
    /// Set in Awake, so it is null until this component has awoken. A second instance's Awake
    /// replaces it.
    /// </summary>
    private static DefaultTexture instance = null;

    public static DefaultTexture Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        LoadTexture();
        createAlphaTexture();
    }

    /// <summary>
    /// Index 5, 6 and 7 of sideViewSprite are the soap overlays for head, body and tail, and index
    /// 0, 2 and 3 are the plain head, body and tail. The injection and surgery tasks load only the
    /// plain three. A task type that is not listed leaves every field unchanged.
    /// </summary>
    private void LoadTexture()
    {
        TaskType taskType = UIController.instance.currentTaskType;
        if (taskType == TaskType.Soap)
        {
            originalSoapForHeadTexture = UIController.instance.sideViewSprite[5].texture;
            originalSoapForBodyTexture = UIController.instance.sideViewSprite[6].texture;
            originalSoapForTailTexture = UIController.instance.sideViewSprite[7].texture;
            originalHeadTexture = UIController.instance.sideViewSprite[0].texture;
            originalBodyTexture = UIController.instance.sideViewSprite[2].texture;
            originalTailTexture = UIController.instance.sideViewSprite[3].texture;
        }
        if (taskType == TaskType.Brush)
        {
            originalTeethTexture = UIController.instance.frontViewSpriteForBrush[0].texture;
            originalSoapForTeethTexture = UIController.instance.frontViewSpriteForBrush[1].texture;
        }
        if (taskType == TaskType.InjectionLaser || taskType == TaskType.InjectionSkinExamine ||
            taskType == TaskType.InjectionXRay || taskType == TaskType.Surgery || taskType == TaskType.InjectionVirus || taskType == TaskType.SurgeryVirus)
        {
            originalHeadTexture = UIController.instance.sideViewSprite[0].texture;
            originalBodyTexture = UIController.instance.sideViewSprite[2].texture;
            originalTailTexture = UIController.instance.sideViewSprite[3].texture;
        }

    }

    /// <summary>
    /// The soap branch checks only originalSoapForBodyTexture for null before copying all six
    /// textures. The Brush branch checks only the soap-for-teeth source.
    /// </summary>
    private void createAlphaTexture()
    {
        if (originalSoapForBodyTexture != null && UIController.instance.currentTaskType == TaskType.Soap)
        {
            soapForBodyTexture = Instantiate(originalSoapForBodyTexture) as Texture2D;
            BodyTexture = Instantiate(originalBodyTexture) as Texture2D;
            soapForHeadTexture = Instantiate(originalSoapForHeadTexture) as Texture2D;
            headTexture = Instantiate(originalHeadTexture) as Texture2D;
            soapForTailTexture = Instantiate(originalSoapForTailTexture) as Texture2D;
            tailTexture = Instantiate(originalTailTexture) as Texture2D;
        }
        if (UIController.instance.currentTaskType == TaskType.InjectionVirus || UIController.instance.currentTaskType == TaskType.InjectionLaser ||
            UIController.instance.currentTaskType == TaskType.InjectionSkinExamine || UIController.instance.currentTaskType == TaskType.InjectionXRay ||
            UIController.instance.currentTaskType == TaskType.Surgery || UIController.instance.currentTaskType == TaskType.SurgeryVirus)
        {
            BodyTexture = Instantiate(originalBodyTexture) as Texture2D;
            headTexture = Instantiate(originalHeadTexture) as Texture2D;
            tailTexture = Instantiate(originalTailTexture) as Texture2D;
        }
        if (originalSoapForTeethTexture != null && UIController.instance.currentTaskType == TaskType.Brush)
        {
            soapForTeethTexture = Instantiate(originalSoapForTeethTexture) as Texture2D;
            teethTexture = Instantiate(originalTeethTexture) as Texture2D;
        }
    }

    /// <summary>
    /// prev is read from the working texture before the caller writes to it, so SetPercentage
    /// compares the old working pixel with the source pixel. The key "soapTexture" selects the body
    /// soap source. Any other key returns Color.clear and leaves the percentage untouched.
    /// </summary>
    public Color originalColor(Texture2D tex, string textureName, int _x, int _y, GameObject obj)
    {
        /*  Get the color of original texture      */
        Color originalColor = Color.clear;
        Color prev = tex.GetPixel(_x, _y);
        switch (textureName)
        {
            case "soapTexture":
                originalColor = originalSoapForBodyTexture.GetPixel(_x, _y);
                SetPercentage(obj, originalColor, prev);
                break;
            case "soapForTailTexture":
                originalColor = originalSoapForTailTexture.GetPixel(_x, _y);
                SetPercentage(obj, originalColor, prev);
                break;
            case "soapForHeadTexture":
                originalColor = originalSoapForHeadTexture.GetPixel(_x, _y);
                SetPercentage(obj, originalColor, prev);
                break;
            case "soapForTeethTexture":
                originalColor = originalSoapForTeethTexture.GetPixel(_x, _y);
                SetPercentage(obj, originalColor, prev);
                break;
        }

        return originalColor;
    }

    /// <summary>
    /// Always returns Color.clear and passes clear as the target colour. With the Water tool, a
    /// pixel therefore counts when it was not transparent before, for example prev (1,1,1,1)
    /// against clear adds 1.
    /// </summary>
    public Color originalColorForWater(Texture2D tex, string textureName, int _x, int _y, GameObject obj)
    {
        Color originalColor = Color.clear;
        Color prev = tex.GetPixel(_x, _y);
        SetPercentage(obj, originalColor, prev);
        return Color.clear;
    }

    /// <summary>
    /// With the Soap tool, or in the Brush task, a pixel adds 1 when its source colour differs from
    /// the current one and has nonzero alpha. The count is stored back, then converted into a share
    /// of totalColoredArea, for example 250 of 1000 gives 25. The division is done in float, so a
    /// zero total gives infinity or NaN rather than an exception.
    /// </summary>
    void SetPercentage(GameObject obj, Color col, Color prev)
    {
        PercentageCalculation PercScript = obj.GetComponent<PercentageCalculation>();
        int countColorArea = PercScript.countColorArea;
        if (col != prev)
        {
            if (DrawingController.instance.currentSelectedTool == DrawingController.Tool.Soap || UIController.instance.currentTaskType == TaskType.Brush)
            {
                if (col.a != Color.clear.a)
                    countColorArea++;
            }
        }
        if (DrawingController.instance.currentSelectedTool == DrawingController.Tool.Water)
        {
            if (col != prev && prev.a != 0)
                countColorArea++;
        }
        PercScript.countColorArea = countColorArea;
        PercScript.percentage = countColorArea * 1.0f / PercScript.totalColoredArea * 100;
    }

    /// <summary>
    /// Fully transparent colour, the value used for unpainted pixels.
    /// </summary>
    public Color alphaColor()
    {
        return Color.clear;
    }

    /// <summary>
    /// Returns a lengthX by lengthY block of clear pixels in row-major order, so a 4 by 3 block has
    /// 12 entries and (x 1, y 2) lands at index 9. With the default zero lengths it returns an
    /// empty array.
    /// </summary>
    public Color[] GetAlphaPixels(Texture2D tex, int startX = 0, int startY = 0, int lengthX = 0, int lengthY = 0)
    {
        Color[] colors = new Color[lengthX * lengthY];

        for (var y = 0; y < lengthY; y++)
        {
            for (var x = 0; x < lengthX; x++)
            {
                colors[y * lengthX + x] = Color.clear;
            }
        }

        return colors;
    }

    /// <summary>
    /// Counts exact matches with Color.clear against every other value over the texture's full
    /// width and height. colors must hold at least width times height entries. For example, 1024
    /// non-clear pixels in a 64 by 64 texture give 1024 / 4096 × 100 = 25. A pixel with zero alpha
    /// but nonzero RGB counts as coloured.
    /// </summary>
    public float GetColorsArray(Texture2D tex, Color[] colors, float percentage)
    {
        countAlphaArea = 0;
        countColoredArea = 0;

        for (var y = 0; y < tex.height; y++)
        {
            for (var x = 0; x < tex.width; x++)
            {
                if (colors[y * tex.width + x] == Color.clear)
                    countAlphaArea++;
                else
                    countColoredArea++;
            }
        }
        percentage = countColoredArea * 1.0f / (countAlphaArea + countColoredArea) * 100;
        return percentage;
    }

    public Color[] GetOriginalColors(Texture2D texture, int startX, int startY, int lengthX, int lengthY, bool draw)
    {
        Color[] colors = new Color[lengthX * lengthY];
        return colors;
    }
}
