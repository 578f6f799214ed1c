namespace FigureGround {
public static class cmmn
{
	public enum bttn_state { PRESS, RELEASE };
	// CHOICE_0 (black is the figure) must be 0 and CHOICE_1 (white) 1: timer1_Tick plots by these values.
	public enum choice { CHOICE_0, CHOICE_1, UNDEF };
	public const int fb = 100;  // samples in one trial (50 s with the 500 ms timer)
}
}
