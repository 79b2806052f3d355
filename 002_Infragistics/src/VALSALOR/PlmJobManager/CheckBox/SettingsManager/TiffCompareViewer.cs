using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace VALSALOR.PlmJobManager.CheckBox.SettingsManager
{
    /// <summary>
    /// One TIFF compare tab: thumbnails of the merged image and of the two single images, the
    /// selected one at full size, and the CheckBox dif text beside them. The images load on their
    /// own threads through TiffCompareViewerThread_cls once the viewer is shown.
    /// </summary>
    public class TiffCompareViewer : UserControl
    {
        // Index 0 is the merged image, 1 and 2 the images of the two extensions.
        private readonly string[] tiffFiles_DPNE;
        private readonly Bitmap[] images = new Bitmap[3];
        private readonly PictureBox[] thumbnails = new PictureBox[3];
        private int selectedIndex;

        private readonly SplitContainer splitContainer = new SplitContainer();
        private readonly TableLayoutPanel thumbnailsPanel = new TableLayoutPanel();
        private readonly Panel imagePanel = new Panel();
        private readonly PictureBox imagePictureBox = new PictureBox();
        private readonly RichTextBox cbDifTxtBox = new RichTextBox();

        public TiffCompareViewer(string mergeTiff_DPNE_p, string extention1Tiff_DPNE_p, string extention2Tiff_DPNE_p, string cbDifTxtFile_DPNE_p)
        {
            tiffFiles_DPNE = new string[] { mergeTiff_DPNE_p, extention1Tiff_DPNE_p, extention2Tiff_DPNE_p };

            thumbnailsPanel.ColumnCount = 3;
            thumbnailsPanel.RowCount = 1;
            thumbnailsPanel.Dock = DockStyle.Top;
            thumbnailsPanel.Height = 140;
            for (int i = 0; i < 3; i++)
            {
                thumbnailsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3f));
                thumbnailsPanel.Controls.Add(CreateThumbnail(i), i, 0);
            }

            imagePictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            imagePanel.AutoScroll = true;
            imagePanel.Dock = DockStyle.Fill;
            imagePanel.Controls.Add(imagePictureBox);

            cbDifTxtBox.Dock = DockStyle.Fill;
            cbDifTxtBox.ReadOnly = true;
            cbDifTxtBox.WordWrap = false;
            cbDifTxtBox.BackColor = Color.LightYellow;
            cbDifTxtBox.Font = new Font("Courier New", 10);
            if (cbDifTxtFile_DPNE_p != null && File.Exists(cbDifTxtFile_DPNE_p))
            {
                cbDifTxtBox.Text = File.ReadAllText(cbDifTxtFile_DPNE_p);
            }

            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Panel1.Controls.Add(imagePanel);
            splitContainer.Panel1.Controls.Add(thumbnailsPanel);
            splitContainer.Panel2.Controls.Add(cbDifTxtBox);
            Controls.Add(splitContainer);
        }

        private Control CreateThumbnail(int index)
        {
            Panel cell = new Panel();
            cell.Dock = DockStyle.Fill;
            Label caption = new Label();
            caption.Dock = DockStyle.Top;
            caption.Height = 18;
            caption.Text = string.IsNullOrEmpty(tiffFiles_DPNE[index]) ? "" : Path.GetFileName(tiffFiles_DPNE[index]);
            PictureBox thumbnail = new PictureBox();
            thumbnail.Dock = DockStyle.Fill;
            thumbnail.SizeMode = PictureBoxSizeMode.Zoom;
            thumbnail.Cursor = Cursors.Hand;
            thumbnail.Click += (sender, e) => ShowImage(index);
            thumbnails[index] = thumbnail;
            cell.Controls.Add(thumbnail);
            cell.Controls.Add(caption);
            return cell;
        }

        /// <summary>Starts one loading thread per existing image; the merged image is shown first.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The images take two thirds of the width, the dif text the rest.
            splitContainer.SplitterDistance = Math.Max(splitContainer.Panel1MinSize, splitContainer.Width * 2 / 3);
            for (int i = 0; i < 3; i++)
            {
                string tiff_DPNE_lv = tiffFiles_DPNE[i];
                if (tiff_DPNE_lv == null || !File.Exists(tiff_DPNE_lv))
                {
                    continue;
                }
                TiffCompareViewerThread_cls loader_lv = new TiffCompareViewerThread_cls();
                loader_lv.SetExtentionImgByThreadDelegateHandler = SetImageByThread;
                Thread thread_lv = new Thread(() => loader_lv.LoadTiffByThread(tiff_DPNE_lv));
                thread_lv.IsBackground = true;
                thread_lv.Start();
            }
        }

        private void SetImageByThread(Bitmap extentionImg_p, Bitmap extentionImgResized_p, string extentionTif_DPNE_p)
        {
            BeginInvoke(new Action(() =>
            {
                int index = Array.IndexOf(tiffFiles_DPNE, extentionTif_DPNE_p);
                // Under mono a bitmap decoded straight from a grey or bilevel TIFF draws nothing on
                // screen; a copy of it draws. The decoded one is not kept.
                images[index] = new Bitmap(extentionImg_p);
                extentionImg_p.Dispose();
                thumbnails[index].Image = extentionImgResized_p;
                if (index == selectedIndex)
                {
                    imagePictureBox.Image = images[index];
                }
            }));
        }

        private void ShowImage(int index)
        {
            selectedIndex = index;
            imagePictureBox.Image = images[index];
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (images[i] != null) images[i].Dispose();
                    if (thumbnails[i].Image != null) thumbnails[i].Image.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
