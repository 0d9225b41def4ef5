/*
 * Exercises the picture helpers of one ImageBase instance against bitmaps built in memory or saved
 * into a temporary folder. Halves makes two-tone greys so a test can tell which side of a cut,
 * threshold, thumbnail or round trip a pixel came from, and Save writes a picture into the folder
 * and returns its path for the file-based calls. The tests cover resizing and cutting, grey and
 * black-and-white conversion, watermark placement, format and byte conversions, loading and XML
 * saving, and the DrawingLine chart with the statistics of its series.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SOLRINIX.Bases;
using SOLRINIX.Bases.Images;
using Xunit;

public class ImageTests
{
    readonly ImageBase images = new ImageBase();
    /// <summary>
    /// xUnit builds a new class instance for each test, so every test gets its own empty folder and
    /// names like photo.jpg never collide between tests.
    /// </summary>
    readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "imagetests-" + Guid.NewGuid().ToString("N"))).FullName;

    /// <summary>
    /// A picture whose left half has grey level left and right half grey level right.
    /// </summary>
    static Bitmap Halves(int left, int right, int width = 40, int height = 40)
    {
        var bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            g.FillRectangle(new SolidBrush(Color.FromArgb(left, left, left)), 0, 0, width / 2, height);
            // The right fill starts at width / 2 and spans width - width / 2, so an odd width such
            // as 41 is still fully covered: columns 0 to 19 on the left and 20 to 40 on the right.
            g.FillRectangle(new SolidBrush(Color.FromArgb(right, right, right)), width / 2, 0, width - width / 2, height);
        }
        return bitmap;
    }

    string Save(Image image, string name, ImageFormat format)
    {
        string path = Path.Combine(folder, name);
        image.Save(path, format);
        return path;
    }

    [Fact]
    public void PicturesAreResizedCroppedAndThumbnailed()
    {
        // An empty bitmap is enough here because only the output sizes are checked.
        string photo = Save(new Bitmap(800, 600), "photo.jpg", ImageFormat.Jpeg);
        string small = Path.Combine(folder, "small.jpg");
        // A target width of 200 keeps the 4:3 shape: 600 × 200 / 800 = 150, so the result is
        // 200x150.
        Assert.True(images.ImageCompress(photo, small, 200));
        using (var result = new Bitmap(small)) Assert.Equal(new Size(200, 150), result.Size);
        // The double overload scales by a factor: 800 × 0.25 = 200 and 600 × 0.25 = 150, the same
        // size as the width-based call.
        Assert.True(images.ImageCompress(photo, small, 0.25));
        using (var result = new Bitmap(small)) Assert.Equal(new Size(200, 150), result.Size);
        // A missing source file gives false rather than an exception.
        Assert.False(images.ImageCompress(Path.Combine(folder, "missing.jpg"), small, 200));

        using (Bitmap source = Halves(0, 255, 100, 100))
        {
            // Starting at x 80 in a 100-wide picture, a 50-wide cut is clipped to the 20 columns
            // left, giving 20x10; its pixel (5,5) comes from column 85, inside the white right
            // half.
            Bitmap cut = images.CutForCustom(source, 80, 0, 50, 10);
            Assert.Equal(new Size(20, 10), cut.Size);
            Assert.Equal(255, cut.GetPixel(5, 5).R);
            // A cut that starts at x 100 lies wholly outside the picture and yields null.
            Assert.Null(images.CutForCustom(source, 100, 0, 10, 10));
            Assert.Equal(new Size(50, 50), images.GetImageThumb(source, 0.5).Size);
            // A factor above 1 hands back the very same bitmap instead of enlarging it.
            Assert.Same(source, images.GetImageThumb(source, 2.0));
            // Fitting 100x100 into 30x20 uses the smaller ratio, 20 / 100 = 0.2, so the picture
            // becomes 20x20 with 5 empty columns on each side; column 2 lies in that band.
            Bitmap thumb = images.GetImageThumb(source, new Size(30, 20));
            Assert.Equal(new Size(30, 20), thumb.Size);
            // The square source keeps its shape: 20x20 in the middle, the sides left empty.
            Assert.Equal(0, thumb.GetPixel(2, 10).A);
        }

        // Square and custom cuts are written as JPEG; a square source is scaled whole.
        using (var png = new MemoryStream())
        {
            Halves(0, 255, 80, 80).Save(png, ImageFormat.Png);
            string square = Path.Combine(folder, "square.jpg"), custom = Path.Combine(folder, "custom.jpg");
            images.CutForSquare(png, square, 40, 90);
            // The first cut read the stream to its end; without rewinding, the second cut would
            // find nothing to read.
            png.Position = 0;
            images.CutForCustom(png, custom, 40, 20, 90);
            using (var result = new Bitmap(square))
            {
                // RawFormat proves the output was re-encoded as JPEG even though the input was
                // PNG.
                Assert.Equal(ImageFormat.Jpeg, result.RawFormat);
                // The 80x80 source is scaled whole to 40x40, so pixel (35,20) maps back to column
                // 70, inside the white half.
                Assert.True(result.GetPixel(35, 20).R > 200);
            }
            using (var result = new Bitmap(custom)) Assert.Equal(ImageFormat.Jpeg, result.RawFormat);
        }
    }

    [Fact]
    public void GreyAndBlackAndWhiteFollowTheBrightness()
    {
        using (var red = new Bitmap(2, 2))
        {
            red.SetPixel(0, 0, Color.FromArgb(255, 0, 0));
            // Pure red giving 76 on all three channels fits the common red weight 0.299 × 255 ≈
            // 76.2, dropped to a whole number.
            Assert.Equal(Color.FromArgb(76, 76, 76), ((Bitmap)images.GetImageGary(red)).GetPixel(0, 0));
        }
        // Greys 50 and 200 put the automatically found threshold between them, so the dark half
        // goes to 0 and the light half to 255.
        Bitmap otsu = images.OtsuThreshold(Halves(50, 200));
        Assert.Equal(new[] { 0, 255 }, new[] { otsu.GetPixel(5, 5).R, otsu.GetPixel(35, 5).R }.Select(v => (int)v));
        var bw = (Bitmap)images.ConvertTo1Bpp1(Halves(20, 80));
        Assert.Equal(new[] { 0, 255 }, new[] { bw.GetPixel(5, 5).R, bw.GetPixel(35, 5).R }.Select(v => (int)v));
        // A photo of nine megapixels sums its brightness past the int range.
        Bitmap photo = Halves(255, 255, 3000, 3000);
        // One black pixel in an otherwise white picture: 9,000,000 pixels × 255 ≈ 2.3 billion,
        // above int.MaxValue of 2,147,483,647, yet the black pixel must stay black and the rest
        // white.
        photo.SetPixel(5, 5, Color.Black);
        bw = (Bitmap)images.ConvertTo1Bpp1(photo);
        Assert.Equal(new[] { 0, 255 }, new[] { bw.GetPixel(5, 5).R, bw.GetPixel(2995, 5).R }.Select(v => (int)v));
        // Grey 99 sits just under the fixed threshold 100 and grey 100 exactly on it; expecting 0
        // and 255 means a value equal to the threshold counts as white.
        Bitmap fixedCut = images.Threshoding(Halves(99, 100), 100);
        Assert.Equal(new[] { 0, 255 }, new[] { fixedCut.GetPixel(5, 5).R, fixedCut.GetPixel(35, 5).R }.Select(v => (int)v));
    }

    /// <summary>
    /// Each row gives a location code, a row where the black mark should appear and a row that
    /// should stay white.
    /// </summary>
    [Theory]
    [InlineData("T", 15, 90)]
    [InlineData("B", 90, 15)]
    public void WatermarkLandsWhereItsLocationSays(string location, int markY, int clearY)
    {
        // A white 100x100 page and a 20x20 black mark make any covered pixel plainly dark.
        string photo = Save(Halves(255, 255, 100, 100), "white.jpg", ImageFormat.Jpeg);
        string mark = Save(Halves(0, 0, 20, 20), "mark.bmp", ImageFormat.Bmp);
        Bitmap marked = images.WaterMarkImage(photo, mark, location);
        // Column 50 is checked, so the mark is expected to cover the horizontal middle of the
        // page.
        Assert.True(marked.GetPixel(50, markY).R < 50);
        Assert.True(marked.GetPixel(50, clearY).R > 200);
        // The .png sibling was never written, so a missing picture gives null.
        Assert.Null(images.WaterMarkImage(Path.ChangeExtension(photo, ".png"), mark, location));
    }

    [Fact]
    public void PicturesChangeFormatAndGoToBytesAndBack()
    {
        string photo = Save(Halves(0, 255), "photo.bmp", ImageFormat.Bmp);
        string png = Path.Combine(folder, "photo.png");
        images.ImageFormatter(photo, png, "PNG");
        // The first four bytes must be the PNG signature, proving the file was re-encoded and not
        // merely renamed.
        Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, File.ReadAllBytes(png).Take(4));
        // An unknown format name makes the call throw.
        Assert.ThrowsAny<Exception>(() => images.ImageFormatter(photo, png, "xyz"));

        // The round trip through bytes keeps the pixels, so column 35 is still in the white half.
        Image back = images.ByteArrayToImage(images.ImageToByteArray(Halves(0, 255)));
        Assert.Equal(255, ((Bitmap)back).GetPixel(35, 5).R);
        // An empty array gives null rather than an exception.
        Assert.Null(images.ByteArrayToImage(new byte[0]));

        Icon icon = images.ImageToIcon(photo);
        Assert.Equal(new Size(32, 32), icon.Size);
        // The icon conversion must not leave a temp.png behind in the picture's folder.
        Assert.False(File.Exists(Path.Combine(folder, "temp.png")));
    }

    [Fact]
    public void PicturesLoadFromFilesAndSaveAsXml()
    {
        // SaveImage writes other names through a 16 bpp copy, which libgdiplus cannot draw on.
        string jpg = Save(Halves(0, 255), "car.jpg", ImageFormat.Jpeg);
        Assert.Equal(new Size(40, 40), images.LoadImage(jpg).Size);

        // The saved subfolder does not exist yet, so SaveImage has to create it.
        string xml = Path.Combine(folder, "saved", "car.xml");
        Assert.True(images.SaveImage(xml, Halves(0, 255)));
        Assert.Equal(255, ((Bitmap)images.LoadImage(xml)).GetPixel(35, 5).R);
        // A missing file loads as null.
        Assert.Null(images.LoadImage(Path.Combine(folder, "missing.jpg")));
        // A bare file name is saved in the current folder.
        Assert.True(images.SaveImage("bare.xml", Halves(0, 255)));
        // Removed at once because it lands in the current folder, outside the per-test folder.
        File.Delete("bare.xml");
    }

    [Fact]
    public void LineChartDrawsItsSeriesOnAShownPictureBox()
    {
        // The form sits at the screen origin and is really shown because the screenshot below
        // reads actual screen pixels.
        using (var form = new Form { StartPosition = FormStartPosition.Manual, Location = Point.Empty, ClientSize = new Size(800, 600) })
        using (var chart = new DrawingLine())
        {
            var box = new PictureBox { Dock = DockStyle.Fill };
            form.Controls.Add(box);
            form.Show();
            // Pumping messages lets the box get its handle and final size before Init uses it.
            Application.DoEvents();
            chart.Init(box);
            foreach (int value in new[] { 30, 80, 50, 20 }) chart.DrawLineS(0, value);
            Application.DoEvents();
            // The chart is drawn into its bitmap, which the box shows.
            Assert.Contains(Enumerable.Range(0, 800).SelectMany(x => Enumerable.Range(0, 600).Select(y => chart.mybitmap.GetPixel(x, y))), c => c.ToArgb() == Color.Blue.ToArgb());

            using (var shot = new Bitmap(800, 600))
            {
                // CopyFromScreen captures what is on screen at the box's position; only every
                // fourth row is scanned to keep the 800x600 search short.
                using (Graphics g = Graphics.FromImage(shot)) g.CopyFromScreen(box.PointToScreen(Point.Empty), Point.Empty, shot.Size);
                Assert.Contains(Enumerable.Range(0, 800).SelectMany(x => Enumerable.Range(0, 600).Where(y => y % 4 == 0).Select(y => shot.GetPixel(x, y))), c => c.ToArgb() == Color.Blue.ToArgb());
            }

            // Made smaller, the chart keeps drawing the points that still fit.
            for (int i = 0; i < 20; i++) chart.DrawLineS(0, i == 16 ? 90 : 10);
            // Twenty more points with a spike of 90, then a smaller window: the later DrawLineS
            // calls must cope with the reduced size without throwing.
            form.ClientSize = new Size(320, 300);
            Application.DoEvents();
            chart.DrawLineS(0, 40);
            chart.DrawLineS(0, 45);
            // The box belongs to the form, so disposing the chart leaves it alone.
            chart.Dispose();
            Assert.False(box.IsDisposed);
            Application.DoEvents();
        }
    }

    [Fact]
    public void ChartSeriesKeepsMaximumMinimumAndAverageOfItsValues()
    {
        // Series 0 is expected to take blue as its default colour.
        var series = new DrawingLine.DATAPoint(0);
        // Adding 100, 1 and 2 and then 3, each with 2 as the second argument, leaves only 1, 2 and
        // 3, so the first value is dropped.
        foreach (int value in new[] { 100, 1, 2 }) series.AddData(value, 2);
        series.AddData(3, 2);
        Assert.Equal(new[] { 1, 2, 3 }, series.Data);
        // Maximum 3 at index 2, minimum 1 at index 0, and the average (1 + 2 + 3) / 3 = 2.
        Assert.Equal(new[] { 3, 2, 1, 0, 2 }, new[] { series.MaxValue, series.MaxIndex, series.MinValue, series.MinIndex, series.AvgValue });
        Assert.Equal(Color.Blue, series.ForeColor);
    }
}
