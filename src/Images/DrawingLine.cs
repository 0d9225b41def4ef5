using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SOLRINIX.Bases.Images
{
    /// <summary>
    /// Drawing Line Charts on PictureBox or otther Controls.
    /// </summary>
    public class DrawingLine : IDisposable
    {
        #region "DATAPoint"
        /// <summary>
        /// DATA for drawing objects.
        /// </summary>
        public class DATAPoint
        {
            private int mIndex = 0;
            private int mAvgValue = 0;

            private int mMaxValue = 0;
            private int mMinValue = 0;

            private int mMaxIndex = 0;
            private int mMinIndex = 0;
            private Color[] mForeColor = { Color.Blue, Color.Red, Color.Green, Color.Brown, Color.Cyan, Color.DarkGray, Color.Orange, Color.Black };

            private List<int> lstData = new List<int>();

            /// <summary>
            /// Create a data for show in the line.
            /// </summary>
            /// <param name="index">index of data between 0 and 7.</param>
            public DATAPoint(int index)
            {
                mIndex = index;
            }
            /// <summary>
            /// Index of data.
            /// </summary>
            public int Index
            {
                get { return mIndex; }

                set
                {
                    mIndex = value;
                }

            }

            /// <summary>
            /// value average.
            /// </summary>
            public int AvgValue
            {
                get { return mAvgValue; }

                set
                {
                    mAvgValue = value;
                }

            }
            /// <summary>
            /// maximum value in data.
            /// </summary>
            public int MaxValue
            {
                get { return mMaxValue; }

                set
                {
                    mMaxValue = value;
                }
            }
            /// <summary>
            /// minimum value.
            /// </summary>
            public int MinValue
            {
                get { return mMinValue; }

                set
                {
                    mMinValue = value;
                }
            }
            /// <summary>
            /// index of the maximum in the data.
            /// </summary>
            public int MaxIndex
            {
                get { return mMaxIndex; }

                set
                {
                    mMaxIndex = value;
                }
            }
            /// <summary>
            /// index of the minimum in the data.
            /// </summary>
            public int MinIndex
            {
                get { return mMinIndex; }

                set
                {
                    mMinIndex = value;
                }
            }
            /// <summary>
            /// get a color by the index.
            /// </summary>
            public Color ForeColor
            {
                // The index must be between 0 and 7, the eight entries of the colour table; any
                // other index throws when the colour is read.
                get { return mForeColor[mIndex]; }
            }
            /// <summary>
            /// add value and remane to the Sending data.
            /// </summary>
            /// <param name="data"></param>
            /// <param name="max"></param>
            public void AddData(int data, int max)
            {
                // Before the new value is added, the list is trimmed while it holds more than max
                // values, so after the add it can hold up to max + 1 values. With max 36 a series
                // keeps at most 37 points.
                int sum = 0;
                while (lstData.Count > max) lstData.RemoveAt(0);
                lstData.Add(data);
                // The minimum and maximum and their indices are found anew over the values the
                // list now holds.
                mMinValue = mMaxValue = lstData[0];
                mMinIndex = mMaxIndex = 0;
                for (int i = 0; i < lstData.Count; i++)
                {
                    if (mMinValue > lstData[i])
                    {
                        mMinValue = lstData[i];
                        mMinIndex = i;
                    }
                    if (mMaxValue < lstData[i])
                    {
                        mMaxValue = lstData[i];
                        mMaxIndex = i;
                    }
                    sum += lstData[i];
                }
                // The list holds at least the value just added, so Count is never zero here. The
                // average uses integer division, so 7 / 2 gives 3.
                mAvgValue = sum / lstData.Count;
            }
            /// <summary>
            /// the values to display in the chart.
            /// </summary>
            public int[] Data
            {
                get { return lstData.ToArray(); }

            }



        }
        #endregion

        #region "Field"
        private int mPenSize = 1;
        private int mMargins = 40;
        private int mXStep = 20;
        private int mYStart = 0;
        private int mYStep = 10;

        private Color mBackColor = Color.Gray;
        private Color mForeColor = Color.Blue;

        private const int MOVELEFT = -2;
        private const int MOVETOP = -2;
        #endregion
        #region "Property"
        /// <summary>
        /// Set the pen size for Borders of lines.
        /// </summary>
        public int PenSize
        {
            get { return mPenSize; }

            set
            {
                mPenSize = value;
            }
        }
        /// <summary>
        /// Set the Margins for the AXIS.
        /// </summary>
        public int Margins
        {
            get { return mMargins; }

            set
            {
                mMargins = value;
            }
        }
        /// <summary>
        /// set the X Step.
        /// </summary>
        public int XStep
        {
            get { return mXStep; }

            set
            {
                mXStep = value;
            }
        }
        /// <summary>
        /// set the Value Y to start drawing.
        /// </summary>
        public int YStart
        {
            get { return mYStart; }

            set
            {
                mYStart = value;
            }
        }
        /// <summary>
        /// set the Y steps.
        /// </summary>
        public int YStep
        {
            get { return mYStep; }

            set
            {
                mYStep = value;
            }
        }
        /// <summary>
        /// Call the number of X.
        /// </summary>
        /// <returns></returns>
        public int XCount()
        {
            // The number of X steps that fit between the two margins. With width 800, margins 40
            // and an X step of 20 this is (800 - 80) / 20 = 36.
            return (mWidth - mMargins * 2) / mXStep;
        }
        /// <summary>
        /// call the number of Y.
        /// </summary>
        /// <returns></returns>
        public int YCount()
        {
            // The number of Y steps that fit between the two margins. With height 600, margins 40
            // and a Y step of 10 this is (600 - 80) / 10 = 52.
            return (mHeight - mMargins * 2) / mYStep;
        }

        private List<DATAPoint> lstMainPoint = new List<DATAPoint>();
        /// <summary>
        /// the X value
        /// </summary>
        public int XValue
        {
            get { return mXValue; }

            set
            {
                mXValue = value;
            }
        }
        /// <summary>
        /// the Y value.
        /// </summary>
        public int YValue
        {
            get { return mYValue; }

            set
            {
                mYValue = value;
            }
        }
        /// <summary>
        /// the width of the picture.
        /// </summary>
        public int Width
        {
            get { return mWidth; }

            set
            {
                mWidth = value;
            }
        }
        /// <summary>
        /// the height of the picture.
        /// </summary>
        public int Height
        {
            get { return mHeight; }

            set
            {
                mHeight = value;
            }
        }
        /// <summary>
        /// the background color.
        /// </summary>
        public Color BackColor
        {
            get { return mBackColor; }

            set
            {
                mBackColor = value;
            }
        }
        /// <summary>
        /// the foreground color.
        /// </summary>
        public Color ForeColor
        {
            get { return mForeColor; }

            set
            {
                mForeColor = value;
            }
        }
        #endregion
        #region "Constructor"

        /// <summary>
        /// Creata a new box with dimension 800x600.
        /// </summary>
        public DrawingLine()
            : this(800, 600, 2, 10, Color.Gray, Color.Blue)
        {
        }
        /// <summary>
        /// Create a new box for the graphic.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public DrawingLine(int width, int height)
            : this(width, height, 2, 10, Color.Gray, Color.Blue)
        {
        }
        /// <summary>
        /// Create a new box for the graphic.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="Xmax"></param>
        /// <param name="Ymax"></param>
        public DrawingLine(int width, int height, int Xmax, int Ymax)
            : this(width, height, Xmax, Ymax, Color.Gray, Color.Blue)
        {
        }
        /// <summary>
        /// Create a new box for the graphic.
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="Xmax"></param>
        /// <param name="Ymax"></param>
        /// <param name="backColor"></param>
        /// <param name="foreColor"></param>
        public DrawingLine(int width, int height, int Xmax, int Ymax, Color backColor, Color foreColor)
        {
            mWidth = width;
            mHeight = height;
            mXValue = Xmax;
            mYValue = Ymax;
            mBackColor = backColor;
            mForeColor = foreColor;
        }
        #endregion
        /// <summary>
        /// Initian object and the control to drawing.
        /// </summary>
        /// <param name="picbox">control or picturebox.</param>
        public void Init(Control picbox)
        {
            // Drawing goes into mybitmap, which the control shows as its background image, so the
            // size comes from the control and the constructor's width and height are replaced.
            ctl = picbox;
            mWidth = picbox.Width;
            mHeight = picbox.Height;
            if (doublebufferg != null) doublebufferg.Dispose();
            Bitmap oldBitmap = mybitmap;
            mybitmap = new Bitmap(mWidth, mHeight);
            doublebufferg = Graphics.FromImage(mybitmap);
            ctl.BackgroundImage = mybitmap;
            if (oldBitmap != null) oldBitmap.Dispose();
            doublebufferg.Clear(mBackColor);
            Rectangle bg = new Rectangle(0, 0, mWidth, mHeight);
            doublebufferg.FillRectangle(new SolidBrush(mBackColor), bg);
            // The background is painted first and the axes are drawn on top of it.
            DrawXY(ref doublebufferg);
            SetYAxis(ref doublebufferg);
            SetXAxis(ref doublebufferg);
        }
        /// <summary>
        /// Initian object and the control to drawing.
        /// </summary>
        /// <param name="picbox">picturebox.</param>
        public void Init(PictureBox picbox)
        {
            Init((Control)picbox);
        }
        /// <summary>
        /// get the bitmap of picture was maked.
        /// </summary>
        public Bitmap mybitmap;//an object of bitmap
        private int mXValue;
        private int mYValue;
        private int mWidth;
        private int mHeight;
        /// <summary>
        /// Draw line chart with index
        /// </summary>
        /// <param name="index">inde to drawing 0-7.</param>
        /// <param name="data">the data in the lin.</param>
        public void DrawLineS(int index, int data)
        {
            // Nothing is drawn until Init has given this object a control.
            if (ctl == null) return;
            // If the control has been resized, the size, the bitmap and the axes are rebuilt
            // before drawing.
            if (ctl.Width != mWidth || ctl.Height != mHeight) Init(ctl);
            List<Point> oldPoints;
            List<Point> newPoints;
            for (int i = 0; i < lstMainPoint.Count; i++)
            {
                if (lstMainPoint[i].Index == index)
                {
                    // The old line is erased by drawing its points again in the background colour.
                    // This must come before AddData, because once the oldest value scrolls out the
                    // old coordinates can no longer be rebuilt.
                    oldPoints = getListPoint(lstMainPoint[i].Data);

                    // The whole old polyline is painted over only when the series is full, which
                    // is when the points shift left.
                    if (lstMainPoint[i].Data != null && lstMainPoint[i].Data.Length >= XCount() && lstMainPoint[i].Index == index)
                    {
                        doublebufferg.DrawLines(new Pen(mBackColor, mPenSize), oldPoints.ToArray());
                        for (int j = 0; j < oldPoints.Count; j++)
                        {
                            doublebufferg.DrawEllipse(new Pen(mBackColor), (float)(oldPoints[j].X - 1.5), (float)(oldPoints[j].Y - 1.5), PenSize * 3, PenSize * 3);
                        }
                    }
                    // These indices come from the previous AddData and point into the old point
                    // list. They erase the old maximum and minimum rings and value labels.
                    doublebufferg.DrawEllipse(new Pen(mBackColor), oldPoints[lstMainPoint[i].MaxIndex].X - 3, oldPoints[lstMainPoint[i].MaxIndex].Y - 3, PenSize * 6, PenSize * 6);
                    doublebufferg.DrawEllipse(new Pen(mBackColor), oldPoints[lstMainPoint[i].MinIndex].X - 3, oldPoints[lstMainPoint[i].MinIndex].Y - 3, PenSize * 6, PenSize * 6);
                    doublebufferg.DrawString(lstMainPoint[i].MaxValue.ToString(), new Font("Times New Roman", 9), new SolidBrush(mBackColor), new PointF(mMargins + 2, oldPoints[lstMainPoint[i].MaxIndex].Y - 15));
                    doublebufferg.DrawString(lstMainPoint[i].MinValue.ToString(), new Font("Times New Roman", 9), new SolidBrush(mBackColor), new PointF(mMargins + 2, oldPoints[lstMainPoint[i].MinIndex].Y + 5));


                    // The series is trimmed to XCount, so the line never runs past the X axis.
                    lstMainPoint[i].AddData(data, XCount());
                    newPoints = getListPoint(lstMainPoint[i].Data);
                    for (int j = 0; j < newPoints.Count; j++)
                    {
                        doublebufferg.DrawEllipse(new Pen(lstMainPoint[i].ForeColor), (float)(newPoints[j].X - 1.5), (float)(newPoints[j].Y - 1.5), PenSize * 3, PenSize * 3);
                    }
                    // The maximum and minimum of the new data are ringed in black.
                    doublebufferg.DrawEllipse(new Pen(Color.Black), newPoints[lstMainPoint[i].MaxIndex].X - 3, newPoints[lstMainPoint[i].MaxIndex].Y - 3, PenSize * 6, PenSize * 6);
                    doublebufferg.DrawEllipse(new Pen(Color.Black), newPoints[lstMainPoint[i].MinIndex].X - 3, newPoints[lstMainPoint[i].MinIndex].Y - 3, PenSize * 6, PenSize * 6);

                    // DrawLines needs at least two points, so with a single value only its dot and
                    // rings are drawn.
                    if (lstMainPoint[i].Data.Length > 1)
                    {
                        // Each series gets a 100-pixel-wide label box, offset by its index from x
                        // = 200. Index 0 sits at x 200 and index 7 at x 900. The box is cleared
                        // before the text is drawn again.
                        Rectangle re = new Rectangle((lstMainPoint[i].Index * 100) + 200, 0, 100, mMargins * 2);
                        doublebufferg.FillRectangle(new SolidBrush(mBackColor), re);
                        string s = "Max: " + lstMainPoint[i].MaxValue + Environment.NewLine + "Min: " + lstMainPoint[i].MinValue + Environment.NewLine + "Avg: " + lstMainPoint[i].AvgValue;
                        doublebufferg.DrawString(s, new Font("Times New Roman", 10), new SolidBrush(lstMainPoint[i].ForeColor), (lstMainPoint[i].Index * 100) + 200, 5);
                        doublebufferg.DrawLines(new Pen(lstMainPoint[i].ForeColor, mPenSize), newPoints.ToArray());
                    }
                    // The control repaints from the bitmap. Only the first series whose index
                    // matches is updated.
                    ctl.Invalidate();
                    return;
                }
            }
            // The first value for a new index only creates the series and is not drawn; it appears
            // with the next call for that index.
            DATAPoint da = new DATAPoint(index);
            da.AddData(data, XCount());
            lstMainPoint.Add(da);
        }
        /// <summary>
        /// AUto Change the range of Y axis.
        /// </summary>
        /// <param name="Ymax"></param>
        private void AutoChangeYAxis(int Ymax)
        {
            // The Y value is widened when the largest value needs more steps than fit. For
            // example, with Ymax 1000, a Y value of 10 and 52 steps, 100 > 52, so hm = 1000 / 52 /
            // 5 = 3 and the Y value becomes 20, which is always a multiple of 5. Init then redraws
            // the axes with the new scale.
            if (Ymax / mYValue > YCount())
            {
                int hm = Ymax / YCount() / 5;
                mYValue = ((hm + 1) * 5);
                Init(ctl);
            }
        }
        /// <summary>
        /// Get List Point of each line. 
        /// </summary>
        /// <param name="dataarray"></param>
        /// <returns></returns>
        public List<Point> getListPoint(int[] dataarray)
        {

            List<Point> mylist = new List<Point>();
            try
            {
                for (int i = 0; i < dataarray.Length; i++)
                {
                    // A value is scaled to pixels by the Y step per Y value (the units per step),
                    // with integer division last. With a Y start of 0, a Y value of 10, a Y step
                    // of 5 and a height of 600, the value 50 lands at y = 600 - 40 - 25 = 535, and
                    // the value 52 at 534. A Y value of 0 throws, the catch swallows it, and the
                    // points built so far are returned.
                    Point p = new Point(mMargins + (i * mXStep), mHeight - mMargins - ((dataarray[i] - mYStart) * mYStep / mYValue));
                    mylist.Add(p);
                }
            }
            catch { }
            return mylist;
        }
        /// <summary>
        /// drawing edges of rectangle of graph.
        /// </summary>
        /// <param name="g"></param>
        public void DrawXY(ref Graphics g)
        {
            Pen mypen = new Pen(Color.Black, 2);
            SolidBrush ssolidb = new SolidBrush(Color.Black);
            // This is the arrow head at the right end of the X axis. MOVETOP shifts the whole axis
            // down by 2 pixels.
            Point[] myPoint = { new Point(mWidth - (mMargins + 5), mHeight - (mMargins + 2 + MOVETOP)), new Point(mWidth - (mMargins + 5), mHeight - (mMargins - 2 + MOVETOP)), new Point(mWidth - mMargins, mHeight - (mMargins + MOVETOP)) };
            g.DrawLine(mypen, mMargins, mHeight - (mMargins + MOVETOP), mWidth - mMargins, mHeight - (mMargins + MOVETOP));
            g.DrawPolygon(mypen, myPoint);
            g.DrawString("X", new Font("Times New Roman", 9), ssolidb, mWidth - (mMargins - 5), mHeight - (mMargins + 5 + MOVETOP));
            // This is the arrow head at the top of the Y axis. MOVELEFT shifts the whole axis left
            // by 2 pixels so it does not cover the data points at x = Margins.
            Point[] myPoint2 = { new Point(mMargins - 2 + MOVELEFT, mMargins + 5), new Point(mMargins + MOVELEFT, mMargins), new Point(mMargins + 2 + MOVELEFT, mMargins + 5) };
            g.DrawLine(mypen, mMargins + MOVELEFT, mHeight - mMargins, mMargins + MOVELEFT, mMargins);
            g.DrawPolygon(mypen, myPoint2);
            g.DrawString("Y", new Font("Times New Roman", 9), ssolidb, mMargins - 15 + MOVELEFT, mMargins);

        }
        /// <summary>
        /// draw Mesh on Y axis.
        /// </summary>
        /// <param name="g"></param>
        public void SetYAxis(ref Graphics g)
        {
            Pen smallPen = new Pen(Color.Goldenrod, 1);
            Pen mypen = new Pen(Color.Black, 2);
            SolidBrush ssolidb = new SolidBrush(Color.Black);
            int startX = mMargins - 8 + MOVELEFT;
            int startY = mHeight - mMargins;
            int endX = mMargins + MOVELEFT;
            for (int i = 0; i <= YCount(); i++)
            {
                int posy = startY - i * mYStep;
                // Every fifth tick is a long black tick with a label; the others are short
                // goldenrod ticks.
                if (i % 5 == 0)
                {
                    g.DrawLine(mypen, startX, posy, endX, posy);
                    // The label is the tick count times the Y value, plus the Y start. With a Y
                    // value of 10, tick 5 is labelled 50.
                    string sValue = (i * YValue + mYStart).ToString();
                    g.DrawString(sValue, new Font("Times New Roman", 8), ssolidb, startX - (mMargins - 10 + MOVELEFT), posy - 5);
                }
                else
                {
                    g.DrawLine(smallPen, startX, posy, endX, posy);
                }
            }
        }
        /// <summary>
        /// draw Mesh on X axis.
        /// </summary>
        /// <param name="g"></param>
        public void SetXAxis(ref Graphics g)
        {
            Pen smallPen = new Pen(Color.Goldenrod, 1);
            Pen mypen = new Pen(Color.Black, 2);
            SolidBrush ssolidb = new SolidBrush(Color.Black);
            int startY = mHeight - (mMargins + MOVETOP);
            int endY = mHeight - (mMargins - 8 + MOVETOP);

            for (int i = 0; i <= XCount(); i++)
            {
                int posx = mMargins + i * mXStep;
                if (i % 5 == 0)
                {
                    g.DrawLine(mypen, posx, startY, posx, endY);
                    // The label is the tick count times the X value. With an X value of 2, tick 5
                    // is labelled 10.
                    string sValue = (i * XValue).ToString();
                    g.DrawString(sValue, new Font("Times New Roman", 8), ssolidb, posx - 7, mHeight - (mMargins - 5 + MOVETOP));
                }
                else
                {
                    g.DrawLine(smallPen, posx, startY, posx, endY);
                }
            }
        }
        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// The disposedValue flag makes repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // The control passed to Init belongs to the caller; it only stops showing the bitmap.
                if (ctl != null) ctl.BackgroundImage = null;
                if (mybitmap != null) mybitmap.Dispose();
                if (doublebufferg != null) doublebufferg.Dispose();
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
        private Graphics doublebufferg;
        private Control ctl;
    }
}
