/*
 * Builds a hue, saturation and value color picker out of three small generated textures and keeps
 * currColor in step with the chosen values. Start creates the hue strip, then the saturation-value
 * square using the hue just reset to 0, then the output swatch, and finally fills the swatch.
 * Moving the hue slider rebuilds the square for the new hue, and SetSatVal sets saturation and
 * value directly. Both paths refresh currColor and the swatch.
 */
using UnityEngine;
using UnityEngine.UI;
using App.Strings;

public class colorPicker : MonoBehaviour
{
    public float currHue, currSat, currVal;
    [SerializeField] private RawImage hueImage, satValImage, outputImage;
    [SerializeField] private Slider hueSlider;
    private Texture2D hueTexture, svTexture, outputTexture;
    [SerializeField]
    public Color currColor;

    void Start()
    {
        CreateHueImage();
        CreateSVImage();
        CreateOutputImage();
        UpdateOutputImage();
    }

    private void CreateHueImage()
    {
        hueTexture = new Texture2D(1, 16);
        hueTexture.wrapMode = TextureWrapMode.Clamp;
        hueTexture.name = StringTable.HueTextureName();

        for (int i = 0; i < hueTexture.height; i++)
        {
            // Row i gets hue i/16, so the strip runs from 0 up to 15/16; for example row 8 is hue
            // 0.5.
            hueTexture.SetPixel(0, i, Color.HSVToRGB((float)i / hueTexture.height, 1, 1));

        }
        hueTexture.Apply();
        currHue = 0;
        hueImage.texture = hueTexture;
    }

    private void CreateSVImage()
    {
        svTexture = new Texture2D(16, 16);
        svTexture.wrapMode = TextureWrapMode.Clamp;
        svTexture.name = StringTable.SatValTextureName();

        for (int y = 0; y < svTexture.height; y++)
        {
            for (int x = 0; x < svTexture.width; x++)
            {
                // Saturation grows with x and value with y, each as index over 16, so pixel (0,0)
                // is black.
                svTexture.SetPixel(x, y, Color.HSVToRGB(currHue, (float)x / svTexture.width, (float)y / svTexture.height));
            }
        }
        svTexture.Apply();
        currSat = 0;
        // With saturation and value reset to 0, the first color computed is black whatever the
        // hue.
        currVal = 0;
        satValImage.texture = svTexture;
    }

    private void CreateOutputImage()
    {
        outputTexture = new Texture2D(1, 16);
        outputTexture.wrapMode = TextureWrapMode.Clamp;
        outputTexture.name = StringTable.OutputTextureName();
        var rgb = Color.HSVToRGB(currHue, currSat, currVal);

        for (int i = 0; i < outputTexture.height; i++)
        {
            outputTexture.SetPixel(0, i, rgb);
        }
        outputTexture.Apply();
        outputImage.texture = outputTexture;
    }

    /// <summary>
    /// Needs outputTexture from CreateOutputImage, which is why Start creates the swatch before
    /// updating it.
    /// </summary>
    private void UpdateOutputImage()
    {
        currColor = Color.HSVToRGB(currHue, currSat, currVal);

        for (int i = 0; i < outputTexture.height; i++)
        {
            outputTexture.SetPixel(0, i, currColor);
        }
        outputTexture.Apply();
    }

    public void SetSatVal(float x, float y)
    {
        currSat = x;
        currVal = y;
        UpdateOutputImage();
    }

    public void UpdateSVImage()
    {
        currHue = hueSlider.value;

        for (int y = 0; y < svTexture.height; y++)
        {
            for (int x = 0; x < svTexture.width; x++)
            {
                svTexture.SetPixel(x, y, Color.HSVToRGB(currHue, (float)x / svTexture.width, (float)y / svTexture.height));
            }
            svTexture.Apply();
            UpdateOutputImage();
        }
    }
}
