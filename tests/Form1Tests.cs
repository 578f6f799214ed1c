/*
 * These tests drive a Form1 subclass with synthetic key events and a shortened timer, then read
 * the PictureBox bitmap pixel by pixel to check the start screen, the plotted responses and
 * closing. Show displays the form. RunTrial hooks the form's private timer, clicks OK and pumps
 * messages until the timer stops. AssertPlot turns each sample's column into a letter. Keys are
 * sent from tick handlers, so each change lands between two samples.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace FigureGround {
// Form1 as the program shows it; keys are raised as the form receives them.
public class TrialForm : Form1
{
	public void Key(Keys key, bool down)
	{
		// Calling the handlers directly bypasses focus, so the key reaches the form whichever
		// control is active.
		if (down) OnKeyDown(new KeyEventArgs(key));
		else OnKeyUp(new KeyEventArgs(key));
	}
}

// All WinForms tests stay in this one class, so xunit runs them one at a time.
public class Form1Tests
{
	private static TrialForm Show()
	{
		TrialForm form = new TrialForm();
		form.Show();
		// Processes the messages queued by Show before the test reads the picture.
		Application.DoEvents();
		return form;
	}

	private static Bitmap Picture(Form form)
	{
		return (Bitmap)((PictureBox)form.Controls["pictureBox1"]).Image;
	}

	// Clicks OK and runs the trial on the form's own timer, shortened; afterTick(n) runs after sample n is taken.
	private static Bitmap RunTrial(TrialForm form, Action<int> afterTick)
	{
		// GetField on TrialForm would not find a private field of the base class, so the lookup
		// goes through typeof(Form1).
		Timer timer = (Timer)typeof(Form1).GetField("timer1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		int ticks = 0;
		timer.Interval = 1;
		timer.Tick += (s, e) => afterTick(ticks++);
		((Button)form.Controls["buttonOK"]).PerformClick();
		Stopwatch sw = Stopwatch.StartNew();
		// The 20 s cap makes a trial that never stops fail at the next assert instead of hanging.
		while (timer.Enabled && sw.ElapsedMilliseconds < 20000) {
			Application.DoEvents();
		}
		Assert.False(timer.Enabled);
		// The timer is expected to fire 101 times with fb = 100 before it disables itself.
		Assert.Equal(cmmn.fb + 1, ticks);
		return Picture(form);
	}

	// expected holds one letter a sample: B (J, black 5 px below the centre line), W (F, white 5 px above), Y (no key, yellow on it).
	private static void AssertPlot(Bitmap bmp, string expected)
	{
		int y0 = bmp.Height / 2;
		// t is the width of one sample with a 10 px margin at each side: a 620 px bitmap gives 6
		// px, so sample 0 is read at x = 13.
		double t = (bmp.Width - 20.0) / cmmn.fb;
		Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(5, 5).ToArgb());
		for (int i = 0; i < cmmn.fb; i++) {
			int x = (int)(10 + (i + 0.5) * t);
			char c = i < expected.Length ? expected[i] : 'Y';
			string seen = "";
			if (bmp.GetPixel(x, y0 + 5).ToArgb() == Color.Black.ToArgb()) seen += "B";
			if (bmp.GetPixel(x, y0 - 5).ToArgb() == Color.White.ToArgb()) seen += "W";
			if (bmp.GetPixel(x, y0).ToArgb() == Color.Yellow.ToArgb()) seen += "Y";
			// Exactly one colour must match, so a column that is both black and yellow fails.
			Assert.True(seen == c.ToString(), "sample " + i + ": expected " + c + ", seen " + seen);
		}
	}

	[Fact]
	public void StartShowsTheDiscOnGray()
	{
		TrialForm form = Show();
		Bitmap bmp = Picture(form);
		int x0 = bmp.Width / 2, y0 = bmp.Height / 2, r = (int)(y0 * 0.45);
		Assert.Equal(Color.FromArgb(128, 128, 128).ToArgb(), bmp.GetPixel(2, 2).ToArgb());
		double a = Math.PI / 6;
		// A point at 30 degrees and half the radius must be white, just inside the rim must be
		// black, and just outside it gray.
		Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(x0 + (int)(r / 2 * Math.Cos(a)), y0 + (int)(r / 2 * Math.Sin(a))).ToArgb());
		Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(x0, y0 + r - 3).ToArgb());
		Assert.Equal(Color.FromArgb(128, 128, 128).ToArgb(), bmp.GetPixel(x0, y0 + r + 3).ToArgb());
		Assert.True(form.Controls["buttonOK"].Visible);
		form.Close();
	}

	[Fact]
	public void OkStartsTheTrialAndKeysBeforeItAreIgnored()
	{
		TrialForm form = Show();
		form.Key(Keys.J, true);
		form.Key(Keys.F, true);
		Bitmap bmp = RunTrial(form, n => Assert.False(form.Controls["buttonOK"].Visible));
		AssertPlot(bmp, "");
		form.Close();
	}

	[Fact]
	public void TrialPlotsEachResponse()
	{
		TrialForm form = Show();
		Bitmap bmp = RunTrial(form, n => {
			if (n == 0) form.Key(Keys.J, true);
			if (n == 30) { form.Key(Keys.J, false); form.Key(Keys.F, true); }
			if (n == 60) form.Key(Keys.F, false);
		});
		// J goes down after sample 0, so sample 0 stays yellow, samples 1 to 30 are black, 31 to
		// 60 are white and the rest yellow.
		AssertPlot(bmp, "Y" + new string('B', 30) + new string('W', 30));
		form.Close();
	}

	[Fact]
	public void LatestKeyWinsAndReleaseFallsBackToTheHeldOne()
	{
		TrialForm form = Show();
		Keys[] keys = { Keys.J, Keys.F, Keys.F, Keys.J, Keys.F, Keys.J, Keys.J, Keys.F };
		bool[] down = { true, true, false, false, true, true, false, false };
		Bitmap bmp = RunTrial(form, n => {
			if (n < keys.Length) form.Key(keys[n], down[n]);
		});
		// Releasing F while J is held makes sample 3 black again, and releasing J while F is held
		// makes sample 7 white.
		AssertPlot(bmp, "YBWBYWBWY");
		form.Close();
	}

	[Fact]
	public void CloseClosesTheForm()
	{
		TrialForm form = Show();
		((Button)form.Controls["buttonClose"]).PerformClick();
		Application.DoEvents();
		Assert.True(form.IsDisposed);
	}
}
}
