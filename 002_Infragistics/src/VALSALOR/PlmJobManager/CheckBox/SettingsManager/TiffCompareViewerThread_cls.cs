/*
 * Loads an image file from a path, builds a copy scaled to a tenth of its size, and passes both
 * bitmaps with the path to a caller-assigned delegate. Set the delegate before calling
 * LoadTiffByThread; a file that fails to load shows a critical message box.
 */
using Microsoft.VisualBasic;
using System;
using System.Drawing;

using Microsoft.VisualBasic.CompilerServices;

namespace VALSALOR.PlmJobManager.CheckBox.SettingsManager
{
    public class TiffCompareViewerThread_cls
    {

        public delegate void SetExtentionImgByThreadDelegate(Bitmap extentionImg_p, Bitmap extentionImgResized_p, string extentionTif_DPNE_p);
        public SetExtentionImgByThreadDelegate SetExtentionImgByThreadDelegateHandler;
        public TiffCompareViewerThread_cls()
        {

        }

        /// <summary>
        /// Scales by 0.1 with rounding, e.g. 2480x3508 becomes 248x351; an image about 4 px wide
        /// gives width 0, the Bitmap constructor throws, and the caller's outer catch reports it.
        /// </summary>
        private Bitmap ResizeBitmap(Bitmap bitmap_p)
        {
            float percentage = 0.1f;                              //how much percentage
            Bitmap bitmap_loc = new Bitmap(bitmap_p);             //the original bitmap
            Bitmap result = new Bitmap(checked((int)Math.Round((double)((float)bitmap_loc.Width * percentage))), checked((int)Math.Round((double)((float)bitmap_loc.Height * percentage))));      //the resized bitmap
            Graphics g = Graphics.FromImage(result);              //create new graphic from the resized bitmap

            checked
            {
                g.DrawImage(bitmap_loc, 0, 0, result.Width + 1, result.Height + 1);     //draw the resized image
            }

            // Only the working copy and the graphics are released; the caller owns the returned
            // bitmap.
            g.Dispose();
            bitmap_loc.Dispose();
            return result;      //return it
        }


        public void LoadTiffByThread(string tiff_DPNE_p)
        {
            try
            {
                Bitmap imgTif_org = new Bitmap(tiff_DPNE_p);
                Bitmap imgTif_resized = ResizeBitmap(imgTif_org);

                try
                {
                    // The handler owns both bitmaps from here. Any exception from this call is
                    // swallowed, so no message box appears.
                    SetExtentionImgByThreadDelegateHandler(imgTif_org, imgTif_resized, tiff_DPNE_p);
                }
                catch(Exception ex)
                {
                }
            }
            catch (Exception ex)
            {
                Interaction.MsgBox("The picture '" + tiff_DPNE_p + "' couldn't be loaded correcty. Please check the file!", MsgBoxStyle.Critical);
            }
        }
    }
}
