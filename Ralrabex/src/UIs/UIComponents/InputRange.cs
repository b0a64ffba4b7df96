/*
 * Two plain range holders, one float and one int, each defaulting to Minimum 0 and Maximum 100.
 */
namespace Ralrabex.UIs.UIComponents
{
	public class fInputRange
	{
		public float Minimum { get; set; }
		public float Maximum { get; set; }
		public fInputRange()
		{
			Minimum = 0;
			Maximum = 100;
		}
	}

	public class nInputRange
	{
		public int Minimum { get; set; }
		public int Maximum { get; set; }
		public nInputRange()
		{
			Minimum = 0;
			Maximum = 100;
		}
	}
}
