/*
 * Pairs a level id with a list of integer stages, initially empty.
 */
using System.Collections.Generic;

public class RankInfo
{
	
	public int levelId;
	
	public List<int> stages = new List<int>();
}
