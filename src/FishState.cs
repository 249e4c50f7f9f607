/// <summary>
/// Where the fish swims: on the surface, where gravity is on, or under water, where it is off.
/// </summary>
public enum FishState
{
	WaterSurface,
	UnderWater
}
