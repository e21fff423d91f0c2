namespace Modes
{
	/// <summary>
	/// Kind of a SingleMode: EXPERT hides the timer, FREE_RIDE has no level layout.
	/// </summary>
	public enum ModeTypes
	{
		NORMAL,
		EXPERT,
		FREE_RIDE
	}
}
