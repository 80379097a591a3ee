namespace ChartboostSDK
{
	/// The level type conveys basically the nature of a level-up event. The defined possibilities largely represent the
	/// main styles for level-up-related progress markers in games and can be extended by simply providing a unique value
	public enum CBLevelType
	{
	/// Level represents a highest level reached
	HIGHEST_LEVEL_REACHED = 1, 
	/// Level represents a player's holistic progress in his current area
	CURRENT_AREA, 
	/// Level represents a character's progress as in, say, D&D
	CHARACTER_LEVEL,
	/// Level represents a generic sequential progression of events
	OTHER_SEQUENTIAL,
	/// Level represents a generic non-sequential progression of events
	OTHER_NONSEQUENTIAL
	};
}	
