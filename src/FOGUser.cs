/// <summary>
/// Plain holder for a user's profile fields, with zero, empty or false defaults.
/// </summary>
public class FOGUser
{
	public double userId = 0;
	public string userName = string.Empty;
	public string country = string.Empty;
	public double xp = 0;
	public double coins = 0;
	public bool isAdmin = false;
	
	public FOGUser()
	{
		
	}
}
