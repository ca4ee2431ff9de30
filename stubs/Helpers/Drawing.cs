// Stand-in for the outside helper script Drawing: the sample count enum that DrawingController names.
public class Drawing
{
	public enum Samples
	{
		Samples4
	}
}
