using System;
using System.Runtime.InteropServices.ComTypes;
using UnityEngine;
using Debug = UnityEngine.Debug;


public class ScreenCapture : MonoBehaviour 
{
    
    public static string PerformCapture(int width, int height, bool keepAlpha ) 
    {
        // Same size as the source, so no rescale is requested.
        return PerformCapture(width, height, width, height, keepAlpha);
    }
    
    public static string PerformCapture(int width, int height, int targetWidth, int targetHeight, bool keepAlpha)
    {
        string imageData = string.Empty;
        // Any failure, including running out of memory, returns an empty string; only non-memory
        // errors are logged.
        try {
			// ARGB (32 bit) or RGB (24 bit)
			Texture2D raw = new Texture2D(width, height, keepAlpha ? TextureFormat.ARGB32 : TextureFormat.RGB24, false);
			// Grab pixels from pixel correct position
			raw.ReadPixels(new Rect(0,0,width, height),0,0,false);
			raw.Apply();
			// Scale image width x height to targetWidth x targetHeight
			if (targetWidth != width || targetHeight != height) {
			    TextureScale.Bilinear(raw, targetWidth, targetHeight);
			}
			// Crop the transparent border when keeping alpha
			if (keepAlpha) {
			    Texture2D tex = StripAlpha(raw);
                byte[] bytes = tex.EncodeToPNG( );
                imageData = Convert.ToBase64String(bytes);
                Destroy(tex);
                Destroy(raw);
			}
			else {
			    byte[] bytes = raw.EncodeToPNG( );
                imageData = Convert.ToBase64String(bytes);
                Destroy(raw);
			}
		} catch(OutOfMemoryException) {
		} catch(Exception ex) {
		    Debug.LogException(ex);
		}

        return imageData;
    }
    
    /// <summary>
    /// Crops to the box around every pixel with alpha above zero, plus a one-pixel margin where the
    /// image allows. Despite the names, x2/x1 are the bottom/top rows and y1/y2 the left/right
    /// columns. E.g. a 10x10 image visible only at (4,6) gives rows 5..7, columns 3..5: a 3x3
    /// result.
    /// </summary>
    private static Texture2D StripAlpha(Texture2D pic)
    {
        Color[] pixels = pic.GetPixels();
        int width = pic.width;
        int height = pic.height;
        
        int x1 = -1; // current y from bottom
        int x2 = -1; // current y from top
        int y1 = -1; // current x from left
        int y2 = -1; // current x from right
        
        // Stops once both row bounds are found.
        for(var y = 0; (y < height) && ((x1 < 0) || (x2 < 0)); y++ )
        {
            for (int x = 0; (x < width) && (x2 < 0); x++)
            {
                int i = y * width + x;
                if (pixels[i].a > 0)
                {
                    x2 = y;
                    if (x2 > 0)
                        x2--;
                    break;
                }
            }
            for (int x = 0; (x < width) && (x1 < 0); x++)
            {
                int opposite_y = height - 1 - y;
                int i = opposite_y * width + x;
                if (pixels[i].a > 0)
                {
                    x1 = opposite_y;
                    if (x1 < height-1)
                        x1++;
                    break;
                }
            }
        }
        // Columns are scanned only over rows x2 up to x1.
        for (int x = 0; (x < width) && ((y1 < 0) || (y2 < 0)); x++)
        {
            for (int y = x2; (y <= x1) && (y1 < 0); y++)
            {
                int i = y * width + x;
                if (pixels[i].a > 0)
                {
                    y1 = x;
                    if (y1 > 0)
                        y1--;
                    break;
                }
            }
            for (int y = x2; (y <= x1) && (y2 < 0); y++)
            {
                int opposite_x = width - 1 - x;
                int i = y * width + opposite_x;
                if (pixels[i].a > 0)
                {
                    y2 = opposite_x;
                    if (y2 < width-1)
                        y2++;
                    break;
                }
            }
        }

        // newWidth counts rows and newHeight columns, hence their swapped use below.
        int newWidth = x1 - x2 + 1;
        int newHeight = y2 - y1 + 1;

        Texture2D newPic = new Texture2D(newHeight, newWidth, TextureFormat.ARGB32, false);
        newPic.SetPixels(pic.GetPixels(y1, x2, newHeight, newWidth));
        newPic.Apply();

        return newPic;
    }

}
