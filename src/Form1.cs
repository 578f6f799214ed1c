/*
 * Runs a timed figure-ground response trial. On load it draws a gray canvas with a disc of six
 * alternating white and black 60-degree sectors plus instructions, and allocates an unmanaged
 * buffer of cmmn.fb entries. Clicking OK redraws the disc without text, enables the J/F key
 * handlers and starts timer1. The key handlers keep resp equal to the currently reported choice,
 * and each tick appends resp to the buffer. When the buffer is full, the timer stops and the
 * recorded sequence is drawn as a timeline; Dispose frees the buffer.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
 namespace FigureGround {
public partial class Form1 : Form
{
	// declaration
	private int pw, ph, x0, y0, r;
	private bool bttn;
	/// <summary>
	/// Held state of each key, so releasing one key can fall back to the other if it is still held.
	/// </summary>
	private cmmn.bttn_state bttn_j, bttn_f;
	private cmmn.choice resp;
	private int nData;
	/// <summary>
	/// Unmanaged buffer allocated in Form1_Load and freed in Dispose; nData is the next index to
	/// write and the count recorded so far.
	/// </summary>
	private unsafe cmmn.choice* data;
 
	public Form1()
	{
		InitializeComponent();
	}
 
	private void buttonClose_Click(object sender, EventArgs e)
	{
		Close();
	}
 
	private System.Windows.Forms.PictureBox pictureBox1;
	private System.Windows.Forms.Button buttonOK;
	private System.Windows.Forms.Button buttonClose;
	private System.Windows.Forms.Timer timer1;
 
	private unsafe void Form1_Load(object sender, EventArgs e)
	{
		Graphics g = null;
		string s = null;
		Font stimFont = null;
		Brush brush_white = null, brush_black = null;
		int fs;
		Brush brush_gray = null;
 
		// sort out the window size and stuff
		pw = pictureBox1.Width;
		ph = pictureBox1.Height;
		pictureBox1.Image = new Bitmap(pw, ph);
		g = Graphics.FromImage(pictureBox1.Image);
		brush_gray = new SolidBrush(Color.FromArgb(128, 128, 128));  // background color is gray
		g.FillRectangle(brush_gray, 0, 0, pw, ph);
		x0 = pw / 2; y0 = ph / 2;  // center of display
		// With the designer size 579x459, x0 = 289, y0 = 229 and r = (int)(229 * 0.45) = 103.
		r = (int)(y0 * 0.45);  // radius of the stimulus
 
		// prepare the stimulus
		brush_white = new SolidBrush(Color.White);
		// FillPie angles are in degrees clockwise from the x-axis, so white covers 0, 120 and 240
		// and black covers 60, 180 and 300, alternating around the disc.
		g.FillPie(brush_white, x0 - r, y0 - r, r * 2, r * 2, 0, 60);
		g.FillPie(brush_white, x0 - r, y0 - r, r * 2, r * 2, 120, 60);
		g.FillPie(brush_white, x0 - r, y0 - r, r * 2, r * 2, 240, 60);
		brush_black = new SolidBrush(Color.Black);
		g.FillPie(brush_black, x0 - r, y0 - r, r * 2, r * 2, 60, 60);
		g.FillPie(brush_black, x0 - r, y0 - r, r * 2, r * 2, 180, 60);
		g.FillPie(brush_black, x0 - r, y0 - r, r * 2, r * 2, 300, 60);
 
 
 
		// instruction for the participants
		fs = (int)(0.2 * r);  // font size
		stimFont = new Font("ＭＳ ゴシック", fs, GraphicsUnit.Pixel);
		s = "黒が図のとき --> Jキーを押す";
		SizeF sz1 = g.MeasureString(s, stimFont);
		// Each line is centered horizontally; the first two sit at fs*2 and fs*4 from the top and
		// the third just below the disc.
		g.DrawString(s, stimFont, brush_black, (pw - sz1.Width) / 2, fs * 2);
		s = "白が図のとき --> Fキーを押す";
		SizeF sz2 = g.MeasureString(s, stimFont);
		g.DrawString(s, stimFont, brush_black, (pw - sz2.Width) / 2, fs * 2 * 2);
		s = "OKボタンのクリックでスタート";
		SizeF sz3 = g.MeasureString(s, stimFont);
		g.DrawString(s, stimFont, brush_black, (pw - sz3.Width) / 2, y0 + r + fs);
		g.Dispose(); brush_gray.Dispose(); brush_white.Dispose(); brush_black.Dispose(); stimFont.Dispose();
		// done !!
 
 
		data = (cmmn.choice*)Marshal.AllocHGlobal(cmmn.fb * sizeof(cmmn.choice)).ToPointer();
		nData = 0;
		// Lets the form receive key events even while a button has focus.
		KeyPreview = true;  // activate keyboard response
		bttn_j = cmmn.bttn_state.RELEASE;
		bttn_f = cmmn.bttn_state.RELEASE;
		bttn = false;
		resp = cmmn.choice.UNDEF;
	}
 
	private void buttonOK_Click(object sender, EventArgs e)
	{
		Graphics g = null;
		Brush brush_gray = null, brush_white = null, brush_black = null;
		Image image_prev = null;
 
		// The old image is disposed only after a new bitmap replaces it, so the picture box never
		// holds a disposed image.
		buttonOK.Hide();
		image_prev = pictureBox1.Image;
		pictureBox1.Image = new Bitmap(pw, ph);
		image_prev.Dispose();
		g = Graphics.FromImage(pictureBox1.Image);
		brush_gray = new SolidBrush(Color.FromArgb(128, 128, 128));  // background color is gray
		g.FillRectangle(brush_gray, 0, 0, pw, ph);
		brush_white = new SolidBrush(Color.White);
		g.FillPie(brush_white, x0 - r, y0 - r, r * 2, r * 2, 0, 60);
		g.FillPie(brush_white, x0 - r, y0 - r, r * 2, r * 2, 120, 60);
		g.FillPie(brush_white, x0 - r, y0 - r, r * 2, r * 2, 240, 60);
		brush_black = new SolidBrush(Color.Black);
		g.FillPie(brush_black, x0 - r, y0 - r, r * 2, r * 2, 60, 60);
		g.FillPie(brush_black, x0 - r, y0 - r, r * 2, r * 2, 180, 60);
		g.FillPie(brush_black, x0 - r, y0 - r, r * 2, r * 2, 300, 60);
		g.Dispose(); brush_gray.Dispose(); brush_white.Dispose(); brush_black.Dispose();
 
		// Until this is set, the key handlers ignore J and F.
		bttn = true;  // activate the response button
		timer1.Enabled = true;  // start measuring
	}
 
	private unsafe void timer1_Tick(object sender, EventArgs e)
	{
		int i;
		double t;
		Graphics g = null;
		int d;
		Pen pen0 = null, pen1 = null, pen_undef = null;
		Brush brush_blue = null;
		Image image_prev = null;
 
		// Each tick samples resp as it stands at that moment, so a key held across several ticks
		// is recorded in each of them.
		if (nData < cmmn.fb) {
			data[nData] = resp;
			nData += 1;
		} else {
			timer1.Enabled = false;  // stop measuring
			bttn = false;  // deactivate the response button
			image_prev = pictureBox1.Image;
			pictureBox1.Image = new Bitmap(pw, ph);
			image_prev.Dispose();
			g = Graphics.FromImage(pictureBox1.Image);
			brush_blue = new SolidBrush(Color.Blue);
			g.FillRectangle(brush_blue, 0, 0, pw, ph);
			pen0 = new Pen(Color.Black, 5);
			pen1 = new Pen(Color.White, 5);
			pen_undef = new Pen(Color.Yellow, 5);
 
			// Width per sample, leaving a 10-pixel margin at each side; with pw = 579 the line
			// spans 559 pixels split into cmmn.fb segments.
			t = (pw - 20.0) / cmmn.fb;
			for (i = 0; i < cmmn.fb; i++) {
				d = (int)data[i];
				// Value 0 is drawn black 5 pixels below center, value 1 white 5 pixels above, and
				// anything else yellow on the center line.
				switch (d) {
					case 0:
						g.DrawLine(pen0, (int)(10 + i * t), y0 + 5, (int)(10 + (i + 1) * t), y0 + 5);
						break;
					case 1:
						g.DrawLine(pen1, (int)(10 + i * t), y0 - 5, (int)(10 + (i + 1) * t), y0 - 5);
						break;
					default:
						g.DrawLine(pen_undef, (int)(10 + i * t), y0, (int)(10 + (i + 1) * t), y0);
						break;
				}
			}
			g.Dispose(); brush_blue.Dispose(); pen0.Dispose(); pen1.Dispose(); pen_undef.Dispose();
		}
	}
 
	private void Form1_KeyDown(object sender, KeyEventArgs e)
	{
		if (bttn)  // buttonOK has been pressed
		{
			// KeyData includes modifiers, so J or F pressed with Shift or Ctrl matches no case.
			switch (e.KeyData)
			{
				case Keys.J:
					this.bttn_j = cmmn.bttn_state.PRESS;
					// If both keys are held, the most recently pressed one sets resp.
					resp = cmmn.choice.CHOICE_0;
					break;
				case Keys.F:
					this.bttn_f = cmmn.bttn_state.PRESS;
					resp = cmmn.choice.CHOICE_1;
					break;
			}
		}
	}
 
	private void Form1_KeyUp(object sender, KeyEventArgs e)
	{
		if (bttn)  // buttonOK has been pressed
		{
			switch (e.KeyData)
			{
				case Keys.J:
					this.bttn_j = cmmn.bttn_state.RELEASE;
					// Releasing J while F is still held switches resp to F's choice instead of
					// UNDEF.
					if (this.bttn_f == cmmn.bttn_state.PRESS) resp = cmmn.choice.CHOICE_1;
					else resp = cmmn.choice.UNDEF;
					break;
				case Keys.F:
					this.bttn_f = cmmn.bttn_state.RELEASE;
					// Releasing F while J is still held switches resp to J's choice.
					if (this.bttn_j == cmmn.bttn_state.PRESS) resp = cmmn.choice.CHOICE_0;
					else resp = cmmn.choice.UNDEF;
					break;
			}
		}
	}
}
}
