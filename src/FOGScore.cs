/// <summary>
/// Plain holder for one score entry, with zero and empty defaults.
/// </summary>
public class FOGScore
{
	public double userId = 0;
	public double score = 0;
	public double time = 0;
	public double rank = 0;
	public string userName = string.Empty;
	
	public FOGScore()
	{
		
	}
}
