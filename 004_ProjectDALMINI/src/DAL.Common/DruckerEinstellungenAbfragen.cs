/*
 * Reads a printer device context's physical page geometry through GDI and turns it into millimetre
 * values, and defines column descriptions for tabular reports. MarginInfo queries the device once
 * in its constructor and keeps the pixels-per-millimetre ratios for ConvertPixelToMillimeter, so
 * conversions are valid only for the device the instance was built from. Spalte holds a column's
 * label, width, scaling flag, text format and multi-line flag, and PreisSpalte adds a read-only
 * top-alignment flag.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace DAL.Common.Reports
{
    public class MarginInfo
    {
        private const short HORZSIZE    = 4; //  BreiteSeiteMillimeter
        private const short VERTSIZE    = 6; //  HöheSeiteMillimeter
        private const short HORZRES     = 8; //  BreiteSeitePixel
        private const short VERTRES     = 10; //  HöheSeitePixel
        private const short PHYSICALOFFSETX = 112;  //  LinkerRandPixel
        private const short PHYSICALOFFSETY = 113;  //  ObererRandPixel

        [System.Runtime.InteropServices.DllImport("gdi32.dll")] 
        static extern int GetDeviceCaps( [System.Runtime.InteropServices.In]IntPtr hDc, [System.Runtime.InteropServices.In]int funct);
        #region Rand
        // Max. Randunterschreitung
        public readonly float leftMargin = 0;
        public readonly float topMargin = 0;
        public readonly float rightMargin = 0;
        public readonly float bottomMargin = 0;
        private float pixelX = 0;
        private float pixelY = 0;
        #endregion
        /// <summary>
        /// The handle must be a valid device context for the duration of this call, and all six
        /// GetDeviceCaps results are read here and nowhere else.
        /// </summary>
        public MarginInfo(IntPtr deviceHandle)
        {
             float f1 = Convert.ToSingle(GetDeviceCaps(deviceHandle, PHYSICALOFFSETX));
             float f2 = Convert.ToSingle(GetDeviceCaps(deviceHandle, PHYSICALOFFSETY));
             float f3 = Convert.ToSingle(GetDeviceCaps(deviceHandle, HORZRES));
             float f4 = Convert.ToSingle(GetDeviceCaps(deviceHandle, VERTRES));
             float f5 = Convert.ToSingle(GetDeviceCaps(deviceHandle, HORZSIZE));
             float f6 = Convert.ToSingle(GetDeviceCaps(deviceHandle, VERTSIZE));
             // Pixels per millimetre: for example, 4800 px across 200 mm gives 24 px/mm
             // horizontally.
             float f7 = f3 / f5;
             float f8 = f4 / f6;
             this.pixelX = f7;
             this.pixelY = f8;

             // The physical offset divided by pixels per millimetre gives the unprintable left
             // strip in millimetres, e.g. 120 px / 24 = 5 mm.
             this.leftMargin = f1 / f7;
             this.topMargin = f2 / f8;
             // Bottom and right are the far edges of the printable area measured from the physical
             // paper edge, not the size of the bottom or right strip: with the figures above,
             // rightMargin = 5 + 200 = 205 mm.
             this.bottomMargin = (this.topMargin + f6);
             this.rightMargin = (this.leftMargin + f5);
        }
        
        /// <summary>
        /// Converts the pixel size to millimeters
        /// </summary>
        public RectangleF ConvertPixelToMillimeter(RectangleF pixelRect)
        {
            RectangleF zwischenRect = new RectangleF(0,0,0,0);
            zwischenRect.Width  = pixelRect.Width / this.pixelX;
            zwischenRect.Height = pixelRect.Height / this.pixelY;
            zwischenRect.X = pixelRect.Left / this.pixelX;
            zwischenRect.Y = pixelRect.Top / this.pixelY;
            return zwischenRect;

        }
        

    }
    /// <summary>
    /// Describes one report column, and ToString returns the label so list controls display it.
    /// </summary>
    public class Spalte
    {
        public string Bezeichnung;
        public float Width;
        public Boolean Scaleable;
        public StringFormat StringFormat;
        public bool MultiLine;

        public Spalte (string Bezeichnung, float Width, Boolean Scaleable, StringFormat StringFormat)
        {
            this.Bezeichnung = Bezeichnung;
            this.Scaleable = Scaleable;

            this.Width = Width;

            this.StringFormat = StringFormat;
            this.MultiLine = false;
        }

        public Spalte (string Bezeichnung, float Width, Boolean Scaleable, bool MultiLine, StringFormat StringFormat)
        {
            this.Bezeichnung = Bezeichnung;
            this.Scaleable = Scaleable;

            this.Width = Width;

            this.StringFormat = StringFormat;
            this.MultiLine = MultiLine;
        }

        public override string ToString()
        {
            return this.Bezeichnung; 
        }
    }

    /// <summary>
    /// A column whose only addition is the AlignTop flag, which is false unless the five-argument
    /// constructor sets it.
    /// </summary>
    public class PreisSpalte : Spalte
    {
        bool aligntop = false;
        public PreisSpalte(string Bezeichnung, float Width, bool Scaleable, StringFormat StringFormat) : base(Bezeichnung, Width, Scaleable, StringFormat)
        {
            aligntop = false;
        }
		
		public PreisSpalte(string Bezeichnung, float Width, bool Scaleable, StringFormat StringFormat, bool AlignTop) : base(Bezeichnung, Width, Scaleable, StringFormat)
		{
			this.aligntop = AlignTop;
		}
		
		public bool AlignTop
		{
		   get
		   {
		       return aligntop;
		   }
		}
        public override string ToString()
        {
            return this.Bezeichnung;
        }
    }
}
