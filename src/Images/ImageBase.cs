/*
 * Provides a set of System.Drawing helpers that load, save, resize, crop, filter, watermark,
 * compare and convert images, and turn them into byte arrays and icons. The class has no fields,
 * so each method works from its arguments, the files it is given and, for ShowImage, one setting.
 * Members call each other as plain helpers: the sizing methods compute ratios that
 * GetImageProportionCentre and the thumbnail overloads apply, OtsuThreshold picks a level and
 * hands the bitmap to Threshoding, the watermark methods take positions from GetLocation, and
 * WaterMarkText, ShowImage and ImageToIcon reuse LoadImage or ImageCompress. The .xml extension
 * switches LoadImage and SaveImage to SOAP serialization of a Bitmap. Many methods catch failures
 * and return null or false after printing the exception, while others let exceptions reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Formatters.Soap;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace SOLRINIX.Bases.Images
{
    /// <summary>
    /// Holds no state, so calls do not affect one another. Returned images are new GDI+ objects
    /// that the caller disposes, except where a method notes that it hands back its own argument.
    /// </summary>
    public class ImageBase
    {
        /// <summary>
        /// 只允许反序列化位图
        /// </summary>
        private sealed class BitmapOnlyBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Called by the formatter to map each type name read from the SOAP stream to a Type.
            /// Only the exact full name of Bitmap is accepted, whatever assembly name the stream
            /// carries, and it maps to the Bitmap type loaded here. Any other name throws
            /// SerializationException, which stops Deserialize in LoadImage, and LoadImage's catch
            /// turns that into a null result.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(Bitmap).FullName) return typeof(Bitmap);
                throw new System.Runtime.Serialization.SerializationException(typeName);
            }
        }

        #region 加载图片
        /// <summary>
        /// 从文件加载
        /// </summary>
        /// <param name="fromFile">本地图片路径</param>
        /// <returns></returns>
        public Image LoadImage(string fromFile)
        {
            // Returns null on any failure after printing the exception to the console, including a
            // missing file, an undecodable stream or a rejected type. Files whose extension is
            // exactly .xml are read as SOAP-serialized Bitmaps, the form SaveImage writes. The
            // extension check is case-sensitive, so a .XML file takes the raster path.
            Image imgReturn = null;
            try
            {
                FileStream fileStream = new FileStream(fromFile, FileMode.Open, FileAccess.Read, FileShare.Read);

                if (Path.GetExtension(fromFile) != ".xml")
                {
                    // The decoded image is cloned before the stream is closed below, and the clone
                    // is what the caller receives.
                    imgReturn = ((Image)(Image.FromStream(fileStream).Clone()));
                }
                else
                {
                    SoapFormatter sf = new SoapFormatter();
                    // The binder has to be in place before Deserialize runs, so that type
                    // resolution goes through BitmapOnlyBinder and the cast to Bitmap sees only
                    // that type.
                    sf.Binder = new BitmapOnlyBinder();
                    imgReturn = ((Image)(((Bitmap)sf.Deserialize(fileStream)).Clone()));
                }
                fileStream.Close();
                fileStream = null;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                imgReturn = null;
            }
            return imgReturn;
        }

        /// <summary>
        /// 从文件夹加载
        /// </summary>
        /// <param name="fromFile"></param>
        /// <returns></returns>
        public List<Image> LoadImages(string fromFile)
        {
            // Decodes each file directly in the folder, not in its subfolders, in the order
            // Directory.GetFiles returns them. A file that fails to decode, such as a text file,
            // is printed and skipped, so the list can be shorter than the file count or empty. A
            // missing folder throws from GetFiles, which is outside the try. Image.FromFile keeps
            // each file locked until its image is disposed, and the caller owns the returned
            // images.
            List<Image> imagesReturn = new List<Image>();
            string[] images = Directory.GetFiles(fromFile);
            foreach (string image in images)
            {
                try
                {
                    imagesReturn.Add(Image.FromFile(image));
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }

            }
            return imagesReturn;
        }
        #endregion

        #region 保存图片

        /// <summary>
        /// Writes image to saveFile and reports success. Any extension other than exactly .xml
        /// produces JPEG data. A .xml extension produces a SOAP-serialized Bitmap that LoadImage
        /// can read back. If drawing, encoding or writing fails, the exception is printed and false
        /// is returned. A failure while creating the folder happens before the try and is not
        /// caught.
        /// </summary>
        public bool SaveImage(string saveFile, Image image)
        {
            string saveUrl = saveFile;
            // The folder comes from the full path, so a bare file name is saved in the current
            // folder.
            if (!Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(saveUrl))))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(saveUrl)));
            }
            try
            {
                ///写入本类指定格式
                if (Path.GetExtension(saveUrl) != ".xml")
                {
                    // The image is redrawn onto a 16bpp RGB555 bitmap before JPEG encoding, so
                    // each colour channel keeps five bits and the alpha channel is dropped.
                    Bitmap bmp1 = new Bitmap(image);
                    Bitmap newBmp = new Bitmap(image.Size.Width, image.Size.Height, System.Drawing.Imaging.PixelFormat.Format16bppRgb555);
                    Graphics grph = Graphics.FromImage(newBmp);
                    grph.DrawImage(bmp1, 0, 0);
                    newBmp.Save(saveFile, System.Drawing.Imaging.ImageFormat.Jpeg);
                    grph.Dispose();
                    bmp1.Dispose();
                    return true;
                }
                // FileMode.Create replaces any existing file. The using block closes the stream
                // even when Serialize throws, and the catch then returns false.
                using (FileStream fs = new FileStream(saveUrl, FileMode.Create))
                {
                    SoapFormatter sf = new SoapFormatter();
                    sf.Serialize(fs, image);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }

            return true;
        }

        #endregion

        #region 关于颜色的信息

        /// <summary>
        /// 得出图片的主色调
        /// </summary>
        /// <param name="image">原图片</param>
        /// <returns></returns>
        public Color GetHueColor(Image image)
        {
            // Computes the mean of each channel over all pixels, alpha included, with integer
            // division, so every result truncates. For example, a two-pixel image with red values
            // 255 and 0 gives (255 + 0) / 2 = 127. The sums are longs, so adding at most 255 per
            // pixel stays in range for large images. If anything in the loop throws, a message box
            // shows the error and the colour of the top-left pixel is returned instead.
            Bitmap bitmap = new Bitmap(image);
            long pixelCount = bitmap.Size.Width * bitmap.Size.Height;
            Color firstPixel = bitmap.GetPixel(0, 0);
            try
            {
                long sumAlpha = 0;
                long sumRed = 0;
                long sumGreen = 0;
                long sumBlue = 0;
                for (int i = 0; i < bitmap.Size.Width; i++)//图像的宽度
                {
                    for (int j = 0; j < bitmap.Size.Height; j++)//图像的高度
                    {
                        Color color = bitmap.GetPixel(i, j);
                        sumAlpha += color.A;//图像像素的alpha（透明度）值 范围：0~255
                        sumRed += color.R;
                        sumGreen += color.G;
                        sumBlue += color.B;
                    }
                }
                int a = (int)(sumAlpha / pixelCount);
                int r = (int)(sumRed / pixelCount);
                int g = (int)(sumGreen / pixelCount);
                int b = (int)(sumBlue / pixelCount);
                return Color.FromArgb(a, r, g, b);
            }
            catch (Exception ex)
            {
                MessageBox.Show("程序异常：" + ex.Message);
                return firstPixel;
            }
        }
        #endregion

        #region 制作缩略图
        /// <summary>
        /// 获取压缩比列
        /// </summary>
        /// <param name="size">原尺寸</param>
        /// <returns>压缩比</returns>
        private double GetPressBili(Size size)
        {
            // The fixed box is 640x480 for images wider than tall, 480x640 for the others.
            Size defaultSize = new Size(640, 480);
            // Returns 1 when the size fits strictly inside the box. Otherwise it returns the
            // smaller of the two box-to-image ratios, which scales the image to fit the box and
            // keeps its aspect ratio. At least one ratio is then at most 1, so the result never
            // exceeds 1 and images are only shrunk. For example, 1280x720 is landscape: 640/1280 =
            // 0.5 and 480/720 ≈ 0.667, so the result is 0.5 and GetPressSize yields 640x360.
            Size defaultSize2 = new Size(480, 640);
            if (size.Width > size.Height)//横屏
            {
                if (size.Width < defaultSize.Width && size.Height < defaultSize.Height) return 1;
                double branchWidth = Convert.ToDouble(defaultSize.Width) / Convert.ToDouble(size.Width);
                double branchHeight = Convert.ToDouble(defaultSize.Height) / Convert.ToDouble(size.Height);
                if (branchWidth < branchHeight) return branchWidth;
                else return branchHeight;
            }
            else
            {
                // Square images also take this branch, so 1000x1000 is fitted to 480x640:
                // min(0.48, 0.64) = 0.48, which gives 480x480.
                if (size.Width < defaultSize2.Width && size.Height < defaultSize2.Height) return 1;
                double branchWidth = Convert.ToDouble(defaultSize2.Width) / Convert.ToDouble(size.Width);
                double branchHeight = Convert.ToDouble(defaultSize2.Height) / Convert.ToDouble(size.Height);
                if (branchWidth < branchHeight) return branchWidth;
                else return branchHeight;
            }
        }

        /// <summary>
        /// 获取等比缩放的长宽
        /// 按照相同比例缩放，可以缩放为指定尺寸之内的任何尺寸，且长宽比不变
        /// </summary>
        /// <param name="iSize">需要缩放的图片尺寸</param>
        /// <param name="bSize">参照的边框尺寸</param>
        /// <returns></returns>
        public Size GetPressSizeZoom(Size iSize, Size bSize)
        {
            // Scales iSize so that it just fits inside bSize and keeps its aspect ratio. zoom is
            // the larger of the two image-to-box ratios, and both sides are divided by it, so the
            // tighter side meets the box exactly. Unlike GetPressBili, this also enlarges. For
            // example, 800x600 into 400x400 gives zoom = max(2, 1.5) = 2 and 400x300, while
            // 200x100 into 400x400 gives zoom 0.5 and 400x200.
            double zoom;
            double zoomSrcWidth = Convert.ToDouble(iSize.Width) / Convert.ToDouble(bSize.Width);
            double zoomSrcHeight = Convert.ToDouble(iSize.Height) / Convert.ToDouble(bSize.Height);
            zoom = zoomSrcWidth > zoomSrcHeight ? zoomSrcWidth : zoomSrcHeight;
            int targetWidth = Convert.ToInt32(iSize.Width / zoom);
            int targetHeight = Convert.ToInt32(iSize.Height / zoom);
            return new Size(targetWidth, targetHeight);
        }

        /// <summary>
        /// 获取适合压缩的大小
        /// </summary>
        /// <param name="size">原图大小</param>
        /// <param name="defaultSize">压缩参照大小</param>
        /// <returns>压缩大小</returns>
        public double GetPressBili(Size size, Size defaultSize)
        {
            // Follows the same rule as the private overload, but with a box the caller supplies
            // and no landscape or portrait swap. It returns 1 when both sides are strictly smaller
            // than the box, otherwise the smaller box-to-image ratio, so the result never exceeds
            // 1. For example, 800x400 against 200x200 gives min(0.25, 0.5) = 0.25. 200x150 against
            // 200x200 is not strictly smaller in width, so the ratios are 1 and 1.33 and the
            // result is 1.
            if (size.Width < defaultSize.Width && size.Height < defaultSize.Height) return 1;
            double brachwidth = Convert.ToDouble(defaultSize.Width) / Convert.ToDouble(size.Width);
            double brachheight = Convert.ToDouble(defaultSize.Height) / Convert.ToDouble(size.Height);
            double bili = 1;
            if (brachwidth < brachheight)
            {
                bili = brachwidth;
            }
            else
            {
                bili = brachheight;
            }
            return bili;
        }

        /// <summary>
        /// 获取适合压缩的大小
        /// </summary>
        /// <param name="size">原图大小</param>
        /// <returns>压缩大小</returns>
        private Size GetPressSize(Size size)
        {
            // Applies the fixed-box ratio from the private GetPressBili to both sides.
            // Convert.ToInt32 rounds to the nearest integer and sends halves to the even
            // neighbour, so a scaled width of 500.5 becomes 500.
            double p = GetPressBili(size);
            int width = Convert.ToInt32(size.Width * p);
            int heigth = Convert.ToInt32(size.Height * p);
            return new Size(width, heigth);
        }

        /// <summary>
        /// 获取适合压缩的大小
        /// </summary>
        /// <param name="size">原图大小</param>
        /// <returns>压缩大小</returns>
        public Size GetPressSize(Size size, Size defaultSize)
        {
            // Works like the private overload but fits the size to defaultSize through the public
            // GetPressBili. The result lies inside defaultSize and keeps the aspect ratio up to
            // rounding.
            double p = GetPressBili(size, defaultSize);
            int width = Convert.ToInt32(size.Width * p);
            int heigth = Convert.ToInt32(size.Height * p);
            return new Size(width, heigth);
        }
        #endregion

        #region 裁剪图片
        /// <summary>
        /// 裁剪
        /// </summary>
        /// <param name="b">需要裁剪的图片实体</param>
        /// <param name="StartX">开始裁剪处的X坐标</param>
        /// <param name="StartY">开始裁剪处的Y坐标</param>
        /// <param name="iWidth">需要裁剪的宽度</param>
        /// <param name="iHeight">需要裁剪的高度</param>
        /// <returns>裁剪后的图片实体</returns>
        public Bitmap CutForCustom(System.Drawing.Bitmap b, int StartX, int StartY, int iWidth, int iHeight)
        {
            // Copies a rectangle of b into a new 32bpp ARGB bitmap that the caller owns, leaving b
            // unchanged. It returns null when b is null, when the start point lies at or past the
            // right or bottom edge, or when drawing throws. A rectangle that runs past an edge is
            // shortened to that edge: on a 100-pixel-wide image, StartX 80 with iWidth 50 becomes
            // iWidth 20.
            if (b == null)
            {
                return null;
            }
            int w = b.Width;
            int h = b.Height;
            if (StartX >= w || StartY >= h)
            {
                return null;
            }

            if (StartX + iWidth > w)
            {
                iWidth = w - StartX;
            }
            if (StartY + iHeight > h)
            {
                iHeight = h - StartY;
            }
            try
            {
                System.Drawing.Bitmap bmpOut = new System.Drawing.Bitmap(iWidth, iHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Graphics g = System.Drawing.Graphics.FromImage(bmpOut);
                // The destination and source rectangles are the same size in pixels, so the region
                // is copied one to one, not scaled.
                g.DrawImage(b, new Rectangle(0, 0, iWidth, iHeight), new Rectangle(StartX, StartY, iWidth, iHeight), GraphicsUnit.Pixel);
                g.Dispose();

                return bmpOut;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 圆形裁剪
        /// </summary>
        /// <param name="b">需要裁剪的图片实体</param>
        /// <param name="StartX">开始裁剪处的X坐标</param>
        /// <param name="StartY">开始裁剪处的Y坐标</param>
        /// <param name="iWidth">需要裁剪的宽度</param>
        /// <param name="iHeight">需要裁剪的高度</param>
        /// <returns>裁剪后的图片实体</returns>
        public Bitmap CutForCircular(System.Drawing.Bitmap b, int StartX, int StartY, int iWidth, int iHeight)
        {
            // Returns a bitmap the full size of b, not the size of the crop. Only the ellipse
            // inscribed in the clamped rectangle holds pixels of b, and everything outside it
            // stays as the new 32bpp ARGB bitmap started, which is transparent. The null cases and
            // edge clamping are the same as in CutForCustom: on a 200x200 image, StartX 150 with
            // iWidth 100 gives an ellipse 50 pixels wide.
            if (b == null)
            {
                return null;
            }
            int w = b.Width;
            int h = b.Height;
            if (StartX >= w || StartY >= h)
            {
                return null;
            }

            if (StartX + iWidth > w)
            {
                iWidth = w - StartX;
            }
            if (StartY + iHeight > h)
            {
                iHeight = h - StartY;
            }
            try
            {
                System.Drawing.Bitmap bmpOut = new System.Drawing.Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Graphics g = System.Drawing.Graphics.FromImage(bmpOut);
                // A TextureBrush tiles b from the origin of the output, so each pixel inside the
                // ellipse takes the source pixel at the same coordinates and the picture is not
                // shifted.
                System.Drawing.Brush brush = new System.Drawing.TextureBrush(b);
                g.FillEllipse(brush, StartX, StartY, iWidth, iHeight);
                brush.Dispose();
                g.Dispose();
                return bmpOut;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 不失真裁剪
        /// </summary>
        /// <param name="fromFile"></param>
        /// <param name="fileSaveUrl"></param>
        /// <param name="side"></param>
        /// <param name="quality"></param>
        public void CutForSquare(System.IO.Stream fromFile, string fileSaveUrl, int side, int quality)
        {
            //加载图片
            string saveFile = Path.GetDirectoryName(Path.GetFullPath(fileSaveUrl));
            // Produces a side x side JPEG of the centre square of the image read from fromFile,
            // creating the output folder first if needed. An image no larger than side in both
            // directions is re-encoded as JPEG with default settings and is not scaled. Otherwise
            // the centred square whose edge is the shorter side is cut out, scaled to side x side
            // over white, and saved with the requested quality. For example, 800x600 with side 200
            // crops the 600x600 square that starts at x = (800 - 600) / 2 = 100.
            if (!Directory.Exists(saveFile))  //如果不存在就创建file文件夹
                Directory.CreateDirectory(saveFile);
            // The second argument tells GDI+ to apply any colour-management data embedded in the
            // stream.
            System.Drawing.Image initImage = System.Drawing.Image.FromStream(fromFile, true);
            //缩略图宽、高计算
            if (initImage.Width <= side && initImage.Height <= side)
            {
                initImage.Save(fileSaveUrl, System.Drawing.Imaging.ImageFormat.Jpeg);
                initImage.Dispose();
                return;
            }
            double newWidth = initImage.Width;
            double newHeight = initImage.Height;

            //宽大于高或宽等于高（横图或正方）
            if (newWidth == newHeight)
            {
                //如果是正方形则整张缩放
            }
            else
            {
                //生成正方形图片切片
                Image cutImage = null; //原图
                Graphics c = null;
                if (newWidth > newHeight)
                {
                    cutImage = new System.Drawing.Bitmap((int)newHeight, (int)newHeight);
                    c = System.Drawing.Graphics.FromImage(cutImage);
                    c.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    c.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    Rectangle src = new Rectangle((initImage.Width - initImage.Height) / 2, 0, initImage.Height, initImage.Height);
                    Rectangle dst = new Rectangle(0, 0, initImage.Height, initImage.Height);
                    c.DrawImage(initImage, dst, src, System.Drawing.GraphicsUnit.Pixel);
                    // After the crop, newWidth and newHeight both equal the square's edge, and the
                    // final DrawImage uses them as its source rectangle.
                    newWidth = initImage.Height;
                }
                else
                {
                    cutImage = new System.Drawing.Bitmap((int)newWidth, (int)newWidth);
                    c = System.Drawing.Graphics.FromImage(cutImage);
                    c.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    c.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    Rectangle src = new Rectangle(0, (initImage.Height - initImage.Width) / 2, initImage.Width, initImage.Width);
                    Rectangle dst = new Rectangle(0, 0, initImage.Width, initImage.Width);
                    c.DrawImage(initImage, dst, src, System.Drawing.GraphicsUnit.Pixel);
                    newHeight = initImage.Width;
                }
                // initImage is replaced with a copy of the square crop, so the drawing step below
                // is the same for square inputs and cropped ones.
                initImage = (Image)cutImage.Clone();
                c.Dispose();
                cutImage.Dispose();
            }
            ///保存缩略图
            //生成新图
            //创建新图位图
            Image bitmap = new System.Drawing.Bitmap(side, side);
            //创建作图区域
            Graphics g = System.Drawing.Graphics.FromImage(bitmap);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            //裁剪图片
            g.Clear(System.Drawing.Color.White);
            // The white fill under the drawing covers any transparent pixels, because JPEG has no
            // alpha. The whole square is the source and is stretched to side x side.
            g.DrawImage(initImage, new System.Drawing.Rectangle(0, 0, side, side), new System.Drawing.Rectangle(0, 0, (int)newWidth, (int)newHeight), GraphicsUnit.Pixel);
            //保存缩略图

            //以下代码为保存图片时，设置压缩质量   
            System.Drawing.Imaging.ImageCodecInfo[] encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
            System.Drawing.Imaging.ImageCodecInfo ici = null;
            foreach (System.Drawing.Imaging.ImageCodecInfo codec in encoders)
            {
                // The JPEG encoder is the one that reads the quality setting. The file is written
                // as JPEG, whatever the extension of fileSaveUrl.
                if (codec.MimeType == "image/jpeg")
                {
                    ici = codec;
                }
            }

            // A single encoder parameter carries the quality, which the JPEG encoder reads on a 0
            // to 100 scale.
            System.Drawing.Imaging.EncoderParameters ep = new System.Drawing.Imaging.EncoderParameters(1);

            ep.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);

            bitmap.Save(fileSaveUrl, ici, ep);
            ep.Dispose();
            g.Dispose();
            bitmap.Dispose();
            initImage.Dispose();
        }

        /// <summary>
        /// 不失真裁剪
        /// </summary>
        /// <param name="fromFile"></param>
        /// <param name="fileSaveUrl"></param>
        /// <param name="maxWidth"></param>
        /// <param name="maxHeight"></param>
        /// <param name="quality"></param>
        public void CutForCustom(System.IO.Stream fromFile, string fileSaveUrl, int maxWidth, int maxHeight, int quality)
        {
            //加载图片
            System.Drawing.Image initImage = System.Drawing.Image.FromStream(fromFile, true);

            //缩略图宽、高计算
            if (initImage.Width <= maxWidth && initImage.Height <= maxHeight)
            {

                // When the image already fits within maxWidth x maxHeight, it is re-encoded as
                // JPEG with default settings. quality is not applied and nothing is scaled up.
                initImage.Save(fileSaveUrl, System.Drawing.Imaging.ImageFormat.Jpeg);
                return;
            }

            // From here on, the output is always exactly maxWidth x maxHeight. When the two aspect
            // ratios are equal as doubles, the whole image is scaled straight to that size.
            // Otherwise a centred region with the target aspect ratio is cut out first, so the
            // result is cropped rather than distorted.
            double setWidth = maxWidth;//设置的图片宽度
            double setHeight = maxHeight;//设置的图片高度
            double setAspectRatio = setWidth / setHeight;//设置图片的宽高比

            double actualWidth = initImage.Width;//实际图片的宽度
            double actualHeight = initImage.Height;//实际图片的高度
            double actualAspectRatio = actualWidth / actualHeight;//实际图片的宽高比

            //宽大于高或宽等于高（横图或正方）
            if (setAspectRatio == actualAspectRatio)
            {
                //按照设置的图片尺寸生成保存（长宽比一一致）
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(maxWidth, maxHeight))
                {
                    using (Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                    {

                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        g.Clear(System.Drawing.Color.White);
                        g.DrawImage(initImage, new System.Drawing.Rectangle(0, 0, maxWidth, maxHeight), new System.Drawing.Rectangle(0, 0, initImage.Width, initImage.Height), GraphicsUnit.Pixel);
                        bitmap.Save(fileSaveUrl, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                }


            }
            else
            {
                //生成正方形图片切片
                System.Drawing.Image cutImage = null; //原图
                System.Drawing.Graphics c = null;
                System.Drawing.Rectangle cut = new System.Drawing.Rectangle(0, 0, 0, 0);
                System.Drawing.Rectangle init = new System.Drawing.Rectangle(0, 0, 0, 0);
                // The target is relatively wider than the source, so the full width is kept and
                // the height is cut to width / ratio, centred vertically. For example, a 400x800
                // source into 200x100 has ratios 2 and 0.5. The cut is 400 x floor(400 / 2) =
                // 400x200 starting at y = floor((800 - 200) / 2) = 300, and it is then shrunk to
                // 200x100.
                if (setAspectRatio > actualAspectRatio)//宽高比大于实际图片的比值，以宽为基准裁剪成跟实际一样的长宽比，再按照自定义尺寸缩小
                {
                    cutImage = new System.Drawing.Bitmap(initImage.Width, (int)Math.Floor(initImage.Width / setAspectRatio));
                    c = System.Drawing.Graphics.FromImage(cutImage);
                    cut.X = 0;
                    cut.Y = (int)Math.Floor((initImage.Height - initImage.Width / setAspectRatio) / 2);
                    cut.Width = initImage.Width;
                    cut.Height = (int)Math.Floor(initImage.Width / setAspectRatio);

                    init.X = 0;
                    init.Y = 0;
                    init.Width = initImage.Width;
                    init.Height = (int)Math.Floor(initImage.Width / setAspectRatio);

                }
                else//宽高比小于实际图片的比值，以高为基准裁剪成跟实际一样的长宽比，再按照自定义尺寸缩小
                {
                    // The target is relatively taller, so the full height is kept and the width is
                    // cut to height x ratio, centred horizontally. For example, 1000x500 into
                    // 300x300 has ratios 1 and 2. The cut is floor(500 x 1) = 500 wide starting at
                    // x = floor((1000 - 500) / 2) = 250, which gives a 500x500 square that is then
                    // shrunk to 300x300.
                    cutImage = new System.Drawing.Bitmap((int)(Math.Floor(initImage.Height * setAspectRatio)), initImage.Height);
                    c = System.Drawing.Graphics.FromImage(cutImage);

                    cut.X = (int)Math.Floor((initImage.Width - initImage.Height * setAspectRatio) / 2);
                    cut.Y = 0;
                    cut.Width = (int)Math.Floor(initImage.Height * setAspectRatio);
                    cut.Height = initImage.Height;

                    init.X = 0;
                    init.Y = 0;
                    init.Width = (int)Math.Floor(initImage.Height * setAspectRatio);
                    init.Height = initImage.Height;

                }

                c.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                c.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                // init and cut are the same size, so this copies the region one to one into
                // cutImage. The scaling to the target size happens in the next drawing step.
                c.DrawImage(initImage, init, cut, GraphicsUnit.Pixel);

                System.Drawing.Image bitmap = new System.Drawing.Bitmap(maxWidth, maxHeight);
                Graphics g = System.Drawing.Graphics.FromImage(bitmap);
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                // As in CutForSquare, the white background shows wherever the source has
                // transparency, because the output is JPEG.
                g.Clear(System.Drawing.Color.White);
                g.DrawImage(cutImage, new System.Drawing.Rectangle(0, 0, maxWidth, maxHeight), new System.Drawing.Rectangle(0, 0, cutImage.Width, cutImage.Height), GraphicsUnit.Pixel);

                //保存缩略图

                //以下代码为保存图片时，设置压缩质量   
                System.Drawing.Imaging.ImageCodecInfo[] encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
                System.Drawing.Imaging.ImageCodecInfo ici = null;
                foreach (System.Drawing.Imaging.ImageCodecInfo codec in encoders)
                {
                    if (codec.MimeType == "image/jpeg")
                    {
                        ici = codec;
                    }
                }

                System.Drawing.Imaging.EncoderParameters ep = new System.Drawing.Imaging.EncoderParameters(1);

                // Only this cropping branch passes quality to the encoder. The equal-ratio branch
                // above saves with the default JPEG settings.
                ep.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);

                bitmap.Save(fileSaveUrl, ici, ep);
                g.Dispose();
                bitmap.Dispose();
                c.Dispose();
                cutImage.Dispose();
            }

            initImage.Dispose();
        }
        #endregion

        #region 压缩图片功能

        /// <summary>
        /// 生成缩略图
        /// 先将图片调整为给定的较大尺寸，裁剪出图片中间部分，再调整为给定的很小尺寸
        /// 这样缩略图看起来更清晰
        /// </summary>
        /// <param name="mg"> 原始图片 </param>
        /// <param name="newSize"> 缩略图尺寸 </param>
        /// <returns> 缩略图 </returns>
        public Bitmap GetImageThumb(Bitmap mg, Size newSize)
        {
            // 原始图片的宽度和高度  
            double fromWidth = 0;
            double fromHeight = 0;

            // tm is the larger of the two source-to-target ratios, so dividing both sides by it
            // fits the whole image inside newSize. For example, 800x600 into 100x100 gives ratios
            // 8 and 6, so tm = 8 and the drawn size is ceil(100) x ceil(75) = 100x75. Because of
            // Math.Ceiling, a side can come out one pixel larger than the exact quotient.
            double tm = 0.0;
            if (mg.Width / Convert.ToDouble(newSize.Width) > mg.Height / Convert.ToDouble(newSize.Height))
                tm = Convert.ToDouble(mg.Width) / Convert.ToDouble(newSize.Width);
            else
                tm = Convert.ToDouble(mg.Height) / Convert.ToDouble(newSize.Height);

            fromHeight = Math.Ceiling((double)mg.Height / tm);
            fromWidth = Math.Ceiling((double)mg.Width / tm);
            // 创建画布  
            Bitmap toMap;
            Size toSize = new Size((int)fromWidth, (int)fromHeight);

            toMap = new Bitmap(newSize.Width, newSize.Height);
            // 最终的图左上角的位置  
            int destX = 0;
            int destY = 0;

            // The drawn image is centred horizontally and placed against the bottom edge. In the
            // 100x75 case, destX = 0 and destY = 100 - 75 = 25, and the strip above stays
            // transparent.
            destX = (newSize.Width - toSize.Width) / 2;
            destY = newSize.Height - toSize.Height;

            // 绘图对象  
            Graphics graph = Graphics.FromImage(toMap);
            graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // 在画布上绘制图  
            graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            graph.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

            System.Drawing.Rectangle destRectangle = new System.Drawing.Rectangle(destX, destY, toSize.Width, toSize.Height);

            // The whole source is drawn at the fit size, keeping its aspect ratio. The returned
            // Bitmap and its Graphics are not released here, so the caller owns the result.
            graph.DrawImage(mg, destRectangle, 0, 0, mg.Width, mg.Height, System.Drawing.GraphicsUnit.Pixel);
            return toMap;
        }

        /// <summary>
        /// 生成缩略图
        /// </summary>
        /// <param name="sourceImg">原始图片</param>
        /// <param name="width">缩略图宽</param>
        /// <param name="height">缩略图高</param>
        /// <returns>缩略图</returns>
        public Image GetImageThumb(Image sourceImg, int width, int height)
        {
            // Stretches the whole source to exactly width x height, so the aspect ratio changes
            // when the two sizes differ. The second InterpolationMode assignment,
            // HighQualityBicubic, is the one in effect when drawing. sourceImg is left unchanged,
            // and the caller owns the new bitmap.
            Image img = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(img))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                g.DrawImage(sourceImg, new System.Drawing.Rectangle(0, 0, width, height), new System.Drawing.Rectangle(0, 0, sourceImg.Width, sourceImg.Height), GraphicsUnit.Pixel);
            }
            return img;
        }

        /// <summary>
        /// 制作缩略图
        /// </summary>
        /// <param name="sourceImg">原始图片</param>
        /// <param name="bili">比列</param>
        /// <returns>缩略图</returns>
        public Image GetImageThumb(Image sourceImg, double bili)
        {
            // Scales both sides by bili with Convert.ToInt32 rounding: 0.5 on 801x600 gives
            // 400x300, since 400.5 rounds to the even 400. For a bili of 1 or more, the same
            // sourceImg instance is returned rather than a copy, so disposing the result also
            // disposes the source.
            int width = Convert.ToInt32(sourceImg.Width * bili);
            int height = Convert.ToInt32(sourceImg.Height * bili);
            if (bili >= 1) return sourceImg;
            return GetImageThumb(sourceImg, width, height);
        }

        /// <summary>
        /// 获取按比例压缩之后——居中——的图片
        /// </summary>
        /// <param name="sourceImg"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public Image GetImageProportionCentre(Image sourceImg, Size size)
        {
            // Fits sourceImg inside size through GetPressBili, which shrinks it when too large and
            // never enlarges it. The result is centred on a new canvas of exactly size, and the
            // uncovered border stays transparent. For example, 800x400 into 200x200 gives ratio
            // 0.25 and a 200x100 thumbnail drawn at (0, 50). A 100x50 source gets ratio 1 and is
            // drawn unscaled at (50, 75).
            Image img = new Bitmap(size.Width, size.Height);
            double bili = GetPressBili(sourceImg.Size, size);
            // new Bitmap makes a copy, so the steps below work on a Bitmap whether GetImageThumb
            // returned a fresh image or sourceImg itself.
            Bitmap tempThumb = new Bitmap(GetImageThumb(sourceImg, bili));
            Graphics g = Graphics.FromImage(img);
            g.DrawImage(tempThumb, new Point((size.Width - tempThumb.Width) / 2, (size.Height - tempThumb.Height) / 2));
            return img;
        }
        #endregion

        #region 图片处理（灰色，反色，黑白处理）
        /// <summary>
        /// 图片灰色
        /// </summary>
        /// <param name="sourceImg"></param>
        /// <returns></returns>
        public Image GetImageGary(Image sourceImg)
        {
            // Works on a copy, so sourceImg is not modified. Each pixel becomes 0.299 R + 0.587 G
            // + 0.114 B, truncated and written to all three channels. For example, (200, 100, 50)
            // gives 59.8 + 58.7 + 5.7 = 124.2, so 124. The three-argument Color.FromArgb sets
            // alpha to 255, so transparency is dropped.
            Bitmap bitmap = new Bitmap(sourceImg);
            if (bitmap != null)
            {
                for (int i = 0; i < bitmap.Width; i++)
                {
                    for (int j = 0; j < bitmap.Height; j++)
                    {
                        Color color = bitmap.GetPixel(i, j);
                        int newColor = (int)(color.R * 0.299 + color.G * 0.587 + color.B * 0.114);
                        bitmap.SetPixel(i, j, Color.FromArgb(newColor, newColor, newColor));
                    }
                }
            }
            return bitmap;
        }

        /// <summary>
        /// 图片取反
        /// </summary>
        /// <param name="sourceImg"></param>
        /// <returns></returns>
        public Image GrayReverse(Image sourceImg)
        {
            // Inverts each colour channel of a copy, so (10, 20, 30) becomes (245, 235, 225). The
            // three-argument FromArgb sets alpha to 255, so transparent pixels come out opaque.
            // Applying the method twice restores the colours of an opaque image.
            Bitmap mybmp = new Bitmap(sourceImg);
            for (int i = 0; i < mybmp.Width; i++)
            {
                for (int j = 0; j < mybmp.Height; j++)
                {
                    Color tcol = mybmp.GetPixel(i, j);
                    Color newcol = Color.FromArgb(255 - tcol.R, 255 - tcol.G, 255 - tcol.B);
                    mybmp.SetPixel(i, j, newcol);
                }
            }
            return mybmp;
        }

        /// <summary>
        /// 图片二值化处理(也叫黑白处理)1
        /// </summary>
        /// <param name="sourceImg"></param>
        /// <returns></returns>
        public Image ConvertTo1Bpp1(Image sourceImg)
        {
            // Turns a copy of sourceImg into pure black and white around the mean blue value of
            // the whole image. The split adapts to how bright the image is, but it reads only that
            // one channel.
            Bitmap mybmp = new Bitmap(sourceImg);
            long allBright = 0;
            for (int i = 0; i < sourceImg.Width; i++)
                for (int j = 0; j < sourceImg.Height; j++)
                {
                    System.Drawing.Color tcol = mybmp.GetPixel(i, j);
                    allBright = allBright + tcol.B;
                }
            // The mean is taken over the blue channel only. The sum is a long, so large photos do
            // not overflow it. An image with zero width or height divides by zero here.
            allBright = allBright / (sourceImg.Width * sourceImg.Height);//计算平均灰度值
            //设置灰度界线，大于这个值为黑色，小于这个值为白色
            for (int i = 0; i < sourceImg.Width; i++)
            {
                for (int j = 0; j < sourceImg.Height; j++)
                {
                    System.Drawing.Color tcol = mybmp.GetPixel(i, j);
                    // The inverted blue value is compared with the inverted mean. A pixel turns
                    // black when 255-B exceeds 255-mean, that is when it is darker than the mean,
                    // and white otherwise. For example, with mean 100, B=50 gives 205 > 155, so
                    // the pixel is black.
                    int pixel = 255 - tcol.B;
                    System.Drawing.Color newcol = pixel > 255 - allBright ? System.Drawing.Color.FromArgb(0, 0, 0) : System.Drawing.Color.FromArgb(255, 255, 255);
                    mybmp.SetPixel(i, j, newcol);
                }
            }
            return mybmp;
        }

        /// <summary>
        /// 图片二值化处理(也叫黑白处理)2
        /// </summary>
        /// <param name="sourceImg"></param>
        /// <returns></returns>
        public Image ConvertTo1Bpp2(Image sourceImg)
        {
            // Builds a true 1-bit image. A pixel whose HSL brightness, (max + min) / 2 of its
            // channels on a 0 to 1 scale, is at least 0.5 sets its bit. The default two-entry
            // palette of Format1bppIndexed shows set bits as white and clear bits as black. Pixels
            // are read from a copy of sourceImg with GetPixel.
            Bitmap img = new Bitmap(sourceImg);
            int w = img.Width;
            int h = img.Height;
            //新建一个黑白位图，更改Format1bppIndexed为其他的值，可更改转换后的位图格式
            Bitmap bmpOut = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
            // LockBits gives direct access to the packed rows, and UnlockBits must run before
            // bmpOut is used or returned.
            BitmapData data = bmpOut.LockBits(new System.Drawing.Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, PixelFormat.Format1bppIndexed);//锁定数据区
            for (int y = 0; y < h; y++)
            {
                // Each row packs eight pixels per byte, most significant bit first. A 10-pixel row
                // needs (10 + 7) / 8 = 2 bytes, and pixel 9 sets bit 0x80 >> 1 = 0x40 of the
                // second byte. A new array is made for each row, so bits from the row above never
                // carry over.
                byte[] scan = new byte[(w + 7) / 8];
                for (int x = 0; x < w; x++)
                {
                    //纯白比较转换
                    if (img.GetPixel(x, y).GetBrightness() >= 0.5)// .GetPixel(x, y).GetBrightness()方法返回图片指定坐标处的亮度值
                        scan[x / 8] |= (byte)(0x80 >> (x % 8));
                }
                // Rows start Stride bytes apart, and Stride can exceed the packed length because
                // rows are padded. That is why each row is copied to Scan0 + Stride * y and not
                // written end to end.
                Marshal.Copy(scan, 0, IntPtr.Add(data.Scan0, data.Stride * y), scan.Length);
            }
            bmpOut.UnlockBits(data);
            return bmpOut;
        }

        /// <summary>
        /// 根据阀值处理图片
        /// </summary>
        /// <param name="b">需要处理的图片</param>
        /// <param name="threshold">阀值</param>
        /// <returns></returns>
        public unsafe Bitmap Threshoding(Bitmap b, byte threshold)
        {
            // Changes b in place and returns the same instance. Each pixel gets a gray level, and
            // its three colour bytes become 255 when that level is at least threshold, otherwise
            // 0. The alpha byte is left alone. With threshold 0, every pixel turns white.
            int w = b.Width;
            int h = b.Height;
            // Locking as Format32bppArgb makes every pixel four bytes in the order blue, green,
            // red, alpha, whatever the stored format of b. That is why p[2] is red and *p is blue.
            BitmapData srcData = b.LockBits(new System.Drawing.Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            byte* p = (byte*)(void*)srcData.Scan0;
            int nOffset = srcData.Stride - w * 4;
            for (int y = 0; y < h; ++y)
            {
                for (int x = 0; x < w; ++x)
                {
                    byte r = p[2];
                    byte g = p[1];
                    byte b1 = *p;
                    // The three integer weights sum to 65536, so the right shift by 16 divides by
                    // 65536 and yields a weighted average from 0 to 255. White gives (255 x 65536)
                    // >> 16 = 255.
                    byte gray = (byte)((r * 19595 + g * 38469 + b1 * 7472) >> 16);
                    if (gray >= threshold)
                    {
                        *p = *(p + 1) = *(p + 2) = 255;
                    }
                    else
                    {
                        *p = *(p + 1) = *(p + 2) = 0;
                    }
                    p += 4;
                }
                // nOffset skips any padding bytes between the last pixel of one row and the start
                // of the next.
                p += nOffset;
            }
            b.UnlockBits(srcData);
            return b;
        }

        /// <summary>
        /// Otsu算法自动计算阈值(大津法计算阈值对图片进行二值化处理)
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public unsafe Bitmap OtsuThreshold(Bitmap b)
        {
            // Picks a threshold with Otsu's method and applies it through Threshoding, which
            // changes b in place. The histogram counts the first byte of each pixel in the 32bpp
            // ARGB lock, which is the blue byte.
            int w = b.Width;
            int h = b.Height;
            byte threshold = 0;
            int[] histogram = new int[256];
            int total = 0;//总像素个数
            int cntBk = 0;//当前阀值下暗像素个数
            int cntFr = 0;//当前阀值下亮像素个数
            double sumall = 0;
            double sumBk = 0;
            double Tmax = -1;

            BitmapData srcData = b.LockBits(new System.Drawing.Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            byte* p = (byte*)(void*)srcData.Scan0;
            int nOffset = srcData.Stride - w * 4;
            for (int y = 0; y < h; ++y)
            {
                for (int x = 0; x < w; ++x)
                {
                    histogram[p[0]]++;//通过遍历图像像素获取灰度映射;
                    p += 4;
                }
                p += nOffset;
            }
            b.UnlockBits(srcData);

            // sumall is the sum of all levels weighted by their counts, and total is the pixel
            // count, w times h.
            for (int i = 0; i < 256; i++)
            {
                sumall += (i * histogram[i]);
                total += histogram[i];
            }
            // Each pass treats levels 0 to i as the dark class, counted in cntBk and sumBk, and
            // the rest as the bright class. The total count and sum are fixed, so maximising cntBk
            // x f1² + cntFr x f2² is the same as maximising the between-class variance. While
            // cntBk is zero, f1 is NaN and every comparison with it is false, so those levels are
            // never chosen. If all pixels share one level, the loop breaks at that level,
            // threshold stays 0 and the whole image turns white.
            for (int i = 0; i < 256; i++)
            {
                cntBk += histogram[i];
                cntFr = total - cntBk;
                if (cntFr == 0)
                    break;
                sumBk += i * histogram[i];
                double sumFr = sumall - sumBk;
                double f1 = sumBk / cntBk;//转化为阀值<255的灰度平均值
                double f2 = sumFr / cntFr;//转换为阀值>255的灰度平均值
                double T = cntBk * f1 * f1 + cntFr * f2 * f2;
                if (T > Tmax)
                {
                    // The loop breaks at level 255 at the latest, so i is at most 254 here and i +
                    // 1 fits in a byte.
                    Tmax = T;
                    // The dark class ends at level i, and Threshoding turns gray >= threshold
                    // white, so the cut is the level above it.
                    threshold = (byte)(i + 1);
                }
            }

            return Threshoding(b, threshold);
        }
        #endregion

        #region 对比图片
        /// <summary>
        /// 对图片进行对比
        /// </summary>
        /// <param name="firstImage">图片一</param>
        /// <param name="secondImage">图片二</param>
        /// <returns></returns>
        public bool ImageCompareString(Bitmap firstImage, Bitmap secondImage)
        {
            // Returns true only when both bitmaps encode to the same PNG bytes, compared as Base64
            // strings. The same MemoryStream is rewound and reused for the second image.
            MemoryStream ms = new MemoryStream();

            firstImage.Save(ms, ImageFormat.Png);
            string firstBitmap = Convert.ToBase64String(ms.ToArray());

            ms.Position = 0;
            secondImage.Save(ms, ImageFormat.Png);
            string secondBitmap = Convert.ToBase64String(ms.ToArray());

            if (firstBitmap.Equals(secondBitmap))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 图片水印处理
        /// <summary>
        /// 图片水印效果
        /// </summary>
        /// <param name="path">原图片地址</param>
        /// <param name="waterpath">水印图片地址</param>
        /// <param name="location">水印位置</param>
        /// <param name="newpath">生成的新水印地址</param>
        /// <param name="transparency">透明度</param>
        public void WaterMarkImage(string path, string waterpath, string location, string newpath, float transparency = 1.0f)
        {
            // Draws the image from waterpath onto the image from path and saves the result to
            // newpath. Only the exact lowercase extensions .jpg, .jpeg and .bmp are handled. Any
            // other source extension, .JPG or .png included, makes the method return without doing
            // anything. Image.FromFile keeps both files locked until their images are disposed.
            string pathExt = Path.GetExtension(path);
            if (pathExt == ".jpg" || pathExt == ".bmp" || pathExt == ".jpeg")
            {
                Image image = Image.FromFile(path);
                Image copyImage = Image.FromFile(waterpath);
                Graphics g = Graphics.FromImage(image);
                ImageAttributes imageAttributes = new ImageAttributes();
                ColorMap colorMap = new ColorMap();
                // The remap table turns every pure opaque green pixel of the watermark fully
                // transparent, so that colour acts as a key through which the photo shows.
                colorMap.OldColor = Color.FromArgb(255, 0, 255, 0);
                colorMap.NewColor = Color.FromArgb(0, 0, 0, 0);
                ColorMap[] remapTable = { colorMap };

                imageAttributes.SetRemapTable(remapTable, ColorAdjustType.Bitmap);

                // This matrix leaves the colour channels alone and multiplies alpha by
                // transparency. A value of 1 keeps the watermark as it is, 0.5 makes it half
                // transparent, and 0 hides it.
                float[][] colorMatrixElements ={
                        new float[] {1.0f,  0.0f,  0.0f,  0.0f, 0.0f},
                        new float[] {0.0f,  1.0f,  0.0f,  0.0f, 0.0f},
                        new float[] {0.0f,  0.0f,  1.0f,  0.0f, 0.0f},
                        new float[] {0.0f,  0.0f,  0.0f, transparency, 0.0f},
                        new float[] {0.0f,  0.0f,  0.0f, 0.0f, 1.0f} };
                ColorMatrix colorMatrix = new ColorMatrix(colorMatrixElements);
                imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                // GetLocation returns the top-left corner as two boxed ints, which are read back
                // here by parsing their text.
                ArrayList localation = GetLocation(location, image, copyImage);
                System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(int.Parse(localation[0].ToString()), int.Parse(localation[1].ToString()), copyImage.Width, copyImage.Height);

                // The watermark is drawn at its own pixel size, not scaled, through the remap and
                // alpha adjustments.
                g.DrawImage(copyImage, rectangle,
                    0, 0,
                    copyImage.Width,
                    copyImage.Height,
                    GraphicsUnit.Pixel, imageAttributes);
                copyImage.Dispose();
                g.Dispose();
                image.Save(newpath);
                image.Dispose();
            }
        }

        /// <summary>
        /// 添加水印
        /// </summary>
        /// <param name="path">原图片路径</param>
        /// <param name="waterpath">水印路径</param>
        /// <param name="location">水印位置</param>
        /// <param name="transparency">透明度</param>
        public Bitmap WaterMarkImage(string path, string waterpath, string location, float transparency = 1.0f)
        {
            // Draws the same way as the saving overload but returns a copy of the result instead
            // of writing a file. The source file is released when image is disposed. Returns null
            // when the extension of path is not one of the three accepted ones.
            Bitmap bitmapOut = null;
            string pathExt = Path.GetExtension(path);
            if (pathExt == ".jpg" || pathExt == ".bmp" || pathExt == ".jpeg")
            {
                Image image = Image.FromFile(path);
                Image copyImage = Image.FromFile(waterpath);
                Graphics g = Graphics.FromImage(image);
                ImageAttributes imageAttributes = new ImageAttributes();
                ColorMap colorMap = new ColorMap();
                colorMap.OldColor = Color.FromArgb(255, 0, 255, 0);
                colorMap.NewColor = Color.FromArgb(0, 0, 0, 0);
                ColorMap[] remapTable = { colorMap };

                imageAttributes.SetRemapTable(remapTable, ColorAdjustType.Bitmap);

                float[][] colorMatrixElements ={
                        new float[] {1.0f,  0.0f,  0.0f,  0.0f, 0.0f},
                        new float[] {0.0f,  1.0f,  0.0f,  0.0f, 0.0f},
                        new float[] {0.0f,  0.0f,  1.0f,  0.0f, 0.0f},
                        new float[] {0.0f,  0.0f,  0.0f, transparency, 0.0f},
                        new float[] {0.0f,  0.0f,  0.0f, 0.0f, 1.0f} };
                ColorMatrix colorMatrix = new ColorMatrix(colorMatrixElements);
                imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                ArrayList localation = GetLocation(location, image, copyImage);
                System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(int.Parse(localation[0].ToString()), int.Parse(localation[1].ToString()), copyImage.Width, copyImage.Height);

                g.DrawImage(copyImage, rectangle,
                    0, 0,
                    copyImage.Width,
                    copyImage.Height,
                    GraphicsUnit.Pixel, imageAttributes);
                bitmapOut = (Bitmap)image.Clone();
                copyImage.Dispose();
                g.Dispose();

                image.Dispose();


            }
            return bitmapOut;
        }

        /// <summary>
        /// 添加文字水印
        /// </summary>
        /// <param name="path">原文件目录</param>
        /// <param name="text">水印文本</param>
        /// <param name="newpath">新文件目录</param>
        public void WaterMarkText(string path, string text, string newpath)
        {
            // Loads the image through LoadImage, so an .xml path is read as a serialized Bitmap,
            // then stamps the text on it. An empty newpath skips the save, and the stamped image
            // is simply dropped.
            Image image = LoadImage(path);
            WaterMarkText(ref image, text);
            if (newpath.Length > 0)
            {
                image.Save(newpath);
            }
        }

        /// <summary>
        /// 添加文字水印
        /// </summary>
        /// <param name="image">原图片</param>
        /// <param name="text">水印文本</param>
        public void WaterMarkText(ref Image image, string text)
        {
            // Draws text in blue, in an 11-point font, with its top-left at (10, 18), directly
            // onto the image passed in, not onto a copy. Graphics.FromImage throws for indexed
            // pixel formats, such as the 1-bit result of ConvertTo1Bpp2.
            System.Drawing.Font f = new System.Drawing.Font("微软雅黑", 11);
            System.Drawing.Brush b = new SolidBrush(System.Drawing.Color.Blue);
            Graphics g = Graphics.FromImage(image);
            g.DrawString(text, f, b, 10, 18);
            g.Dispose();
        }

        /// <summary>
        /// 获取水印位置
        /// </summary>
        /// <param name="location">水印位置</param>
        /// <param name="img">原始图片</param>
        /// <param name="waterimg">水印图片</param>
        /// <returns></returns>
        private System.Collections.ArrayList GetLocation(string location, Image img, Image waterimg)
        {
            // Maps a position code to the watermark's top-left corner. LT, T, RT, LC, C, RC, LB
            // and B pick the eight named spots, the empty string picks (0, 0), and any other
            // value, null included, falls through to the bottom-right corner. Left and top
            // positions keep a 10-pixel margin, while right and bottom ones sit flush with the
            // edge. For example, an 800x600 image with a 200x100 mark at C gives (400 - 100, 300 -
            // 50) = (300, 250).
            ArrayList al = new ArrayList();
            int x = 0, y = 0;
            /// 左上，中上，右上
            /// 左中，中中，右中
            /// 左下，中下，右下
            if (location == "")
            {
                x = 0;
                y = 0;
            }
            else if (location == "LT")
            {
                x = 10;
                y = 10;
            }
            else if (location == "T")
            {
                x = img.Width / 2 - waterimg.Width / 2;
                y = 10;
            }
            else if (location == "RT")
            {
                x = img.Width - waterimg.Width;
                y = 10;
            }
            else if (location == "LC")
            {
                x = 10;
                y = img.Height / 2 - waterimg.Height / 2;
            }
            else if (location == "C")
            {
                x = img.Width / 2 - waterimg.Width / 2;
                y = img.Height / 2 - waterimg.Height / 2;
            }
            else if (location == "RC")
            {
                x = img.Width - waterimg.Width;
                y = img.Height / 2 - waterimg.Height / 2;
            }
            else if (location == "LB")
            {
                x = 10;
                y = img.Height - waterimg.Height;
            }
            else if (location == "B")
            {
                x = img.Width / 2 - waterimg.Width / 2;
                y = img.Height - waterimg.Height;
            }
            else
            {
                x = img.Width - waterimg.Width;
                y = img.Height - waterimg.Height;
            }
            al.Add(x);
            al.Add(y);
            return al;
        }
        #endregion

        #region 图片格式转换
        /// <summary>
        /// 图片格式的转换（可以实现多种格式的互相转换）
        /// </summary>
        /// <param name="sourcePath">源图片路径</param>
        /// <param name="distationPath">目标图片路径</param>
        /// <param name="format">保存格式</param>
        public void ImageFormatter(string sourcePath, string distationPath, string format)
        {
            // Opens sourcePath as a Bitmap and re-encodes it in the format named by format. The
            // name is lower-cased first, so JPG and jpg both select JPEG. An unknown name throws
            // before anything is written. The extension of distationPath is not compared with the
            // format.
            Bitmap bitmap = new Bitmap(sourcePath);
            switch (format.ToLower())
            {
                case "bmp":
                    bitmap.Save(distationPath, ImageFormat.Bmp);
                    break;
                case "emf":
                    bitmap.Save(distationPath, ImageFormat.Emf);
                    break;
                case "gif":
                    bitmap.Save(distationPath, ImageFormat.Gif);
                    break;
                case "ico":
                    bitmap.Save(distationPath, ImageFormat.Icon);
                    break;
                case "jpg":
                    bitmap.Save(distationPath, ImageFormat.Jpeg);
                    bitmap.Dispose();
                    break;
                case "png":
                    bitmap.Save(distationPath, ImageFormat.Png);
                    break;
                case "tif":
                    bitmap.Save(distationPath, ImageFormat.Tiff);
                    break;
                case "wmf":
                    bitmap.Save(distationPath, ImageFormat.Wmf);
                    break;
                default:
                    throw new Exception("无法转换此格式！");
            }
        }
        #endregion

        #region 图片压缩
        /// <summary>
        /// 指定文件路径压缩图片
        /// </summary>
        /// <param name="frompath">压缩前图片路径</param>
        /// <param name="topath">压缩后路径</param>
        /// <param name="width">指定宽度，高度默认比例缩放</param>
        /// <returns>压缩是否成功</returns>
        public bool ImageCompress(string frompath, string topath, int width = -1, int height = -1)
        {
            // Redraws the file at the requested size and writes JPEG data to topath, whatever its
            // extension. Any failure is printed and returns false, including a missing file or a
            // size of zero or below that is not -1.
            try
            {
                System.Drawing.Image image = System.Drawing.Image.FromFile(frompath);
                // -1 keeps the original width; a height of -1 scales with the width.
                width = width == -1 ? image.Width : width;
                // For example, a 1000x750 image with width 400 and height -1 gets 750 x 400 / 1000
                // = 300. A height given without a width keeps the original width, so the image is
                // stretched.
                height = height == -1 ? Convert.ToInt32(image.Height * width / (double)image.Width) : height;
                Bitmap bitmap = new Bitmap(width, height);
                Graphics g = Graphics.FromImage(bitmap);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                // Drawing into a destination rectangle alone scales the whole source to fill it.
                g.DrawImage(image, new Rectangle(0, 0, width, height));
                bitmap.Save(topath, System.Drawing.Imaging.ImageFormat.Jpeg);
                g.Dispose();
                bitmap.Dispose();
                image.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// 指定文件路径压缩图片（按比列缩放）
        /// </summary>
        /// <param name="frompath">压缩前图片路径</param>
        /// <param name="topath">压缩后路径</param>
        /// <param name="bili">压缩比列</param>
        /// <returns></returns>
        public bool ImageCompress(string frompath, string topath, double bili)
        {
            // Scales both sides by bili with Convert.ToInt32 rounding, so 0.5 on 1000x750 gives
            // 500x375, and writes JPEG data to topath. Values above 1 enlarge the image. Failures
            // return false without printing anything.
            try
            {
                System.Drawing.Image image = System.Drawing.Image.FromFile(frompath);
                int width = Convert.ToInt32(image.Width * bili);
                int height = Convert.ToInt32(image.Height * bili);
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height);
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, new System.Drawing.Rectangle(0, 0, width, height));
                bitmap.Save(topath, System.Drawing.Imaging.ImageFormat.Jpeg);
                g.Dispose();
                bitmap.Dispose();
                image.Dispose();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 压缩图片（指定大小）
        /// </summary>
        /// <param name="frompath">图片路径</param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public Bitmap ImageCompress(string frompath, int width = -1, int height = -1)
        {
            // Returns the file redrawn at width x height, where each -1 is replaced by that side
            // of the original on its own. Unlike the saving overload, a single -1 does not keep
            // the aspect ratio. The result is a clone of an in-memory bitmap, so it does not hold
            // the source file. Any failure is printed and returns null.
            Bitmap bitmapOut = null;
            try
            {
                System.Drawing.Image image = System.Drawing.Image.FromFile(frompath);
                width = width == -1 ? image.Width : width;
                height = height == -1 ? image.Height : height;
                Bitmap bitmap = new Bitmap(width, height);
                Graphics g = Graphics.FromImage(bitmap);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, new Rectangle(0, 0, width, height));
                bitmapOut = (Bitmap)bitmap.Clone();
                g.Dispose();
                bitmap.Dispose();
                image.Dispose();
                return bitmapOut;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return bitmapOut;
            }
        }

        /// <summary>
        ///  保存图片为jepg格式
        /// </summary>
        /// <param name="from">原始图片路径</param>
        /// <param name="to">保存路径</param>
        /// <param name="Qty">质量</param>
        /// <returns>是否成功</returns>
        public bool KiSaveAsJPEG(string from, string to, int Qty)
        {
            // Re-encodes the file at from as JPEG at to, with quality Qty on the encoder's 0 to
            // 100 scale, using the encoder GetCodecInfo finds. Any failure, such as an unreadable
            // source, returns false.
            try
            {
                Bitmap bit = new Bitmap(from);
                System.Drawing.Imaging.EncoderParameter myEncoderParameter;
                System.Drawing.Imaging.EncoderParameters myEncoderParameters = new System.Drawing.Imaging.EncoderParameters(1);
                myEncoderParameter = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, Qty);
                myEncoderParameters.Param[0] = myEncoderParameter;
                bit.Save(to, GetCodecInfo("image/jpeg"), myEncoderParameters);
                bit.Dispose();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取图片编码信息
        /// </summary>
        /// <param name="coderType"></param>
        /// <returns></returns>
        private System.Drawing.Imaging.ImageCodecInfo GetCodecInfo(string coderType)
        {
            // Returns the last installed encoder whose MIME type equals coderType exactly, case
            // included, or null when none matches.
            System.Drawing.Imaging.ImageCodecInfo[] CodecInfo = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
            System.Drawing.Imaging.ImageCodecInfo foundCodecInfo = null;
            foreach (System.Drawing.Imaging.ImageCodecInfo tem in CodecInfo)
            {
                if (tem.MimeType.Equals(coderType))
                    foundCodecInfo = tem;
            }
            return foundCodecInfo;
        }
        #endregion

        #region 图片、数据库存储（字节流） 

        /// <summary>
        /// 图片转换成字节数组
        /// </summary>
        public byte[] ImageToByteArray2(Image image)
        {
            // Returns PNG bytes of the image after reducing it to 16bpp RGB555, so colours are
            // quantized to five bits per channel and transparency is lost. On failure the
            // exception is printed and null is returned. The finally block disposes the bitmap and
            // closes the stream in either case.
            MemoryStream ms = new MemoryStream();
            Bitmap newBmp = new Bitmap(200, 200);
            byte[] imagedata;
            try
            {
                Bitmap bmp1 = new Bitmap(image);
                newBmp = new Bitmap(image.Size.Width, image.Size.Height, System.Drawing.Imaging.PixelFormat.Format16bppRgb555);
                Graphics grph = Graphics.FromImage(newBmp);
                grph.DrawImage(bmp1, 0, 0);
                newBmp.Save(ms, ImageFormat.Png);
                grph.Dispose();
                bmp1.Dispose();
                // After Save, the stream position sits at the end of the written data and so
                // equals the PNG length. The stream is then rewound and read back into an array of
                // that length.
                int streamLength = (int)ms.Position;
                imagedata = new byte[ms.Position];
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(imagedata, 0, streamLength);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                imagedata = null;
            }
            finally
            {
                newBmp.Dispose();
                ms.Close();
            }

            return imagedata;
        }

        /// <summary>
        /// 图片转换成字节数组
        /// </summary>
        public byte[] ImageToByteArray(Image image)
        {
            // Returns null for a null image. Otherwise it encodes a copy as PNG, which keeps full
            // colour and alpha, and ByteArrayToImage turns the bytes back into an image.
            // ms.ToArray copies all written bytes whatever the stream position is.
            if (image == null) return null;
            Bitmap bmp = new Bitmap(image);
            MemoryStream ms = null;
            byte[] bmpBytes;
            try
            {
                ms = new MemoryStream();
                bmp.Save(ms, ImageFormat.Png);
                bmpBytes = ms.ToArray();
            }
            catch (ArgumentNullException)
            {
                throw;
            }
            finally
            {
                ms.Close();
            }

            return bmpBytes;
        }

        /// <summary>
        /// 字节数组转换成图片
        /// </summary>
        public Image ByteArrayToImage(byte[] byteArrayIn)
        {
            // Returns null for an empty array. Otherwise it decodes the bytes with
            // Image.FromStream, and an ArgumentException from undecodable data reaches the caller.
            if (byteArrayIn.Length == 0) return null;
            Image image = null;
            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream(byteArrayIn);
                image = Image.FromStream(ms);
            }
            catch (ArgumentNullException)
            {
                throw;
            }
            catch (ArgumentException)
            {
                throw;
            }
            finally
            {
                // GDI+ needs the stream for the life of the Image, so it is closed only when
                // decoding failed.
                if (image == null) ms.Close();
            }
            return image;
        }
        #endregion
        /// <summary>
        /// 在PictureBox控件中可以显示图片
        /// </summary>
        /// <param name="pictureBox">目标PictureBox控件</param>
        /// <param name="path">图片的路径</param>
        /// <param name="image">图片</param>
        public void ShowImage(ref PictureBox pictureBox, string path, Image image)
        {
            // When IniSettings.SaveImageType equals ImageType.Database, the given image is shown
            // and path is ignored. Otherwise the image is loaded from path through LoadImage,
            // which yields null on failure and leaves the box empty.
            if (IniSettings.SaveImageType == IniSettings.ImageType.Database)
            {
                pictureBox.Image = image;
            }
            else
            {
                pictureBox.Image = LoadImage(path);
            }
        }

        #region 图片转ICON
        /// <summary>
        /// 图片转ICON
        /// </summary>
        /// <param name="fromFile"></param>
        /// <returns></returns>
        public Icon ImageToIcon(string fromFile)
        {
            // Builds a 32x32 icon from the file. ImageCompress writes a 32x32 copy to temp.png in
            // the source file's folder, replacing any file of that name. That copy is reopened,
            // cloned and turned into an icon through a GDI handle, and the temporary file is
            // deleted. Any failure is printed and returns null.
            Icon icoReturn = null;
            string temp = Path.GetDirectoryName(fromFile);
            string toThumbnail = temp + "\\temp.png";
            try
            {
                ImageCompress(fromFile, toThumbnail, 32, 32);
                Bitmap thumbnail = new Bitmap(toThumbnail);
                // Cloning to a 24bpp format drops the alpha channel before the icon handle is
                // made.
                Bitmap smallThumbnail = thumbnail.Clone(new System.Drawing.Rectangle(0, 0, 32, 32), System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                icoReturn = Icon.FromHandle(smallThumbnail.GetHicon());
                // The bitmaps are disposed before File.Delete because new Bitmap keeps its file
                // locked while the bitmap exists.
                thumbnail.Dispose();
                thumbnail = null;
                smallThumbnail.Dispose();
                smallThumbnail = null;
                File.Delete(toThumbnail);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            return icoReturn;
        }
        #endregion
    }
}
