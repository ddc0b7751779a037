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
    /// image allows. E.g. a 10x10 image visible only at (4,6) gives rows 5..7, columns 3..5: a 3x3
    /// result.
    /// </summary>
    private static Texture2D StripAlpha(Texture2D pic)
    {
        Color[] pixels = pic.GetPixels();
        int width = pic.width;
        int height = pic.height;
        
        int topRow = -1; // current y from top
        int bottomRow = -1; // current y from bottom
        int leftColumn = -1; // current x from left
        int rightColumn = -1; // current x from right
        
        // Stops once both row bounds are found.
        for(var y = 0; (y < height) && ((topRow < 0) || (bottomRow < 0)); y++ )
        {
            for (int x = 0; (x < width) && (bottomRow < 0); x++)
            {
                int i = y * width + x;
                if (pixels[i].a > 0)
                {
                    bottomRow = y;
                    if (bottomRow > 0)
                        bottomRow--;
                    break;
                }
            }
            for (int x = 0; (x < width) && (topRow < 0); x++)
            {
                int opposite_y = height - 1 - y;
                int i = opposite_y * width + x;
                if (pixels[i].a > 0)
                {
                    topRow = opposite_y;
                    if (topRow < height-1)
                        topRow++;
                    break;
                }
            }
        }
        // Columns are scanned only over rows bottomRow up to topRow.
        for (int x = 0; (x < width) && ((leftColumn < 0) || (rightColumn < 0)); x++)
        {
            for (int y = bottomRow; (y <= topRow) && (leftColumn < 0); y++)
            {
                int i = y * width + x;
                if (pixels[i].a > 0)
                {
                    leftColumn = x;
                    if (leftColumn > 0)
                        leftColumn--;
                    break;
                }
            }
            for (int y = bottomRow; (y <= topRow) && (rightColumn < 0); y++)
            {
                int opposite_x = width - 1 - x;
                int i = y * width + opposite_x;
                if (pixels[i].a > 0)
                {
                    rightColumn = opposite_x;
                    if (rightColumn < width-1)
                        rightColumn++;
                    break;
                }
            }
        }

        int newHeight = topRow - bottomRow + 1;
        int newWidth = rightColumn - leftColumn + 1;

        Texture2D newPic = new Texture2D(newWidth, newHeight, TextureFormat.ARGB32, false);
        newPic.SetPixels(pic.GetPixels(leftColumn, bottomRow, newWidth, newHeight));
        newPic.Apply();

        return newPic;
    }

}
